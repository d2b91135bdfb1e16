using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
  /// <summary>
  /// Repository to access measurements.
  /// </summary>
  public interface IMeasurementRepository : IDisposable
  {
    /// <summary>
    /// Gets a measurement from a specified measurement uuid.
    /// </summary>
    /// <param name="measurementUuid">The uuid of the measurement.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<Measurement> GetMeasurementAsync( Guid measurementUuid, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Gets a measurement from a specified measurement uuid.
    /// </summary>
    /// <param name="measurementUuid">The uuid of the measurement.</param>
    /// <param name="characteristicUuids">The uuids of the requested characteristics</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<Measurement> GetMeasurementAsync( Guid measurementUuid,
                                           IEnumerable<Guid> characteristicUuids,
                                           CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Gets a measurements from a specified list of measurement uuids.
    /// </summary>
    /// <param name="measurementUuids">The uuids of the measurements.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IEnumerable<Measurement>> GetMeasurementsAsync( IEnumerable<Guid> measurementUuids,
                                                         CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Gets a measurements from a specified list of measurement uuids.
    /// </summary>
    /// <param name="measurementUuids">The uuids of the measurements.</param>
    /// <param name="characteristicUuids">The uuids of the requested characteristics</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IEnumerable<Measurement>> GetMeasurementsAsync( IEnumerable<Guid> measurementUuids,
                                                         IEnumerable<Guid> characteristicUuids,
                                                         CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Gets a list of measurements of the specified search direction from a reference measurement.
    /// </summary>
    /// <param name="referenceMeasurement">The reference measurement.</param>
    /// <param name="partUuid">The uuid of the part.</param>
    /// <param name="characteristicUuid">The uuid of the characteristic.</param>
    /// <param name="searchDirection">The type of the requested measurements.</param>
    /// <param name="numberOfMeasurements">The amount of requested measurements.</param>
    /// <param name="attributeFilters">The filters that should be applied to the attributes.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IEnumerable<Measurement>> GetMeasurementsAsync( Measurement referenceMeasurement,
                                                         Guid partUuid,
                                                         Guid characteristicUuid,
                                                         SearchDirection searchDirection,
                                                         int numberOfMeasurements,
                                                         AttributeFilterConditions attributeFilters,
                                                         CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Gets a list of measurements of the specified search direction from a reference measurement.
    /// </summary>
    /// <param name="referenceMeasurement">The reference measurement.</param>
    /// <param name="partUuid">The uuid of the part.</param>
    /// <param name="characteristicUuid">The uuid of the characteristic.</param>
    /// <param name="searchDirection">The type of the requested measurements.</param>
    /// <param name="searchInterval">Maximum time interval around the reference measurement.</param>
    /// <param name="attributeFilters">The filters that should be applied to the attributes.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IEnumerable<Measurement>> GetMeasurementsAsync( Measurement referenceMeasurement,
                                                         Guid partUuid,
                                                         Guid characteristicUuid,
                                                         SearchDirection searchDirection,
                                                         TimeSpan searchInterval,
                                                         AttributeFilterConditions attributeFilters,
                                                         CancellationToken cancellationToken = default( CancellationToken ) );
  }
}
