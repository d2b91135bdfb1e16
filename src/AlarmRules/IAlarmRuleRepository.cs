/*
 * Disposable asynchronous store contract for AlarmRule objects. Rules are read by Uuid, all at
 * once, or by part Uuid, and are added, updated or deleted one at a time; it also has an
 * IsAvailableAsync check.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRules
{
    public interface IAlarmRuleRepository : IDisposable
    {
        Task<AlarmRule> GetAlarmRuleAsync(Guid uuid);
        Task<IImmutableList<AlarmRule>> GetAllAlarmRulesAsync();
        Task<IImmutableList<AlarmRule>> GetAlarmRulesForPartAsync(Guid partUuid);

        Task AddAlarmRuleAsync(AlarmRule alarmRule);

        Task UpdateAlarmRuleAsync(AlarmRule alarmRule);

        Task DeleteAlarmRuleAsync(Guid uuid);

        Task<bool> IsAvailableAsync();
    }
}
