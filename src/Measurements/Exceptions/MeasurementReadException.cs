/*
 * Carries the identifiers of measurements involved in a failed read, alongside the usual message
 * and inner exception. The public constructors reject a null list, and the parameterless one
 * supplies an empty list. For serialization, GetObjectData writes the list under a fixed key, and
 * the protected constructor reads it back from that same key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements.Exceptions
{
	[Serializable]
	public class MeasurementReadException : Exception
	{
		/// <summary>
		/// Serves both as the serialization entry name and as the parameter name reported when a
		/// null list is rejected.
		/// </summary>
		private const string MeasurementUuidsKey = "measurementUuids";

		#region Constructors

		/// <summary>
		/// Chains to the list constructor so MeasurementUuids is an empty list rather than null.
		/// </summary>
		public MeasurementReadException()
			: this(new List<Guid>())
		{
		}

		public MeasurementReadException(IList<Guid> measurementUuids)
		{
			this.MeasurementUuids = measurementUuids ?? throw new ArgumentNullException(MeasurementUuidsKey);
		}

		public MeasurementReadException(string message, IList<Guid> measurementUuids)
			: base(message)
		{
			this.MeasurementUuids = measurementUuids ?? throw new ArgumentNullException(MeasurementUuidsKey);
		}

		public MeasurementReadException(string message, Exception innerException, IList<Guid> measurementUuids)
			: base(message, innerException)
		{
			this.MeasurementUuids = measurementUuids ?? throw new ArgumentNullException(MeasurementUuidsKey);
		}

		protected MeasurementReadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the entry written in GetObjectData, so both places must use the same key and
			// type.
			this.MeasurementUuids = (IList<Guid>)info.GetValue(MeasurementUuidsKey, typeof(IList<Guid>));
		}

		#endregion

		public IList<Guid> MeasurementUuids { get; }

		#region Overrides of Exception

		/// <inheritdoc />
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException(nameof(info));
			}

			info.AddValue(MeasurementUuidsKey, this.MeasurementUuids, typeof(IList<Guid>));
			base.GetObjectData(info, context);
		}

		#endregion
	}
}
