/*
 * Key names minimum, maximum and format for a PropertyDefinition's AdditionalContraints
 * dictionary.
 */
using JetBrains.Annotations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    [PublicAPI]
    public static class WellKnownAdditionalContraintsKeys
    {
        public const string Minimum = "minimum";
        public const string Maximum = "maximum";
        public const string Format = "format";
    }
}
