/*
 * Supplies a new InvalidOperationException for code paths the caller treats as impossible; the
 * caller throws it.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Internal
{
    internal static class ExceptionUtilities
    {
        internal static Exception Unreachable => new InvalidOperationException("This program location is thought to be unreachable.");
    }
}
