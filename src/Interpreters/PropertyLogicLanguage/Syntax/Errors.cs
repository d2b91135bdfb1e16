namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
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
    /// "This method can only be used to create binary expressions - {0} is not a binary operator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateBinaryExpressions =
      "This method can only be used to create binary expressions - {0} is not a binary operator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "Unexpected character '{0}'; '{1}' is not a valid number format (expected another digit)"
    /// </summary>
    public const string InvalidNumberFormatExpectedDigit = "Unexpected character '{0}'; '{1}' is not a valid number format (expected another digit)";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "Unexpected end of input; '{0}' is not a valid number format (expected another digit)"
    /// </summary>
    public const string UnexpectedEndOfInputExpectedDigit = "Unexpected end of input; '{0}' is not a valid number format (expected another digit)";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create prefix unary expressions - {0} is not a unary operator token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreatePrefixUnaryExpressions =
      "This method can only be used to create prefix unary expressions - {0} is not a unary operator token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create literal expressions - {0} is not a literal token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateLiteralExpressions =
      "This method can only be used to create literal expressions - {0} is not a literal token kind";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "This method can only be used to create identifier expressions - {0} is not an identifier token kind"
    /// </summary>
    public const string ThisMethodCanOnlyBeUsedToCreateIdentifierExpressions =
      "This method can only be used to create identifier expressions - {0} is not an identifier token kind";

    /// <summary>
    /// Gets the error message when an index expression is missing an open bracket as left token.
    /// "This method requires an open bracket as left token - {0} is not an open bracket token kind"
    /// </summary>
    public const string ThisMethodRequiresAnOpenBracketAsLeftToken = "This method requires an open bracket as left token - {0} is not an open bracket token kind";

    /// <summary>
    /// Gets the error message when an index expression is missing a close bracket as right token.
    /// "This method requires a close bracket as right token - {0} is not a close bracket token kind"
    /// </summary>
    public const string ThisMethodRequiresACloseBracketAsRightToken = "This method requires a close bracket as right token - {0} is not a close bracket token kind";

    /// <summary>
    /// Gets the error message when a sub expression is missing an open paren as left token.
    /// "This method requires an open parenthesis as left token - {0} is not an open parenthesis token kind"
    /// </summary>
    public const string ThisMethodRequiresAnOpenParenAsLeftToken = "This method requires an open parenthesis as left token - {0} is not an open parenthesis token kind";

    /// <summary>
    /// Gets the error message when a sub expression is missing a close paren as right token.
    /// "This method requires a close parenthesis as right token - {0} is not a close parenthesis token kind"
    /// </summary>
    public const string ThisMethodRequiresACloseParenAsRightToken = "This method requires a close parenthesis as right token - {0} is not a close parenthesis token kind";

    /// <summary>
    /// Gets the error message when a member expression is missing an identifier as right token.
    /// "This method requires an identifier as value token - {0} is not an identifier token kind"
    /// </summary>
    public const string ThisMethodRequiresAnIdentifierAsRightToken = "This method requires an identifier as value token - {0} is not an identifier token kind";

    /// <summary>
    /// Gets the error message when an index expression is missing a string literal as right token.
    /// "This method requires a string literal as value token - {0} is not a string literal token kind"
    /// </summary>
    public const string ThisMethodRequiresAStringLiteralAsRightToken = "This method requires a string literal as value token - {0} is not a string literal token kind";

    /// <summary>
    /// Gets the error message when an member expression is missing a dot token as operator.
    /// "This method requires a dot token - {0} is not a dot token kind"
    /// </summary>
    public const string ThisMethodRequiresADotAsOperatorToken = "This method requires a dot token - {0} is not a dot token kind";

    #endregion

    #region Validation errors

    /// <summary>
    /// Gets the error message when a bad token was found in place of a string literal.
    /// "Invalid token '{0}'. Expected a string literal."
    /// </summary>
    public const string InvalidTokenInPlaceOfStringLiteralToken = "Invalid token '{0}'. Expected a string literal.";

    /// <summary>
    /// Gets the error message when no token was found in place of a string literal.
    /// "Unexpected end of input. Expected a string literal."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfStringLiteralToken = "Unexpected end of input. Expected a string literal.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a closing bracket.
    /// "Invalid token '{0}'. Expected ']'."
    /// </summary>
    public const string InvalidTokenInPlaceOfClosingBracketToken = "Invalid token '{0}'. Expected ']'.";

    /// <summary>
    /// Gets the error message when no token was found in place of a closing bracket.
    /// "Unexpected end of input. Expected ']'."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfClosingBracketToken = "Unexpected end of input. Expected ']'.";

    /// <summary>
    /// Gets the error message when a bad token was found in place of a value token.
    /// "Invalid token '{0}'. Expected a property, literal value or subexpression."
    /// </summary>
    public const string InvalidTokenInPlaceOfValue = "Invalid token '{0}'. Expected a property, literal value or subexpression.";

    /// <summary>
    /// Gets the error message when no token was found in place of a value token.
    /// "Unexpected end of input. Expected a property, literal value or subexpression."
    /// </summary>
    public const string UnexpectedEndOfInputInPlaceOfValue = "Unexpected end of input. Expected a property, literal value or subexpression.";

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
    /// Gets the error message when a double literal token contains no valid double value.
    /// "'{0}' is not a valid double value"
    /// </summary>
    public const string DoubleParseError = "'{0}' is not a valid double value";

    /// <summary>
    /// Gets the error message when a double literal token contains no valid integer value.
    /// "'{0}' is not a valid integer value"
    /// </summary>
    public const string IntegerParseError = "'{0}' is not a valid integer value";

    /// <summary>
    /// Gets the error message when a string literal token contains no valid escape sequences.
    /// "Invalid escape sequence"
    /// </summary>
    public const string InvalidEscapeSequence = "Invalid escape sequence";

    /// <summary>
    /// Gets the error message when a string literal token contains no valid escape sequences.
    /// "Newline in string literal"
    /// </summary>
    public const string EndOfLineInStringLiteral = "Newline in string literal";

    /// <summary>
    /// Gets the error message when a string literal token contains no valid escape sequences.
    /// "Unexpected end of input in string literal"
    /// </summary>
    public const string EndOfInputInStringLiteral = "Unexpected end of input in string literal";

    /// <summary>
    /// Gets the error message for erroneous constructions.
    /// "Unexpected character '{0}'"
    /// </summary>
    public const string UnexpectedCharacter = "Unexpected character '{0}'";

    /// <summary>
    /// Gets the error message when the lexer encounters a reserved operator.
    /// "The operator '{0}' is reserved"
    /// </summary>
    public const string ReservedOperator = "The operator '{0}' is reserved";

    #endregion
  }
}
