using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions
{
    /// <summary>
    /// The exception that is thrown when an error is encountered during the evaluation phase of an expression.
    /// </summary>
    public class EvaluationException : PLLException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationException"/> class.
        /// </summary>
        public EvaluationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationException"/> class with the specified message
        /// that describes the error.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        public EvaluationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationException"/> class with the specified message
        /// that describes the error and the location where it occurred.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        public EvaluationException(string message, Location location) : base(message, location)
        {
            // The base constructor also sets Location; it is set again here as well.
            this.Location = location;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationException"/> class with the specified message
        /// that describes the error and an inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="innerException">The exception that caused this exception to be thrown.</param>
        public EvaluationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EvaluationException"/> class with the specified message
        /// that describes the error, the location where it occurred and an inner exception.
        /// </summary>
        /// <param name="message">The message describing the error.</param>
        /// <param name="location">The location where the error occurred.</param>
        /// <param name="innerException">The exception that caused this exception to be thrown.</param>
        public EvaluationException(string message, Location location, Exception innerException) : base(message, location, innerException)
        {
            // The location is both folded into the formatted message and kept as a property for
            // callers that need the position itself.
            this.Location = location;
        }
    }
}
