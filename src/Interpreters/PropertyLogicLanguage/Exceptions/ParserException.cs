using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an error is encountered during the parsing phase of an expression.
    /// </summary>
    public class ParserException : PLLException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParserException"/> class with the specified location
        /// where the error occurred.
        /// </summary>
        /// <param name="location">The location where the error occurred.</param>
        public ParserException(Location location) : base(null, location)
        {
            // A null location is rejected here only after the base constructor has already run
            // with it.
            this.Location = location ?? throw new ArgumentNullException(nameof(location));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParserException"/> class with the specified message
        /// that describes the error and the location where it occurred.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        public ParserException(string message, Location location) : base(message, location)
        {
            // The message goes to the base unformatted, because the base constructor formats it
            // together with the location itself; formatting it here as well would apply it twice.
            this.Location = location;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParserException"/> class with the specified message
        /// that describes the error, the location where it occurred and an inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        /// <param name="innerException">The exception that caused this exception to be thrown.</param>
        public ParserException(string message, Location location, Exception innerException) : base(message, location, innerException)
        {
            // Same as above: the base formats the message, and this constructor only stores the
            // location again.
            this.Location = location;
        }
    }
}
