using System.Threading;
using System.Threading.Tasks;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
  /// <summary>
  /// Represents a session to a data source allowing access to data held as user credentials.
  /// </summary>
  public interface IDataSourceSession
  {
    /// <summary>
    /// Gets the data source of the session.
    /// </summary>
    IDataSource DataSource { get; }

    /// <summary>
    /// Tests that the session can access the data source for the current user while the toggles of the data source are being ignored.
    /// </summary>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task Test( CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Tests that the session can access the data source for the current user in the respect to the toggles of the data source.
    /// </summary>
    /// <param name="feature">The feature that is needed.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<DataSourceFeatureState> Test( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Tests whether the data source for the current user supports the feature in the respect to the toggles of the data source.
    /// </summary>
    /// <param name="feature">The feature that is needed.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<bool> HasFeature( DataSourceFeature feature, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Resets the session and closes the connection to the data source.
    /// </summary>
    void Reset();

    /// <summary>
    /// Gets the display text for user information.
    /// </summary>
    Task<string> GetUserInformationDisplayTextAsync( CancellationToken cancellationToken = default( CancellationToken ) );
  }
}
