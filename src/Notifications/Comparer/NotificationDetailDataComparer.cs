/*
 * Treats notifications as equal when they share alarm rule, type, property set and the part,
 * measurement and characteristic UUID sets. It ignores identity, timestamps, subject, message,
 * source, priority and user state, so two notifications with different Uuid can compare equal.
 * Sets compare without regard to order, and properties use a replaceable comparer that defaults to
 * NotificationPropertyComparer.Default. The hash skips properties but reads only compared fields.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	public class NotificationDetailDataComparer : IEqualityComparer<Notification>
	{
		public static NotificationDetailDataComparer Default { get; } = new NotificationDetailDataComparer();

		private readonly IEqualityComparer<NotificationProperty> _PropertyComparer;

		public NotificationDetailDataComparer(IEqualityComparer<NotificationProperty> propertyComparer = null)
		{
			this._PropertyComparer = propertyComparer ?? NotificationPropertyComparer.Default;
		}

		public bool Equals(Notification x, Notification y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.AlarmRuleUuid, y.AlarmRuleUuid) &&
				Equals(x.Type, y.Type) &&
				SetCompareUtils.SetEquals(x.Properties, y.Properties, this._PropertyComparer) &&
				SetCompareUtils.SetEquals(x.PartUuids, y.PartUuids) &&
				SetCompareUtils.SetEquals(x.MeasurementUuids, y.MeasurementUuids) &&
				SetCompareUtils.SetEquals(x.CharacteristicUuids, y.CharacteristicUuids);
		}

		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				// Unlike Equals, which accepts nulls, hashing a null notification throws.
				throw new ArgumentNullException(nameof(obj));
			}

			unchecked
			{
				var hash = 1009;
				hash = hash * 9176 + obj.AlarmRuleUuid.GetHashCode();
				hash = hash * 9176 + obj.Type.GetHashCode();
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.PartUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.MeasurementUuids);
				hash = hash * 9176 + SetCompareUtils.ComputeSetHashCode(obj.CharacteristicUuids);
				return hash;
			}
		}
	}
}
