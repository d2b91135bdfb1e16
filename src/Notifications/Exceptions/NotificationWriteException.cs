/*
 * A sealed, serializable exception holding a message and, optionally, the inner exception it
 * wraps.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;

	[Serializable]
	public sealed class NotificationWriteException : Exception
	{
		public NotificationWriteException(string message) : base(message) { }

		public NotificationWriteException(string message, Exception innerException) : base(message, innerException) { }
	}
}
