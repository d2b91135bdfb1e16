using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan.Repositories
{
  /// <summary>
  /// Repository to access inspection plan items
  /// </summary>
  public interface IInspectionPlanRepository : IDisposable
  {
    /// <summary>
    /// Returns a inspection plan part.
    /// </summary>
    /// <param name="partUuid">The uuid of the inspection plan part.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<InspectionPlanItem> GetPartAsync( Guid partUuid, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns a inspection plan part.
    /// </summary>
    /// <param name="partPath">The path information of the inspection plan part.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<InspectionPlanItem> GetPartAsync( PathInformation partPath, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns list of inspection plan parts by their uuids.
    /// </summary>
    /// <param name="partUuids">The uuids of the inspection plan part.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IImmutableList<InspectionPlanItem>> GetPartsAsync( IEnumerable<Guid> partUuids, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns the inspection plan parts of the specified inspection plan part until the specified depth.
    /// </summary>
    /// <param name="partPath">Path information of the inspection plan part.</param>
    /// <param name="depth">Depth of the inspection plan part tree.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IImmutableList<InspectionPlanItem>> GetPartsAsync( PathInformation partPath, ushort depth, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns a inspection plan characteristic.
    /// </summary>
    /// <param name="characteristicUuid">The uuid of the inspection plan characteristic.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<InspectionPlanItem> GetCharacteristicAsync( Guid characteristicUuid, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns list of inspection plan characteristics by their uuids.
    /// </summary>
    /// <param name="characteristicUuids">The uuids of the inspection plan characteristics.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( IEnumerable<Guid> characteristicUuids, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns the inspection plan characteristics of the specified inspection plan part until the specified depth.
    /// </summary>
    /// <param name="partPath">Path information of the inspection plan part.</param>
    /// <param name="depth">Depth of the inspection plan part tree.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( PathInformation partPath, ushort depth, bool fetchAttributes, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns filtered characteristics
    /// </summary>
    /// <param name="partPath">Path information of the inspection plan part.</param>
    /// <param name="attributeFilters">Attribute filters of the characteristic</param>
    /// <param name="nameFilter">Filter of the characteristic name</param>
    /// <param name="depth">Depth of the inspection plan part tree.</param>
    /// <param name="fetchAttributes">Whether the attributes should be fetched.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( PathInformation partPath,
                                                                      AttributeFilterConditions attributeFilters,
                                                                      string nameFilter,
                                                                      ushort depth,
                                                                      bool fetchAttributes,
                                                                      CancellationToken cancellationToken = default( CancellationToken ) );
  }
}
