/*
 * Base exception for the filter language. Each constructor that takes a message runs it and an
 * optional Location through ErrorFormatter.FormatError before handing it to Exception. The
 * location is also kept in Location for callers, and subclasses can reassign it through the
 * protected setter.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.ErrorFormatters;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions
{
    public class NFLException : Exception
    {
        /// <summary>
        /// Nothing is formatted here, so Message is the default Exception text and Location stays
        /// null.
        /// </summary>
        public NFLException()
        {
        }

        public NFLException(string message)
            : base(FormatMessage(message, null))
        {
        }

        public NFLException(string message, Location location)
            : base(FormatMessage(message, location))
        {
            Location = location;
        }

        public NFLException(string message, Exception innerException)
            : base(FormatMessage(message, null), innerException)
        {
        }

        public NFLException(string message, Location location, Exception innerException)
            : base(FormatMessage(message, location), innerException)
        {
            Location = location;
        }

        public Location Location { get; protected set; }

        /// <summary>
        /// This is static because it runs inside base constructor calls, before the instance
        /// exists. Constructors without a location pass null.
        /// </summary>
        protected static string FormatMessage(string message, Location location)
        {
            return ErrorFormatter.FormatError(message, location);
        }
    }
}
