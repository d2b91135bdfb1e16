/*
 * Value equality for AlarmRuleDefinition, reached through the shared Instance because the
 * constructor is private. Equals compares Uuid, Type, BinaryHash, Name, Description, Category, the
 * icon bytes and the Properties entries. RequiredFeatureLevel and PropertyDefinitionCollection
 * take part in neither Equals nor GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Collections;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public class AlarmRuleDefinitionComparer : IEqualityComparer<AlarmRuleDefinition>
    {
        private AlarmRuleDefinitionComparer()
        {
        }

        public bool Equals(AlarmRuleDefinition x, AlarmRuleDefinition y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x is null || y is null)
                return false;

            // The icon test passes when Equals holds (the same underlying array, or both default).
            // Otherwise a default icon on either side makes the definitions unequal, and two
            // non-default icons are compared byte by byte.
            if (x.Uuid != y.Uuid ||
                x.Type != y.Type ||
                x.BinaryHash != y.BinaryHash ||
                !string.Equals(x.Name, y.Name) ||
                !string.Equals(x.Description, y.Description) ||
                !string.Equals(x.Category, y.Category) ||
                !Equals(x.Icon, y.Icon) && (x.Icon.IsDefault || y.Icon.IsDefault || !x.Icon.ToArray().SequenceEqual(y.Icon.ToArray())))
                return false;


            // Copies both property maps into plain dictionaries and passes StringComparer.Ordinal
            // to DictionaryEquals.
            return x.Properties.ToDictionary(p => p.Key, p => p.Value).DictionaryEquals(y.Properties.ToDictionary(p => p.Key, p => p.Value), StringComparer.Ordinal);
        }

        public int GetHashCode(AlarmRuleDefinition obj)
        {
            // unchecked lets the multiply-and-add wrap around on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                var hash = 17;

                hash = (hash * 23) + obj.Uuid.GetHashCode();
                hash = (hash * 23) + obj.Type.GetHashCode();
                hash = (hash * 23) + obj.Name?.GetHashCode() ?? 0;
                hash = (hash * 23) + obj.Description?.GetHashCode() ?? 0;
                hash = (hash * 23) + obj.Category?.GetHashCode() ?? 0;
                hash = (hash * 23) + obj.BinaryHash.GetHashCode();

                // Entry hashes are summed, so the enumeration order of Properties does not matter:
                // entries hashing to 5 and 9 add 14 in either order.
                var properties = 0;
                foreach (var p in obj.Properties)
                {
                    var propertyHash = 17;
                    propertyHash = (propertyHash * 23) + p.Key?.GetHashCode() ?? 0;
                    propertyHash = (propertyHash * 23) + p.Value?.GetHashCode() ?? 0;
                    properties += propertyHash;
                }

                hash = (hash * 23) + properties;

                return hash;
            }
        }

        /// <summary>
        /// The only instance, because the constructor is private.
        /// </summary>
        public static AlarmRuleDefinitionComparer Instance { get; } = new AlarmRuleDefinitionComparer();
    }
}
