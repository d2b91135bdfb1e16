using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.ErrorFormatters;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an error is encountered when interpreting the Property Logic Language.
    /// </summary>
    public class PLLException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PLLException"/> class.
        /// </summary>
        public PLLException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLLException"/> class with the specified message
        /// that describes the error.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        public PLLException(string message) : base(FormatMessage(message, null))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLLException"/> class with the specified message
        /// that describes the error and the location where it occurred.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        public PLLException(string message, Location location) : base(FormatMessage(message, location))
        {
            // Constructors without a location leave Location null, so callers must handle a
            // missing position.
            this.Location = location;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLLException"/> class with the specified message
        /// that describes the error and an inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="innerException">The exception that caused this exception to be thrown.</param>
        public PLLException(string message, Exception innerException) : base(FormatMessage(message, null), innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PLLException"/> class with the specified message
        /// that describes the error, the location where it occurred and an inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        /// <param name="innerException">The exception that caused this exception to be thrown.</param>
        public PLLException(string message, Location location, Exception innerException) : base(FormatMessage(message, location), innerException)
        {
            // The inner exception is kept alongside the location, so the cause and the position
            // are both available.
            this.Location = location;
        }

        /// <summary>
        /// Gets the location where the error occurred.
        /// </summary>
        public Location Location { get; protected set; }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        /// <returns>The message describing the current exception.</returns>
        protected static string FormatMessage(string message, Location location)
        {
            // Every public message of this exception family goes through ErrorFormatter, with a
            // null location for the constructors that take none.
            return ErrorFormatter.FormatError(message, location);
        }
    }
}
