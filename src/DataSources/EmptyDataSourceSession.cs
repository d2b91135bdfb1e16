using System.Threading;
using System.Threading.Tasks;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
	/// <summary>
	/// Defines an empty data source for entity id providers.
	/// </summary>
	public class EmptyDataSourceSession : IDataSourceSession
	{
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static EmptyDataSourceSession Instance { get; } = new EmptyDataSourceSession();

		private EmptyDataSourceSession() { }


		/// <inheritdoc />
		public IDataSource DataSource => EmptyDataSource.Instance;

		/// <inheritdoc />
		public Task Test( CancellationToken cancellationToken )
		{
			// Always completes successfully, so a connection test against the empty source passes.
			return Task.FromResult( true );
		}

		/// <inheritdoc />
		public void Reset()
		{
			// No need to reset anything
		}

		/// <inheritdoc />
		public Task<string> GetUserInformationDisplayTextAsync( CancellationToken cancellationToken = default( CancellationToken ) )
		{
			// There is no user, so the display text is null rather than an empty string.
			return Task.FromResult<string>( null );
		}

		/// <inheritdoc />
		public Task<DataSourceFeatureState> Test( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) )
		{
			// Reports every feature as supported, unlike the unknown session, which reports none.
			return Task.FromResult<DataSourceFeatureState>( DataSourceFeatureState.Supported );
		}

		/// <inheritdoc />
		public Task<bool> HasFeature( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) )
		{
			// Answers true for every feature, matching the Test overload above.
			return Task.FromResult( true );
		}
	}
}
