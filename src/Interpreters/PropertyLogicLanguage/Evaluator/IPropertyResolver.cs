namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator
{
  /// <summary>
  /// Supplies the values that evaluation reads. Both methods may succeed with a null value, so only
  /// the returned flag distinguishes a missing property or key from one whose value is null.
  /// </summary>
  public interface IPropertyResolver
  {
    /// <summary>
    /// Tries to get the value of a property given by the identifier.
    /// </summary>
    /// <param name="identifier">The identifier given in the expression.</param>
    /// <param name="value">The value of the property. Can be null.</param>
    /// <returns>Whether the value could be found.</returns>
    bool TryGetProperty( string identifier, out object value );

    /// <summary>
    /// Tries to get the value of the given key.
    /// </summary>
    /// <param name="key">Value of the ident token.</param>
    /// <param name="value">The value. Can be null.</param>
    /// <returns>Whether the value could be found.</returns>
    bool TryGetValue( string key, out object value );
  }
}
