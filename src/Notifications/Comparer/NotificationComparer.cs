/*
 * Decides whether two notifications carry the same content. Scalar fields are compared by value,
 * while the property list and the part, measurement and characteristic UUID lists are compared as
 * sets through SetCompareUtils. A constructor flag can leave read, mark and change state out, and
 * properties use a replaceable comparer. The hash reads only fields that Equals also compares.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	public class NotificationComparer : INotificationComparer
	{
		public static NotificationComparer Default { get; } = new NotificationComparer();

		/// <summary>
		/// A second default-configured instance, separate from Default but comparing the same way.
		/// </summary>
		public static readonly NotificationComparer Instance = new NotificationComparer();

		private readonly IEqualityComparer<NotificationProperty> _PropertyComparer;
		/// <summary>
		/// When true, read, mark and change state never decide Equals; GetHashCode never reads
		/// them, so both settings hash alike.
		/// </summary>
		private readonly bool _IgnoreUserFields;

		public NotificationComparer(IEqualityComparer<NotificationProperty> propertyComparer = null, bool ignoreUserFields = false)
		{
			this._IgnoreUserFields = ignoreUserFields;
			this._PropertyComparer = propertyComparer ?? NotificationPropertyComparer.Default;
		}

		public bool Equals(Notification x, Notification y)
		{
			// Two nulls count as equal, and a null against a non-null as unequal.
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.Uuid, y.Uuid) &&
				Equals(x.Created, y.Created) &&
				Equals(x.SyncTimestamp, y.SyncTimestamp) &&
				Equals(x.AlarmRuleUuid, y.AlarmRuleUuid) &&
				Equals(x.Type, y.Type) &&
				Equals(x.Subject, y.Subject) &&
				Equals(x.Message, y.Message) &&
				Equals(x.Source, y.Source) &&
				Equals(x.Priority, y.Priority) &&
				(
					Equals(x.ReadState, y.ReadState) ||
					this._IgnoreUserFields
				) &&
				(
					Equals(x.MarkState, y.MarkState) ||
					this._IgnoreUserFields
				) &&
				(
					Equals(x.ChangeState, y.ChangeState) ||
					this._IgnoreUserFields
				) &&
				SetCompareUtils.SetEquals(x.Properties, y.Properties, this._PropertyComparer) &&
				SetCompareUtils.SetEquals(x.PartUuids, y.PartUuids) &&
				SetCompareUtils.SetEquals(x.MeasurementUuids, y.MeasurementUuids) &&
				SetCompareUtils.SetEquals(x.CharacteristicUuids, y.CharacteristicUuids);
		}

		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}

			unchecked
			{
				// Each field folds in as hash * 9176 plus its own hash, wrapping on overflow; the
				// first step gives 1009 * 9176 = 9258584 plus the Uuid hash.
				var hash = 1009;
				hash = hash * 9176 + obj.Uuid.GetHashCode();
				hash = hash * 9176 + obj.Priority.GetHashCode();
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
