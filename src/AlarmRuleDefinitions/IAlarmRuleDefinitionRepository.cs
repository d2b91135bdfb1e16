/*
 * Disposable asynchronous store contract. Alarm rule definitions can only be listed here, while
 * their binaries are fetched, added, updated or deleted by Uuid as AlarmRuleDefinitionBinary
 * objects. It also offers an IsAvailableAsync check.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public interface IAlarmRuleDefinitionRepository : IDisposable
    {
        Task<IImmutableList<AlarmRuleDefinition>> GetAlarmRuleDefinitionsAsync();

        Task<AlarmRuleDefinitionBinary> GetAlarmRuleDefinitionBinaryAsync(Guid uuid);

        Task AddAlarmRuleDefinitionBinaryAsync(AlarmRuleDefinitionBinary binary);

        Task UpdateAlarmRuleDefinitionBinaryAsync(AlarmRuleDefinitionBinary binary);

        Task DeleteAlarmRuleDefinitionBinaryAsync(Guid uuid);

        Task<bool> IsAvailableAsync();
    }
}
