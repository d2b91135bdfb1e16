/*
 * An immutable measured value for one characteristic: an optional number plus entity attributes,
 * compared by value over all three members.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
	using System;
	using System.Collections.Generic;

	using EntityAttributes;

	public sealed class MeasuredValue : IEquatable<MeasuredValue>
	{
		public MeasuredValue(Guid characteristicUuid, double? value) : this(characteristicUuid, value, EntityAttributeCollection.Empty) { }

		public MeasuredValue(Guid characteristicUuid, double? value, EntityAttributeCollection attributes)
		{
			this.CharacteristicUuid = characteristicUuid;
			this.Value = value;
			// Attributes must not be null; the shorter constructor passes
			// EntityAttributeCollection.Empty instead.
			this.Attributes = attributes ?? throw new ArgumentNullException(nameof(attributes));
		}

		public Guid CharacteristicUuid { get; }

		public double? Value { get; }

		public EntityAttributeCollection Attributes { get; }

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			// No operator == is declared here, so this is a reference check that skips the
			// comparison when an object is compared with itself.
			if (this == obj)
			{
				return true;
			}

			var other = obj as MeasuredValue;
			return other != null && this.Equals(other);
		}

		public override int GetHashCode()
		{
			// Each member's hash is folded in with the same multiplier, so the order of the three
			// steps changes the result.
			var hashCode = 1143245621;
			hashCode = hashCode * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(this.CharacteristicUuid);
			hashCode = hashCode * -1521134295 + EqualityComparer<double?>.Default.GetHashCode(this.Value);
			hashCode = hashCode * -1521134295 + EqualityComparer<EntityAttributeCollection>.Default.GetHashCode(this.Attributes);
			return hashCode;
		}

		public bool Equals(MeasuredValue other)
		{
			if (other == null)
			{
				return false;
			}

			if (this == other)
			{
				return true;
			}

			// Two missing values count as equal, so null readings of the same characteristic with
			// equal attributes match; otherwise nullable equality applies, under which a double
			// NaN equals NaN.
			return this.CharacteristicUuid.Equals(other.CharacteristicUuid) && this.Attributes.Equals(other.Attributes) && (!this.Value.HasValue && !other.Value.HasValue || this.Value.Equals(other.Value));
		}
	}
}
