namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
  /// <summary>
  /// Kinds of possible properties in NFL
  /// </summary>
  internal enum PropertyKind
  {
    /// <summary>
    /// Represents a uuid property
    /// </summary>
    Uuid,

    /// <summary>
    /// Represents a optional uuid property
    /// </summary>
    OptionalUuid,

    /// <summary>
    /// Represents a read state property
    /// </summary>
    ReadState,

    /// <summary>
    /// Represents a marked state property
    /// </summary>
    MarkState,

    /// <summary>
    /// Represents a string property
    /// </summary>
    String,

    /// <summary>
    /// Represents a priority property
    /// </summary>
    Priority,

    /// <summary>
    /// Represents a date time property
    /// </summary>
    DateTime,

    /// <summary>
    /// Represents a uuid list property
    /// </summary>
    UuidList
  }
}
