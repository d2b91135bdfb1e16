namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator
{
  /// <summary>
  /// Errors used during the evaluation of an expression.
  /// These should be shown to the user.
  /// </summary>
  public static class Errors
  {
    /// <summary>
    /// Gets the error message when the evaluated type is not a boolean.
    /// </summary>
    public const string ExpressionDoesNotEvaluateToTrue = "Expression does not evaluate to a boolean value. Value was of type {0}.";

    /// <summary>
    /// Gets the error message when a property cannot be resolved.
    /// </summary>
    public const string PropertyNotFound = "Cannot find property '{0}'.";

    /// <summary>
    /// Gets the error message when the type does not have an index operator.
    /// </summary>
    public const string CannotGetIndexOnThisType = "The operator '[]' cannot be applied to a value of type {0}.";

    /// <summary>
    /// Gets the error message when the type does not have a member operator.
    /// </summary>
    public const string CannotGetMemberOnThisType = "The operator '.' cannot be applied to a value of type {0}.";

    /// <summary>
    /// Gets the error message when the given key could not be found.
    /// </summary>
    public const string KeyNotFound = "Cannot find key '{0}'.";

    /// <summary>
    /// Gets the error message when the operator cannot be applied to the value.
    /// </summary>
    public const string CannotApplyUnaryOperatorOnThisType = "The operator '{0}' cannot be applied to a value of type {1}.";

    /// <summary>
    /// Gets the error message when the operator cannot be applied to the given values.
    /// </summary>
    public const string CannotApplyBinaryOperatorOnTheseTypes = "The operator '{0}' cannot be applied to values of type {1} and {2}.";
  }
}
