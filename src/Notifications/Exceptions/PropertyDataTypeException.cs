/*
 * A sealed exception carrying only a message, without the Serializable attribute.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions
{
	using System;
	public sealed class PropertyDataTypeException : Exception
	{
		public PropertyDataTypeException(string message) : base(message) { }
	}
}
