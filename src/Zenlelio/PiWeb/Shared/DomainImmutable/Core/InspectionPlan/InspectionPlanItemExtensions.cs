/*
 * Derives display names for a characteristic from its inspection plan path. The characteristic
 * name comes from the argument or the path, and the part name comes from the parent part, falling
 * back to the separator. When the path element just above the characteristic is a group, the group
 * name is put in front of the characteristic name.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest;

namespace Zenlelio.PiWeb.Shared.DomainImmutable.Core.InspectionPlan
{
    public static class InspectionPlanItemExtensions
    {
        private const string PathSeparator = "/";

        public static CharacteristicTextInformation GetCharacteristicTextInformation(
            this PathInformation characteristicPath,
            string characteristicName = null)
        {
            if (string.IsNullOrEmpty(characteristicName))
            {
                characteristicName = characteristicPath?.Name;
            }

            if (string.IsNullOrEmpty(characteristicName))
            {
                throw new ArgumentException("The characteristic path name should be no empty string");
            }

            // A null path or an empty parent part name gives the separator as the part name.
            var partName = characteristicPath?.ParentPartPath.Name;

            if (string.IsNullOrEmpty(partName))
            {
                partName = PathSeparator;
            }

            if (characteristicPath == null || characteristicPath.Count <= 1)
            {
                return new CharacteristicTextInformation(characteristicName, partName);
            }

            // The last element is the characteristic itself, so Count - 2 is its direct parent.
            // Example: a path of group G1 then C, with name C, gives G1/C.
            var pathElement = characteristicPath[characteristicPath.Count - 2];
            // The prefix is skipped when the name already starts with the group name and the
            // separator, ignoring case, so it is never added twice.
            if (pathElement != null
                && pathElement.Type == InspectionPlanEntity.Group
                && !characteristicName.StartsWith(pathElement.Value + PathSeparator, StringComparison.OrdinalIgnoreCase))
            {
                characteristicName = pathElement.Value + PathSeparator + characteristicName;
            }

            return new CharacteristicTextInformation(characteristicName, partName);
        }
    }

    public class CharacteristicTextInformation
    {
        public CharacteristicTextInformation(string characteristicName, string partName)
        {
            CharacteristicName = characteristicName;
            PartName = partName;
        }

        public string PartName { get; }

        public string CharacteristicName { get; }
    }
}
