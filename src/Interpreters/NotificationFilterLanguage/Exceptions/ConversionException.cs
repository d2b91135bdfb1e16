/*
 * An NFLException subtype whose constructors each forward to the matching base constructor, so its
 * messages get the same location formatting. Only the constructors that take a location set
 * Location.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions
{
    public class ConversionException : NFLException
    {
        /// <summary>
        /// This constructor skips message formatting and leaves Location null.
        /// </summary>
        public ConversionException()
        {
        }

        public ConversionException(string message)
            : base(message)
        {
        }

        public ConversionException(string message, Location location)
            : base(message, location)
        {
            Location = location;
        }

        public ConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ConversionException(string message, Location location, Exception innerException)
            : base(message, location, innerException)
        {
            Location = location;
        }
    }
}
