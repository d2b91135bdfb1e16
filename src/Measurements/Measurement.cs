using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
	/// <summary>
	/// Immutable record: every property is set once in the constructor, so a change always means
	/// building a new instance through MeasurementBuilder.
	/// </summary>
	public sealed class Measurement : IEquatable<Measurement>
	{
		public Measurement(MeasurementBuilder builder)
		{
			if (builder == null)
			{
				throw new ArgumentNullException(nameof(builder));
			}

			this.Uuid = builder.Uuid;
			this.PartUuid = builder.PartUuid;
			this.LastModified = builder.LastModified;
			this.Created = builder.Created;
			// A builder left with null Attributes or Values still yields a usable measurement,
			// because null is replaced by the empty collection here.
			this.Attributes = builder.Attributes ?? EntityAttributeCollection.Empty;
			this.Values = builder.Values ?? ImmutableList<MeasuredValue>.Empty;
		}

		/// <summary>
		/// Unique identifier for this measurement
		/// </summary>
		public Guid Uuid { get; }

		/// <summary>
		/// Unique identifier for the part of this measurement
		/// </summary>
		public Guid PartUuid { get; }

		/// <summary>
		/// The last time this measurement was changed
		/// </summary>
		public DateTimeOffset LastModified { get; }

		/// <summary>
		/// The creation time of this measurement
		/// </summary>
		public DateTimeOffset Created { get; }

		/// <summary>
		/// Measurement attributes (<see cref="EntityAttributeCollection">EntityAttributeCollection</see>) associated with this measurement
		/// </summary>
		public EntityAttributeCollection Attributes { get; }

		/// <summary>
		/// Measured values (e.g distance, angle) defined for this measurement
		/// </summary>
		public IImmutableList<MeasuredValue> Values { get; }

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified UUID
		/// </summary>
		/// <param name="uuid">The UUID for the measurement</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithUuid(Guid uuid)
		{
			// Every With method copies all fields into a fresh builder and changes one, so the
			// current instance is never mutated.
			var builder = this.ToBuilder();
			builder.Uuid = uuid;

			return builder.ToImmutable();
		}

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified part UUID
		/// </summary>
		/// <param name="partUuid">The part UUID for the measurement</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithPartUuid(Guid partUuid)
		{
			var builder = this.ToBuilder();
			builder.PartUuid = partUuid;

			return builder.ToImmutable();
		}

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified creation time
		/// </summary>
		/// <param name="created">The measurement creation time</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithCreated(DateTimeOffset created)
		{
			var builder = this.ToBuilder();
			builder.Created = created;

			return builder.ToImmutable();
		}

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified last modified time
		/// </summary>
		/// <param name="lastModified">The measurement last-modified time</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithLastModified(DateTimeOffset lastModified)
		{
			var builder = this.ToBuilder();
			builder.LastModified = lastModified;

			return builder.ToImmutable();
		}

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified attributes
		/// </summary>
		/// <param name="attributes">The <see cref="EntityAttributeCollection">EntityAttributeCollection</see> With the measurement attributes</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithAttributes(EntityAttributeCollection attributes)
		{
			var builder = this.ToBuilder();
			// Unlike the constructor, which turns null into an empty collection, the With methods
			// reject null outright.
			builder.Attributes = attributes ?? throw new ArgumentNullException(nameof(attributes));

			return builder.ToImmutable();
		}

		/// <summary>
		/// Returns a new <see cref="Measurement"/> instance with the specified measured values
		/// </summary>
		/// <param name="values">The list of <see cref="MeasuredValue">MeasuredValues</see> With the measured values (e.g. distance, angle)</param>
		/// <returns>The new <see cref="Measurement"/></returns>
		public Measurement WithValues(IImmutableList<MeasuredValue> values)
		{
			var builder = this.ToBuilder();
			builder.Values = values ?? throw new ArgumentNullException(nameof(values));

			return builder.ToImmutable();
		}

		/// <summary>
		/// The builder shares the same Attributes and Values references; both are immutable
		/// collections, so sharing them between instances is harmless.
		/// </summary>
		public MeasurementBuilder ToBuilder()
		{
			MeasurementBuilder builder = new MeasurementBuilder
			{
				Uuid = this.Uuid,
				PartUuid = this.PartUuid,
				Created = this.Created,
				LastModified = this.LastModified,
				Attributes = this.Attributes,
				Values = this.Values
			};

			return builder;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// The pattern match also rejects instances of other types, so Equals never throws on a
			// foreign object.
			return obj is Measurement measurement && this.Equals(measurement);
		}

		/// <summary>
		/// Hashes the same fields Equals compares, so equal measurements always give equal hash
		/// codes.
		/// </summary>
		public override int GetHashCode()
		{
			// Multiplying by 397 overflows on purpose; unchecked keeps this from throwing if the
			// project enables overflow checking.
			unchecked
			{
				var hashCode = this.Uuid.GetHashCode();
				hashCode = (hashCode * 397) ^ this.PartUuid.GetHashCode();
				hashCode = (hashCode * 397) ^ this.LastModified.GetHashCode();
				hashCode = (hashCode * 397) ^ this.Created.GetHashCode();
				hashCode = (hashCode * 397) ^ this.Attributes.GetHashCode();

				// Values are folded in order, so the same values in a different order give a
				// different hash, matching the ordered comparison in AreValuesEqual.
				foreach (var value in this.Values)
				{
					hashCode = (hashCode * 397) ^ value.GetHashCode();
				}

				return hashCode;
			}
		}

		/// <summary>
		/// Element-wise and order-sensitive; the list instances need not be the same, and two empty
		/// lists compare equal.
		/// </summary>
		private static bool AreValuesEqual(IReadOnlyList<MeasuredValue> left, IReadOnlyList<MeasuredValue> right)
		{
			if (left.Count != right.Count)
			{
				return false;
			}

			for (var i = 0; i < left.Count; i++)
			{
				if (!left[i].Equals(right[i]))
				{
					return false;
				}
			}

			return true;
		}

		public bool Equals(Measurement other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// The Values comparison is last, so the per-element loop only runs once every scalar
			// field already matches.
			return this.Uuid.Equals(other.Uuid)
				&& this.PartUuid.Equals(other.PartUuid)
				&& this.LastModified.Equals(other.LastModified)
				&& this.Created.Equals(other.Created)
				&& this.Attributes.Equals(other.Attributes)
				&& AreValuesEqual(this.Values, other.Values);
		}
	}

	public class MeasurementBuilder
	{
		public Guid Uuid { get; set; }
		public Guid PartUuid { get; set; }

		public DateTimeOffset LastModified { get; set; }
		public DateTimeOffset Created { get; set; }

		public EntityAttributeCollection Attributes { get; set; }
		public IImmutableList<MeasuredValue> Values { get; set; }

		public Measurement ToImmutable()
		{
			return new Measurement(this);
		}
	}
}
