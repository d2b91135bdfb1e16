namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
  /// <summary>
  /// The syntax kind of a node.
  /// </summary>
  public enum SyntaxKind : ushort
  {
    #region Special nodes

    /// <summary>
    /// Should not be used (this is the default value).
    /// </summary>
    None = 0,

    /// <summary>
    /// A special node, containing a number of nodes.
    /// </summary>
    List,

    #endregion

    #region Punctuation

    /// <summary>
    /// Represents a exclamation mark token "!".
    /// </summary>
    ExclamationToken = 1001,

    /// <summary>
    /// Represents a open parenthesis token "(".
    /// </summary>
    OpenParenToken,

    /// <summary>
    /// Represents a close parenthesis token ")".
    /// </summary>
    CloseParenToken,

    /// <summary>
    /// Represents a open bracket token "[".
    /// </summary>
    OpenBracketToken,

    /// <summary>
    /// Represents a close bracket token "]".
    /// </summary>
    CloseBracketToken,

    /// <summary>
    /// Represents a less than token "&lt;".
    /// </summary>
    LessThanToken,

    /// <summary>
    /// Represents a greater than token "&gt;".
    /// </summary>
    GreaterThanToken,

    /// <summary>
    /// Represents a minus token "-".
    /// </summary>
    MinusToken,

    /// <summary>
    /// Represents a plus token "+".
    /// </summary>
    PlusToken,

    /// <summary>
    /// Represents a star token "*".
    /// </summary>
    StarToken,

    /// <summary>
    /// Represents a slash token "/".
    /// </summary>
    SlashToken,

    /// <summary>
    /// Represents a percent token "%".
    /// </summary>
    PercentToken,

    /// <summary>
    /// Represents a dot token ".".
    /// </summary>
    DotToken,

    #endregion

    #region Operators

    /// <summary>
    /// Represents a truthiness-check or operator token "||".
    /// </summary>
    BarBarToken = 1501,

    /// <summary>
    /// Represents a truthiness-check and operator token "&amp;&amp;".
    /// </summary>
    AmpersandAmpersandToken,

    /// <summary>
    /// Represents a not equal token "!=".
    /// </summary>
    ExclamationEqualsToken,

    /// <summary>
    /// Represents a equal token "=".
    /// </summary>
    EqualsEqualsToken,

    /// <summary>
    /// Represents a less than or equal token "&lt;=".
    /// </summary>
    LessThanEqualsToken = 1506,

    /// <summary>
    /// Represents a greater than or equal token "&gt;=".
    /// </summary>
    GreaterThanEqualsToken,

    #endregion

    #region Keywords

    /// <summary>
    /// Represents a null keyword.
    /// </summary>
    NullKeyword = 2001,

    /// <summary>
    /// Represents a true keyword.
    /// </summary>
    TrueKeyword,

    /// <summary>
    /// Represents a false keyword.
    /// </summary>
    FalseKeyword,

    #endregion

    #region Other tokens

    /// <summary>
    /// Represents the end of file token.
    /// </summary>
    EndOfFileToken = 3001,

    /// <summary>
    /// Represents a bad token. These occur for unknown tokens.
    /// </summary>
    BadToken = 4001,

    /// <summary>
    /// Represents an identifier.
    /// </summary>
    IdentifierToken,

    /// <summary>
    /// Represents an integer.
    /// </summary>
    IntegerLiteralToken,

    /// <summary>
    /// Represents a double.
    /// </summary>
    DoubleLiteralToken,

    /// <summary>
    /// Represents a string literal.
    /// </summary>
    StringLiteralToken,

    #endregion

    #region Trivias

    /// <summary>
    /// Represents a line break.
    /// </summary>
    EndOfLineTrivia = 5001,

    /// <summary>
    /// Represents an amount of whitespace.
    /// </summary>
    WhitespaceTrivia,

    #endregion

    #region Expressions

    /// <summary>
    /// Represents a parenthesized expression.
    /// </summary>
    ParenthesizedExpression = 6001,

    /// <summary>
    /// Represents the collection index.
    /// </summary>
    IndexExpression,

    /// <summary>
    /// Represents a member access.
    /// </summary>
    MemberExpression,

    /// <summary>
    /// Represents a literal.
    /// </summary>
    LiteralExpression,

    /// <summary>
    /// Represents a identifier.
    /// </summary>
    IdentifierExpression,

    /// <summary>
    /// Represents a truthiness-check or between strings.
    /// </summary>
    LogicalOrExpression = 6101,

    /// <summary>
    /// Represents a truthiness-check and between strings.
    /// </summary>
    LogicalAndExpression,

    /// <summary>
    /// Represents a binary equals expression.
    /// </summary>
    EqualsExpression,

    /// <summary>
    /// Represents a binary not equal expression.
    /// </summary>
    NotEqualsExpression,

    /// <summary>
    /// Represents a binary less then expression.
    /// </summary>
    LessThanExpression,

    /// <summary>
    /// Represents a binary less then or equal expression.
    /// </summary>
    LessThanOrEqualExpression,

    /// <summary>
    /// Represents a binary greater then expression.
    /// </summary>
    GreaterThanExpression,

    /// <summary>
    /// Represents a binary greater then or equal expression.
    /// </summary>
    GreaterThanOrEqualExpression,

    /// <summary>
    /// Represents a addition.
    /// </summary>
    PlusExpression,

    /// <summary>
    /// Represents a subtraction.
    /// </summary>
    MinusExpression,

    /// <summary>
    /// Represents a multiplication.
    /// </summary>
    TimesExpression,

    /// <summary>
    /// Represents a division.
    /// </summary>
    DivideExpression,

    /// <summary>
    /// Represents a modulo calculation.
    /// </summary>
    ModuloExpression,

    /// <summary>
    /// Represents a unary minus operation.
    /// </summary>
    UnaryMinusExpression = 6201,

    /// <summary>
    /// Represents a unary not operation.
    /// </summary>
    LogicalNotExpression,

    /// <summary>
    /// Represents a full property filter logic expression.
    /// </summary>
    FullExpression = 7001

    #endregion
  }
}
