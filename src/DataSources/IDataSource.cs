/*
 * Public contract for a data source that has display text and flags and can be compared for
 * equality. CreateSession opens an IDataSourceSession using a login request handler and an
 * optional initial credential, which defaults to null.
 */
using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Client;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Utilities;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
    [PublicAPI]
    public interface IDataSource : IEquatable<IDataSource>
    {
        string DisplayString { get; }

        DataSourceFlags Flags { get; }

        Task<IDataSourceSession> CreateSession(ILoginRequestHandler loginRequestHandler, ICredential initialCredential = null);
    }
}
