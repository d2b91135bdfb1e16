/*
 * Checks the two fixed data sources. The empty source hands out a singleton session that reports
 * every feature as supported. The unknown source hands out a singleton session that reports none
 * and fails its connection test. Each session points back to its own source.
 */
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources;

namespace Domain.Immutable.Core.Tests.Domain
{
    public class DataSourceTests
    {
        [Fact]
        public async Task EmptySource_HandsOutASessionSupportingEveryFeature()
        {
            var session = await EmptyDataSource.Instance.CreateSession(null, null);

            Assert.Same(EmptyDataSourceSession.Instance, session);
            Assert.Same(EmptyDataSource.Instance, session.DataSource);
            Assert.Equal(DataSourceFeatureState.Supported, await session.Test(DataSourceFeature.Alarms));
            Assert.True(await session.HasFeature(DataSourceFeature.Notifications));
            Assert.Null(await session.GetUserInformationDisplayTextAsync());
            await session.Test(CancellationToken.None);
            // HasFlag with two combined flags is true here because the empty source carries both.
            Assert.True(EmptyDataSource.Instance.HasFlag(DataSourceFlags.Substitute | DataSourceFlags.Unconnected));
            Assert.False(EmptyDataSource.Instance.HasFlag(DataSourceFlags.Unknown));
        }

        [Fact]
        public async Task UnknownSource_HandsOutASessionSupportingNothing()
        {
            var session = await UnknownDataSource.Instance.CreateSession(null);

            Assert.Same(UnknownDataSourceSession.Instance, session);
            Assert.Same(UnknownDataSource.Instance, session.DataSource);
            Assert.Equal(DataSourceFeatureState.Unsupported, await session.Test(DataSourceFeature.Alarms));
            Assert.False(await session.HasFeature(DataSourceFeature.Notifications));
            await Assert.ThrowsAsync<System.InvalidOperationException>(() => session.Test(CancellationToken.None));
            Assert.True(UnknownDataSource.Instance.HasFlag(DataSourceFlags.Unknown));
            Assert.False(UnknownDataSource.Instance.Equals(EmptyDataSource.Instance));
            // A null receiver reaches HasFlag and raises ArgumentNullException rather than
            // NullReferenceException, so HasFlag is an extension method that checks its source
            // argument.
            Assert.Throws<System.ArgumentNullException>(() => ((IDataSource)null).HasFlag(DataSourceFlags.None));
        }
    }
}
