/*
 * A measurement repository that holds no data. Each lookup of a single measurement throws
 * MeasurementReadException naming the requested UUID, and each query for several returns an
 * already completed task with an empty sequence. Disposal releases nothing but follows the usual
 * pattern, so a subclass can override Dispose(bool).
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using AttributeFilter;
	using Exceptions;

	public class EmptyMeasurementRepository : IMeasurementRepository
	{
		/// <summary>
		/// Does nothing here; a subclass holding resources overrides it and is called with true
		/// from Dispose.
		/// </summary>
		protected virtual void Dispose(bool disposing) { }

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public Task<Measurement> GetMeasurementAsync(Guid measurementUuid, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The method is not async, so the exception is thrown straight at the call instead of
			// being stored in a returned task.
			throw new MeasurementReadException("Unable to read measurements with this empty repository.", new[] { measurementUuid });
		}

		public Task<Measurement> GetMeasurementAsync(Guid measurementUuid, IEnumerable<Guid> characteristicUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			throw new MeasurementReadException("Unable to read measurements with this empty repository.", new[] { measurementUuid });
		}

		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(IEnumerable<Guid> measurementUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Returns no measurements for any requested UUIDs, including an empty or repeated
			// list.
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(IEnumerable<Guid> measurementUuids, IEnumerable<Guid> characteristicUuids, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		/// <summary>
		/// The reference measurement, direction, count and filters are all ignored, and the result
		/// is empty.
		/// </summary>
		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(Measurement referenceMeasurement, Guid partUuid, Guid characteristicUuid, SearchDirection searchDirection, int numberOfMeasurements, AttributeFilterConditions attributeFilters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}

		public Task<IEnumerable<Measurement>> GetMeasurementsAsync(Measurement referenceMeasurement, Guid partUuid, Guid characteristicUuid, SearchDirection searchDirection, TimeSpan searchInterval, AttributeFilterConditions attributeFilters, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.FromResult(Enumerable.Empty<Measurement>());
		}
	}
}
