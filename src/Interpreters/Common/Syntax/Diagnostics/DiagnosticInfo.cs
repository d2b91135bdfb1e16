/*
 * Immutable diagnostic that carries a severity level, a message and a character offset. The
 * constructor is private, so instances come only from the static factories. Each factory rejects a
 * null message with ArgumentNullException, so Message is never null. The offset is stored without
 * any check and defaults to 0 when omitted.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics
{
    public class DiagnosticInfo
    {
        private DiagnosticInfo(DiagnosticLevel level, string message, int offset)
        {
            Level = level;
            Message = message;
            Offset = offset;
        }

        public DiagnosticLevel Level { get; }
        public int Offset { get; }

        public string Message { get; }       
        
        public static DiagnosticInfo CreateError(string message, int offset = 0)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            return new DiagnosticInfo(DiagnosticLevel.Error, message, offset);
        }

        public static DiagnosticInfo CreateWarning(string message, int offset = 0)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            return new DiagnosticInfo(DiagnosticLevel.Warning, message, offset);
        }

        public static DiagnosticInfo CreateInfo(string message, int offset = 0)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            return new DiagnosticInfo(DiagnosticLevel.Info, message, offset);
        }

        /// <summary>
        /// Generic factory for callers that choose the level at run time; the three named factories
        /// are fixed-level shortcuts with the same null check.
        /// </summary>
        public static DiagnosticInfo Create(DiagnosticLevel level, string message, int offset = 0)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            return new DiagnosticInfo(level, message, offset);
        }
    }
}
