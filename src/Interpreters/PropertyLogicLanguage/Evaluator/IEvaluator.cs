namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator
{
  using System;

  /// <summary>
  /// The evaluator is responsible for assembling the syntax tree, validating tokens and evaluating expressions.
  /// </summary>
  /// <remarks>
  /// Implementations report failure by throwing rather than by returning false, so a false result
  /// always means the expression evaluated to the boolean false. A non-boolean result is an error,
  /// and a parse failure surfaces as ArgumentException.
  /// </remarks>
  public interface IEvaluator
  {
    /// <summary>
    /// Evaluates between strings.
    /// </summary>
    /// <param name="expression">The expression to evaluate.</param>
    /// <param name="resolver">The object to get properties from.</param>
    /// <returns>Boolean result of the expression or an exception if something went wrong.</returns>
    /// <exception cref="InvalidOperationException">The type cannot have an index, the key couldn't be found or the operator couldn't be applied.</exception>
    /// <exception cref="NotSupportedException">The operator is not implemented.</exception>
    /// <exception cref="ArgumentException">The expression could not be parsed.</exception>
    bool Evaluate( string expression, IPropertyResolver resolver );
  }
}
