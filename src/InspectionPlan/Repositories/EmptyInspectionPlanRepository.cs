/*
 * Stands in for an inspection plan store that holds nothing: single-item lookups yield null and
 * list queries yield an empty immutable list. Every result is an already-completed task, and the
 * cancellation token is never read. Reference-type arguments are checked for null first, so
 * callers get the same argument errors as from a real repository. Dispose does nothing, and with
 * no state held, calls may come in any order.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter;
using System;
using System.Collections.Immutable;
using System.Threading;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan.Repositories
{
	/// <summary>
	/// Represents an empty <see cref="IInspectionPlanRepository"/>.
	/// </summary>
	public sealed class EmptyInspectionPlanRepository : IInspectionPlanRepository, IDisposable
	{
		#region Dispose

		/// <inheritdoc />
		public void Dispose()
		{
		}

		#endregion


		#region Implementation of IInspectionPlanRepository public methods

		/// <inheritdoc />
		public Task<InspectionPlanItem> GetPartAsync( Guid partUuid, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			// Guid is a value type, so there is no null check; any uuid, Guid.Empty included,
			// gives null, which callers must treat as not found.
			return Task.FromResult<InspectionPlanItem>( null );
		}

		/// <inheritdoc />
		public Task<InspectionPlanItem> GetPartAsync( PathInformation partPath, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			// The method is not async, so a null path throws at the call itself rather than
			// producing a faulted task.
			if( partPath == null )
			{
				throw new ArgumentNullException( nameof( partPath ) );
			}

			return Task.FromResult<InspectionPlanItem>( null );
		}

		/// <inheritdoc />
		public Task<IImmutableList<InspectionPlanItem>> GetPartsAsync( IEnumerable<Guid> partUuids, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			if( partUuids == null )
			{
				throw new ArgumentNullException( nameof( partUuids ) );
			}

			// The uuid sequence is never enumerated, so an empty or a long sequence gives the same
			// empty list.
			return Task.FromResult<IImmutableList<InspectionPlanItem>>( ImmutableList<InspectionPlanItem>.Empty );
		}

		/// <inheritdoc />
		public Task<IImmutableList<InspectionPlanItem>> GetPartsAsync( PathInformation partPath, ushort depth, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			if( partPath == null )
			{
				throw new ArgumentNullException( nameof( partPath ) );
			}

			// Neither depth nor fetchAttributes changes the result; depth 0 and depth 5 both give
			// an empty list.
			return Task.FromResult<IImmutableList<InspectionPlanItem>>( ImmutableList<InspectionPlanItem>.Empty );
		}

		/// <inheritdoc />
		public Task<InspectionPlanItem> GetCharacteristicAsync( Guid characteristicUuid, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			return Task.FromResult<InspectionPlanItem>( null );
		}

		/// <inheritdoc />
		public Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( IEnumerable<Guid> characteristicUuids, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			if( characteristicUuids == null )
			{
				throw new ArgumentNullException( nameof( characteristicUuids ) );
			}

			return Task.FromResult<IImmutableList<InspectionPlanItem>>( ImmutableList<InspectionPlanItem>.Empty );
		}

		/// <inheritdoc />
		public Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( PathInformation partPath, ushort depth, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			if( partPath == null )
			{
				throw new ArgumentNullException( nameof( partPath ) );
			}

			return Task.FromResult<IImmutableList<InspectionPlanItem>>( ImmutableList<InspectionPlanItem>.Empty );
		}

		/// <inheritdoc />
		public Task<IImmutableList<InspectionPlanItem>> GetCharacteristicsAsync( PathInformation partPath, AttributeFilterConditions attributeFilter, string nameFilter, ushort depth, bool fetchAttributes, CancellationToken cancellationToken = default )
		{
			if( partPath == null )
			{
				throw new ArgumentNullException( nameof( partPath ) );
			}

			// The checks run path, then attribute filter, then name filter, so if all three are
			// null the exception names partPath.
			if( attributeFilter == null )
			{
				throw new ArgumentNullException( nameof( attributeFilter ) );
			}

			// Only null is rejected here; an empty name filter passes and still yields an empty
			// list.
			if( nameFilter == null )
			{
				throw new ArgumentNullException( nameof( nameFilter ) );
			}

			return Task.FromResult<IImmutableList<InspectionPlanItem>>( ImmutableList<InspectionPlanItem>.Empty );
		}

		#endregion
	}
}
