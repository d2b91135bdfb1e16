namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements
{
  /// <summary>
  /// Represents the search direction for a range search.
  /// </summary>
  public enum SearchDirection
  {
    /// <summary>
    /// A search for preceding measurements.
    /// </summary>
    Preceding,

    /// <summary>
    /// A search for subsequent measurements.
    /// </summary>
    Subsequent
  }
}
