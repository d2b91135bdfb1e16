/*
 * Kinds a PropertyDefinition's Type can take; separate from the nested ValueContainer.ValueType
 * enum.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public enum ValueType
    {
        Boolean,

        String,

        Double,

        Integer,

        Enum,

        MeasurementFilter,

        CharacteristicFilter
    }
}
