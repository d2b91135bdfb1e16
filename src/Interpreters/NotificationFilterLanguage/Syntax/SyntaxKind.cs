using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
  /// <summary>
  /// The syntax kind of a node
  /// </summary>
  public enum SyntaxKind : ushort
  {
    #region Special nodes

    /// <summary>
    /// Should not be used (this is the default value)
    /// </summary>
    None = 0,

    /// <summary>
    /// A special node, containing a number of nodes
    /// </summary>
    List,

    #endregion

    #region Punctuation

    /// <summary>
    /// Represents a comma token
    /// </summary>
    CommaToken = 1001,

    /// <summary>
    /// Represents a open parenthesis token "("
    /// </summary>
    OpenParenToken,

    /// <summary>
    /// Represents a close parenthesis token ")"
    /// </summary>
    CloseParenToken,

    #endregion

    #region Value literals

    /// <summary>
    /// Represents a null keyword
    /// </summary>
    NullKeyword = 2001,

    /// <summary>
    /// Represents a true keyword
    /// </summary>
    TrueKeyword,

    /// <summary>
    /// Represents a false keyword
    /// </summary>
    FalseKeyword,

    #endregion

    #region Comparison operators

    /// <summary>
    /// Represents a eq qualifier
    /// </summary>
    EqualKeyword = 2101,

    /// <summary>
    /// Represents a neq qualifier
    /// </summary>
    NotEqualKeyword,

    /// <summary>
    /// Represents a gt qualifier
    /// </summary>
    GreaterKeyword,

    /// <summary>
    /// Represents a ge qualifier
    /// </summary>
    GreaterEqualKeyword,

    /// <summary>
    /// Represents a lt qualifier
    /// </summary>
    LessKeyword,

    /// <summary>
    /// Represents a le qualifier
    /// </summary>
    LessEqualKeyword,

    /// <summary>
    /// Represents a like qualifier
    /// </summary>
    LikeKeyword,

    /// <summary>
    /// Represents an in qualifier
    /// </summary>
    InKeyword,

    #endregion

    #region Logical operators

    /// <summary>Represents a token "or".</summary>
    OrKeyword = 2201,

    /// <summary>Represents a token "and".</summary>
    AndKeyword,

    /// <summary>Represents a token "not".</summary>
    NotKeyword,

    #endregion

    #region Qualifier

    /// <summary>
    /// Represents a any keyword
    /// </summary>
    AnyKeyword = 2301,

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
    /// Represents a string literal.
    /// </summary>
    StringLiteralToken = 4005,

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
    /// Represents a property.
    /// </summary>
    IdentifierExpression = 6005,

    /// <summary>
    /// Represents a literal value.
    /// </summary>
    LiteralValueExpression,

    /// <summary>
    /// Represents a list of values.
    /// </summary>
    ListValueExpression,

    /// <summary>
    /// Represents a literal logic expression.
    /// </summary>
    LiteralLogicExpression,

    /// <summary>
    /// Represents a logical or expression.
    /// </summary>
    LogicalOrExpression = 6101,

    /// <summary>
    /// Represents a logical and expression.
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
    /// Represents a binary less then equal expression.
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
    /// Represents a binary like expression.
    /// </summary>
    LikeExpression = 6114,

    /// <summary>
    /// Represents a binary in expression.
    /// </summary>
    InExpression,

    /// <summary>
    /// Represents a logical not expression.
    /// </summary>
    LogicalNotExpression = 6202,

    /// <summary>
    /// Represents a full property filter logic expression.
    /// </summary>
    FullExpression = 7001,

    #endregion

    #region Separator

    /// <summary>
    /// Represents a list of values separated by comma's.
    /// </summary>
    SeparatedList = 8001

    #endregion
  }
}
