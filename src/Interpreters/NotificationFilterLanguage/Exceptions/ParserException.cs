/*
 * An NFLException subtype for syntax and lexer errors, where every constructor requires a
 * Location, which is the form the parser uses for each error it raises.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions
{
    public class ParserException : NFLException
    {
        /// <summary>
        /// The message is null, so the formatted text comes from the location alone. The null check
        /// on location runs only after the base constructor has already formatted it.
        /// </summary>
        public ParserException(Location location)
            : base(null, location)
        {
            Location = location ?? throw new ArgumentNullException(nameof(location));
        }

        public ParserException(string message, Location location)
            : base(message, location)
        {
            Location = location;
        }

        public ParserException(string message, Location location, Exception innerException)
            : base(message, location, innerException)
        {
            Location = location;
        }
    }
}
