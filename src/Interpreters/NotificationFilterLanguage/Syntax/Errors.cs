namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
  /// <summary>
  /// Errors used during syntax tree construction.
  /// These shouldn't be shown to the user.
  /// </summary>
  public static class Errors
  {
    #region Constructor errors

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create tokens - {0} is not a token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateTokens = "This method can only be used to create tokens - {0} is not a token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create trivia - {0} is not a trivia kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateTrivia = "This method can only be used to create trivia - {0} is not a trivia kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "Unexpected end of input in string literal"
    /// </summary>
    public const string EndOfInputInStringLiteral = "Unexpected end of input in string literal";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "Unexpected character '{0}'"
    /// </summary>
    public const string UnexpectedCharacter = "Unexpected character '{0}'";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create binary comparison expressions - {0} is not a binary comparison operator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateBinaryComparisonExpressions =
      "This method can only be used to create binary comparison expressions - {0} is not a binary comparison operator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create binary logic expressions - {0} is not a binary logic operator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateBinaryLogicExpressions =
      "This method can only be used to create binary logic expressions - {0} is not a binary logic operator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create prefix unary expressions - {0} is not a unary operator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreatePrefixUnaryExpressions =
      "This method can only be used to create prefix unary expressions - {0} is not a unary operator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create literal value expressions - {0} is not a value literal token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateLiteralValueExpressions =
      "This method can only be used to create literal value expressions - {0} is not a value literal token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to add literal value tokens - {0} is not a value literal token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToAddLiteralValueTokens =
      "This method can only be used to add literal value tokens - {0} is not a value literal token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to add separator tokens - {0} is not a separator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToAddSeparatorTokens =
      "This method can only be used to add separator tokens - {0} is not a separator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create literal logic expressions - {0} is not a logic literal token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateLiteralLogicExpressions =
      "This method can only be used to create literal logic expressions - {0} is not a logic literal token kind";

    #endregion

    #region Comparison errors

    /// <summary>
    /// Gets the error message when a comparison expression is missing an open paren as left token.
    /// "This method requires an open parenthesis as left token - {0} is not an open parenthesis token kind"
    /// </summary>
    public const string ThisMethodRequiresAnOpenParenAsLeftToken = "This method requires an open parenthesis as left token - {0} is not an open parenthesis token kind";

    /// <summary>
    /// Gets the error message when a comparison expression is missing a close paren as right token.
    /// "This method requires a close parenthesis as right token - {0} is not a close parenthesis token kind"
    /// </summary>
    public const string ThisMethodRequiresACloseParenAsRightToken = "This method requires a close parenthesis as right token - {0} is not a close parenthesis token kind";

    /// <summary>
    /// Gets the error message when a comparison expression is missing an identifier as left token.
    /// "This method requires an identifier as left token - {0} is not an identifier token kind"
    /// </summary>
    public const string ThisMethodRequiresAnIdentifierAsLeftToken = "This method requires an identifier as left token - {0} is not an identifier token kind";

    /// <summary>
    /// Gets the error message when a comparison expression is missing a null token as right token.
    /// "This method requires an any token or null as second token - {0} is not an any token"
    /// </summary>
    public const string ThisMethodRequiresAnAnyToken = "This method requires an any token or null as second token - {0} is not an any token";

    #endregion

    #region Validation errors

    /// <summary>
    /// Gets the error message when a bad token was found in place of a leaf token.
    /// "Invalid token '{0}'. Expected '(', 'true', 'false' or an identifier."
    /// </summary>
    public const string InvalidTokenInPlaceOfLeafTokens = "Invalid token '{0}'. Expected '(', 'true', 'false' or an identifier.";

    /// <summary>
    /// Gets the error message when no token was found in place of a leaf token.
    /// "Unexpected end of input. Expected '(', 'true', 'false' or an identifier."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfLeafTokens = "Unexpected end of input. Expected '(', 'true', 'false' or an identifier.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of an open parenthesis.
    /// "Invalid token '{0}'. Expected '('."
    /// </summary>
    public const string InvalidTokenInPlaceOfOpenParenToken = "Invalid token '{0}'. Expected '('.";

    /// <summary>
    /// Gets the error message when no token was found in place of an open parenthesis.
    /// "Unexpected end of input. Expected '('."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfOpenParenToken = "Unexpected end of input. Expected '('.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a close parenthesis.
    /// "Invalid token '{0}'. Expected ')'."
    /// </summary>
    public const string InvalidTokenInPlaceOfCloseParenToken = "Invalid token '{0}'. Expected ')'.";

    /// <summary>
    /// Gets the error message when no token was found in place of a close parenthesis.
    /// "Unexpected end of input. Expected ')'."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfCloseParenToken = "Unexpected end of input. Expected ')'.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of an identifier.
    /// "Invalid token '{0}'. Expected an identifier. "
    /// </summary>
    public const string InvalidTokenInPlaceOfIdentifierToken = "Invalid token '{0}'. Expected an identifier. ";

    /// <summary>
    /// Gets the error message when no token was found in place of an identifier.
    /// "Unexpected end of input. Expected an identifier."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfIdentifierToken = "Unexpected end of input. Expected an identifier.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a literal value token.
    /// "Invalid token '{0}'. Expected a literal value or null."
    /// </summary>
    public const string InvalidTokenInPlaceOfValue = "Invalid token '{0}'. Expected a literal value or null.";

    /// <summary>
    /// Gets the error message when no token was found in place of a literal value token.
    /// "Unexpected end of input. Expected a literal value or null."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfValue = "Unexpected end of input. Expected a literal value or null.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a comparison operator.
    /// "Invalid token '{0}'. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'."
    /// </summary>
    public const string InvalidTokenInPlaceOfComparison = "Invalid token '{0}'. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'.";

    /// <summary>
    /// Gets the error message when no token was found in place of a comparison  operator.
    /// "Unexpected end of input. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfComparison = "Unexpected end of input. Expected 'eq', 'neq', 'gt', 'ge', 'lt', 'le', 'like' or 'in'.";

    /// <summary>
    /// Gets the error message when no token was found in place of a comma token or an open parenthesis.
    /// "Unexpected end of input. Expected a literal value or ')'."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfLiteralOrClose = "Unexpected end of input. Expected a literal value or ')'.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a comma token or an open parenthesis.
    /// "Invalid token '{0}'. Expected a literal value or ')'."
    /// </summary>
    public const string InvalidTokenInPlaceOfLiteralOrClose = "Invalid token '{0}'. Expected a literal value or ')'.";

    /// <summary>
    /// Gets the error message when no token was found in place of a comma token or an open parenthesis.
    /// "Unexpected end of input. Expected ',' or ')'."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfCommaOrClose = "Unexpected end of input. Expected ',' or ')'.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a comma token or an open parenthesis.
    /// "Invalid token '{0}'. Expected ',' or ')'."
    /// </summary>
    public const string InvalidTokenInPlaceOfCommaOrClose = "Invalid token '{0}'. Expected ',' or ')'.";

    #endregion

    #region State invalid errors

    /// <summary>
    /// Gets the error message when trying to add another value literal token to a separator, but a value literal token was expected (illegal state).
    /// "A value literal token was expected. Another separator can only be added after a value literal token."
    /// </summary>
    public const string ExpectedValue = "A value literal token was expected. Another separator can only be added after a value literal token.";

    /// <summary>
    /// Gets the error message when a value literal token was added, but a separator token was expected (illegal state).
    /// "A separator token was expected. Another value can only be added after a separator token."
    /// </summary>
    public const string ExpectedSeparator = "A separator token was expected. Another value can only be added after a separator token.";

    /// <summary>
    /// Gets the error message when the value of the list is missing.
    /// "A value list cannot end on a separator token. Another value literal token must be added."
    /// </summary>
    public const string ValueListCannotEndWithSeparator = "A value list cannot end on a separator token. Another value literal token must be added.";

    #endregion
  }
}
