/*
 * Separates built-in alarm rule definitions from scripted ones; AlarmRuleDefinition.Type holds it.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public enum AlarmRuleDefinitionType
    {
        BuiltIn,

        Scripted
    }
}
