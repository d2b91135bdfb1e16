namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
  /// <summary>
  /// All possible error messages for the evaluator
  /// </summary>
  public static class Errors
  {
    #region Property errors

    /// <summary>
    /// Gets the error message for unknown property names
    /// </summary>
    public const string UnknownPropertyName = "Invalid property: '{0}'.";

    /// <summary>
    /// Gets the error message when a property is missing the required qualifier
    /// </summary>
    public const string MissingAnyQualifier = "Property '{0}' can have multiple values and requires a qualifier. E.g. {0} any eq ...";

    /// <summary>
    /// Gets the error message for unsupported qualifiers
    /// </summary>
    public const string UnsupportedQualifier = "Property '{0}' does not support qualifier '{1}'.";

    /// <summary>
    /// Gets the error message for unsupported operators
    /// </summary>
    public const string UnsupportedOperator = "Property '{0}' does not support operator '{1}'.";

    /// <summary>
    /// Gets the error message for properties that cannot have missing values
    /// </summary>
    public const string PropertyCannotHaveNullValues = "Property '{0}' cannot be null.";

    #endregion

    #region Value errors

    /// <summary>
    /// Gets the error message for an invalid UUID
    /// </summary>
    public const string InvalidUuid = "Value '{0}' is not a valid uuid. Example value: 'b2a921b4-1457-4652-9c77-6f2f1f96028c'";

    /// <summary>
    /// Gets the error message for invalid read states
    /// </summary>
    public const string InvalidReadState = "Value '{0}' is not a valid read state. Valid values: 'read', 'unread'";

    /// <summary>
    /// Gets the error message for invalid marked states
    /// </summary>
    public const string InvalidMarkState = "Value '{0}' is not a valid mark state. Valid values: 'marked', 'unmarked'";

    /// <summary>
    /// Gets the error message for invalid change states
    /// </summary>
    public const string InvalidChangeState = "Value '{0}' is not a valid change state. Valid values: 'changed', 'unchanged'";

    /// <summary>
    /// Gets the error message for invalid priorities
    /// </summary>
    public const string InvalidPriority = "Value '{0}' is not a valid priority. Valid values: 'low', 'normal', 'high', 'critical'";

    /// <summary>
    /// Gets the error message for invalid DateTimes
    /// </summary>
    public const string InvalidDateTime = "Value '{0}' is not a valid date and time. Example value: '2008-06-12T18:45:15.0000000+07:00'";

    /// <summary>
    /// Gets the error message for DateTimes without timezone specifier
    /// </summary>
    public const string DateTimeMissingTimeZone = "Value '{0}' is missing a timezone specifier. Example values: " +
                                                  "'2008-06-12T18:45:15.0000000+07:00', '2008-06-12T18:45:15.0000000Z'";

    /// <summary>
    /// Gets the error message for DateTimes of not matching the range
    /// </summary>
    public const string DateTimeOutOfRange = "Value '{0}' is not within the valid range from '{1}' to '{2}'.";

    #endregion

    #region Operator errors

    /// <summary>
    /// Gets the error message for operators that don't support value lists
    /// </summary>
    public const string OperatorDoesNotSupportValueLists = "Operator '{0}' does not support value lists.";

    /// <summary>
    /// Gets the error message for operators that require a value list
    /// </summary>
    public const string OperatorRequiresValueLists = "Operator '{0}' requires a list of values.";

    #endregion
  }
}
