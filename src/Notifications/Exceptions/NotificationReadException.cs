/*
 * A sealed, serializable exception that carries a message and, through the second constructor, the
 * exception that caused it.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;

	[Serializable]
	public sealed class NotificationReadException : Exception
	{
		public NotificationReadException(string message) : base(message) { }

		public NotificationReadException(string message, Exception innerException) : base(message, innerException) { }
	}
}
