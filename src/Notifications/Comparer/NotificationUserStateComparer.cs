/*
 * Counts two notifications as equal when read, mark and change state match, and nothing else,
 * which is the part NotificationComparer leaves out when told to ignore user fields. Only the
 * shared Instance exists, as the constructor is private; hashing null throws, while Equals accepts
 * nulls.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	using Zenlelio.WELVIREL.PiWeb.Common.Comparer;

	public class NotificationUserStateComparer : INotificationComparer
	{
		public static readonly NotificationUserStateComparer Instance = new NotificationUserStateComparer();

		private NotificationUserStateComparer()
		{
		}

		public bool Equals(Notification x, Notification y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.ReadState, y.ReadState) &&
				Equals(x.MarkState, y.MarkState) &&
				Equals(x.ChangeState, y.ChangeState);
		}

		public int GetHashCode(Notification obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException(nameof(obj));
			}

			unchecked
			{
				var hash = 1009;
				hash = hash * 9176 + obj.ReadState.GetHashCode();
				hash = hash * 9176 + obj.MarkState.GetHashCode();
				hash = hash * 9176 + obj.ChangeState.GetHashCode();
				return hash;
			}
		}
	}
}
