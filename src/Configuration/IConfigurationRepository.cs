/*
 * Disposable contract that loads the limits and attributes configurations asynchronously; each
 * call takes an optional CancellationToken whose default cancels nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Configuration
{
    public interface IConfigurationRepository : IDisposable
    {
        Task<LimitsConfiguration> GetLimitsConfigurationAsync(CancellationToken cancellationToken = default);
        Task<AttributesConfiguration> GetAttributesConfigurationAsync(CancellationToken cancellationToken = default);
    }
}
