namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics
{
  /// <summary>
  /// Describes the severity level of a <see cref="DiagnosticInfo"/>.
  /// </summary>
  public enum DiagnosticLevel
  {
    // Ordered from lowest to highest

    /// <summary>
    /// A diagnostic indicating something that might deserve a closer look.
    /// </summary>
    Info,

    /// <summary>
    /// A diagnostic indicating something that is likely wrong.
    /// </summary>
    Warning,

    /// <summary>
    /// A diagnostic indicating something that most certainly won't work.
    /// </summary>
    Error
  }
}
