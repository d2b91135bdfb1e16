/*
 * Value equality for notification properties over key, data type and value, offered only through
 * the shared Default instance because the constructor is private.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
	using System;
	using System.Collections.Generic;

	public class NotificationPropertyComparer : IEqualityComparer<NotificationProperty>
	{
		public static NotificationPropertyComparer Default { get; } = new NotificationPropertyComparer();

		private NotificationPropertyComparer()
		{
		}

		public bool Equals(NotificationProperty x, NotificationProperty y)
		{
			if (x == null || y == null)
			{
				return Object.ReferenceEquals(x, y);
			}

			return
				Equals(x.Key, y.Key) &&
				Equals(x.DataType, y.DataType) &&
				Equals(x.Value, y.Value);
		}

		public int GetHashCode(NotificationProperty obj)
		{
			unchecked
			{
				var hash = 1009;
				// A null key or value adds 0 instead of its hash, in line with Equals, where two
				// nulls are equal.
				hash = hash * 9176 + (obj.Key?.GetHashCode() ?? 0);
				hash = hash * 9176 + obj.DataType.GetHashCode();
				hash = hash * 9176 + (obj.Value?.GetHashCode() ?? 0);
				return hash;
			}
		}
	}
}
