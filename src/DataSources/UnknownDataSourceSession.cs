using System;
using System.Threading;
using System.Threading.Tasks;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
	/// <summary>
	/// Defines an unknown data source for entity id providers.
	/// </summary>
	public class UnknownDataSourceSession : IDataSourceSession
	{
		/// <summary>
		/// Gets the instance of the unknown data source session.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static IDataSourceSession Instance { get; } = new UnknownDataSourceSession();

		private UnknownDataSourceSession() { }


		/// <inheritdoc />
		public IDataSource DataSource => UnknownDataSource.Instance;

		/// <inheritdoc />
		public Task Test( CancellationToken cancellationToken )
		{
			// The test faults, so callers awaiting it see a failed connection test.
			return Task.FromException( new InvalidOperationException( "The data source is unknown." ) );
		}

		/// <inheritdoc />
		public void Reset()
		{
			// No need to reset anything
		}

		/// <inheritdoc />
		public Task<string> GetUserInformationDisplayTextAsync( CancellationToken cancellationToken = default( CancellationToken ) )
		{
			return Task.FromResult<string>( null );
		}

		/// <inheritdoc />
		public Task<DataSourceFeatureState> Test( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) )
		{
			// No feature is supported by the unknown source, the reverse of the empty session.
			return Task.FromResult<DataSourceFeatureState>( DataSourceFeatureState.Unsupported );
		}

		/// <inheritdoc />
		public Task<bool> HasFeature( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) )
		{
			// Always false, matching the Unsupported answer from Test.
			return Task.FromResult( false );
		}
	}
}
