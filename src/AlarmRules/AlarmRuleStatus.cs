/*
 * Marks an alarm rule as active or inactive; AlarmRuleComparer compares it.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRules
{
    public enum AlarmRuleStatus
    {
        Active,

        Inactive
    }
}
