/*
 * A recursive-descent parser that turns the lexer's token stream into a FullExpression tree, or
 * throws a ParserException carrying a source location. Each Parse method handles one precedence
 * level and calls the next tighter one for its operands: or, and, equality, relational, additive,
 * multiplicative, prefix unary, then values (groups, property paths, literals). Tokens are pulled
 * one at a time: GetCurrentToken lexes and caches a single lookahead token, and EatCurrentToken
 * passes it to the location tracker and clears the cache. Lexer and tracker state only move
 * forward, so a second ParseFullExpression call on the same instance continues where the first
 * stopped.
 */
using System;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Parsers
{
    public sealed class Parser
    {
        /// <summary>
        /// Read only from GetCurrentToken, so all lexing goes through the single-token cache.
        /// </summary>
        private readonly Lexer _Lexer;
        /// <summary>
        /// One-token lookahead; null means the next token has not been lexed yet, not that input
        /// has ended.
        /// </summary>
        private Token _CurrentToken;
        /// <summary>
        /// Updated with every consumed token in order, so the locations it computes for the pending
        /// token account for all text before it.
        /// </summary>
        private readonly LocationTracker _LocationTracker = new LocationTracker();

        #region [ Create and Destroy ]

        public Parser(Lexer lexer)
        {
            // A null lexer is rejected here, so the parse methods never see a missing token
            // source.
            _Lexer = lexer ?? throw new ArgumentNullException(nameof(lexer));
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Empty input (only the end token) yields a FullExpression with a null expression instead
        /// of an error. Otherwise exactly one expression must cover all tokens: for "a b" the parse
        /// stops after a, the pending token is b, and the error is placed at b.
        /// </summary>
        public FullExpression ParseFullExpression()
        {
            var currentToken = GetCurrentToken();
            if (currentToken.Kind == SyntaxKind.EndOfFileToken)
            {
                return FullExpression.Create(null, currentToken);
            }

            var expression = ParseExpression();

            currentToken = GetCurrentToken();
            // Any token left over means the expression grammar could not absorb it, such as a
            // stray ")" or a second operand with no operator.
            if (currentToken.Kind != SyntaxKind.EndOfFileToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(currentToken);
                throw new ParserException("The expression should end here but it does not.", location);
            }

            return FullExpression.Create(expression, currentToken);
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// Starts at the loosest-binding level, so a parenthesized group re-entering here may again
        /// contain any operator.
        /// </summary>
        private Expression ParseExpression()
        {
            return ParseOrExpression();
        }

        /// <summary>
        /// Loops instead of recursing on the right, so operators associate to the left: "a || b ||
        /// c" becomes (a || b) || c.
        /// </summary>
        private Expression ParseOrExpression()
        {
            var expression = ParseAndExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.BarBarToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParseAndExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// Called for each || operand, which makes &amp;&amp; bind tighter: "a || b &amp;&amp; c"
        /// becomes a || (b &amp;&amp; c).
        /// </summary>
        private Expression ParseAndExpression()
        {
            var expression = ParseEqualExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.AmpersandAmpersandToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParseEqualExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// == and != share one level and bind looser than the relational operators: "a &lt; b == c"
        /// becomes (a &lt; b) == c.
        /// </summary>
        private Expression ParseEqualExpression()
        {
            var expression = ParseUnequalExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.EqualsEqualsToken && operatorToken.Kind != SyntaxKind.ExclamationEqualsToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParseUnequalExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// Chains are not rejected: "a &lt; b &lt; c" parses as (a &lt; b) &lt; c, and any type
        /// mismatch is left to later phases.
        /// </summary>
        private Expression ParseUnequalExpression()
        {
            var expression = ParsePlusExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.LessThanToken && operatorToken.Kind != SyntaxKind.LessThanEqualsToken && operatorToken.Kind != SyntaxKind.GreaterThanToken && operatorToken.Kind != SyntaxKind.GreaterThanEqualsToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParsePlusExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// + and - share one level and associate left: "1 - 2 - 3" becomes (1 - 2) - 3, not 1 - (2
        /// - 3).
        /// </summary>
        private Expression ParsePlusExpression()
        {
            var expression = ParseMultExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.PlusToken && operatorToken.Kind != SyntaxKind.MinusToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParseMultExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// *, / and % bind tighter than + and -, so "1 + 2 * 3" becomes 1 + (2 * 3); their operands
        /// are prefix-unary expressions.
        /// </summary>
        private Expression ParseMultExpression()
        {
            var expression = ParseNotExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();
                if (operatorToken.Kind != SyntaxKind.StarToken && operatorToken.Kind != SyntaxKind.SlashToken && operatorToken.Kind != SyntaxKind.PercentToken)
                {
                    break;
                }

                EatCurrentToken();
                var rightExpression = ParseNotExpression();
                expression = BinaryExpression.Create(expression, operatorToken, rightExpression);
            }

            return expression;
        }

        /// <summary>
        /// Recurses on itself so prefixes stack ("!!a" is !(!a)), and it binds tighter than every
        /// binary operator: "-2 * 3" is (-2) * 3. Because the operand is a full value, "-a.b"
        /// negates the whole path a.b.
        /// </summary>
        private Expression ParseNotExpression()
        {
            var operatorToken = GetCurrentToken();
            if (operatorToken.Kind == SyntaxKind.MinusToken || operatorToken.Kind == SyntaxKind.ExclamationToken)
            {
                EatCurrentToken();
                var expression = ParseNotExpression();
                return PrefixUnaryExpression.Create(operatorToken, expression);
            }

            return ParseValueExpression();
        }

        /// <summary>
        /// Chooses the form by the first token only; every other token, including the end token,
        /// falls through to the literal parser, which produces the error.
        /// </summary>
        private Expression ParseValueExpression()
        {
            var token = GetCurrentToken();
            if (token.Kind == SyntaxKind.OpenParenToken)
            {
                return ParseGroupExpression();
            }

            if (token.Kind == SyntaxKind.IdentifierToken)
            {
                return ParsePropertyExpression();
            }

            return ParseLiteralExpression();
        }

        /// <summary>
        /// Only reached with an open parenthesis from ParseValueExpression, but the check keeps the
        /// method correct on its own. The inner expression restarts at the lowest precedence, so
        /// "(a || b) &amp;&amp; c" keeps the || inside.
        /// </summary>
        private Expression ParseGroupExpression()
        {
            var openParenToken = GetCurrentToken();
            if (openParenToken.Kind != SyntaxKind.OpenParenToken)
            {
                var openParenLocation = _LocationTracker.GetLocationAfterTrivia(openParenToken);
                if (openParenToken.Kind == SyntaxKind.EndOfFileToken)
                {
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfOpenParenToken, openParenLocation);
                }

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfOpenParenToken, openParenToken.Text), openParenLocation);
            }

            EatCurrentToken();
            var expression = ParseExpression();

            var closeParenToken = GetCurrentToken();
            // Unbalanced input such as "(a" reaches the end token here and gets the end-of-input
            // message instead of the invalid-token one.
            if (closeParenToken.Kind != SyntaxKind.CloseParenToken)
            {
                var closeParenLocation = _LocationTracker.GetLocationAfterTrivia(closeParenToken);
                if (closeParenToken.Kind == SyntaxKind.EndOfFileToken)
                {
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfCloseParenToken, closeParenLocation);
                }

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfCloseParenToken, closeParenToken.Text), closeParenLocation);
            }

            EatCurrentToken();
            return ParenthesizedExpression.Create(openParenToken, expression, closeParenToken);
        }

        /// <summary>
        /// Accepts exactly the six literal token kinds as a single token and consumes it; no value
        /// is converted here.
        /// </summary>
        private Expression ParseLiteralExpression()
        {
            var token = GetCurrentToken();
            switch (token.Kind)
            {
                case SyntaxKind.IntegerLiteralToken:
                case SyntaxKind.DoubleLiteralToken:
                case SyntaxKind.StringLiteralToken:
                case SyntaxKind.FalseKeyword:
                case SyntaxKind.TrueKeyword:
                case SyntaxKind.NullKeyword:
                    EatCurrentToken();
                    return LiteralExpression.Create(token);

                default:
                    // Both error paths point just after the leading trivia of the offending token,
                    // and the end token gets its own message because it has no useful text to
                    // quote.
                    var location = _LocationTracker.GetLocationAfterTrivia(token);
                    if (token.Kind == SyntaxKind.EndOfFileToken)
                    {
                        throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfValue, location);
                    }

                    throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfValue, token.Text), location);
            }
        }

        /// <summary>
        /// Parses an identifier followed by any number of ".name" and ["string"] suffixes, each
        /// wrapping the expression built so far: a.b["c"] becomes Index(Member(a, b), "c"). A dot
        /// must be followed by an identifier and a bracket only by a string literal, so a["x"] is
        /// valid but a[1] is an error.
        /// </summary>
        private Expression ParsePropertyExpression()
        {
            var identifierToken = GetCurrentToken();
            if (identifierToken.Kind != SyntaxKind.IdentifierToken)
            {
                var identifierLocation = _LocationTracker.GetLocationAfterTrivia(identifierToken);
                if (identifierToken.Kind == SyntaxKind.EndOfFileToken)
                {
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfIdentifierToken, identifierLocation);
                }

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfIdentifierToken, identifierToken.Text), identifierLocation);
            }

            EatCurrentToken();
            Expression expression = IdentifierExpression.Create(identifierToken);
            while (true)
            {
                var dotToken = GetCurrentToken();
                if (dotToken.Kind == SyntaxKind.DotToken)
                {
                    EatCurrentToken();
                    var propertyIdentifierToken = GetCurrentToken();
                    if (propertyIdentifierToken.Kind != SyntaxKind.IdentifierToken)
                    {
                        var propertyIdentifierLocation = _LocationTracker.GetLocationAfterTrivia(propertyIdentifierToken);
                        if (propertyIdentifierToken.Kind == SyntaxKind.EndOfFileToken)
                        {
                            throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfIdentifierToken, propertyIdentifierLocation);
                        }

                        throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfIdentifierToken, propertyIdentifierToken.Text), propertyIdentifierLocation);
                    }

                    EatCurrentToken();
                    expression = MemberExpression.Create(expression, dotToken, propertyIdentifierToken);
                    // Returns to the loop so suffixes can follow each other in any order and
                    // number.
                    continue;
                }

                if (dotToken.Kind == SyntaxKind.OpenBracketToken)
                {
                    EatCurrentToken();
                    var stringToken = GetCurrentToken();
                    if (stringToken.Kind != SyntaxKind.StringLiteralToken)
                    {
                        var stringLocation = _LocationTracker.GetLocationAfterTrivia(stringToken);
                        if (stringToken.Kind == SyntaxKind.EndOfFileToken)
                        {
                            throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfStringLiteralToken, stringLocation);
                        }

                        throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfStringLiteralToken, stringToken.Text), stringLocation);
                    }

                    EatCurrentToken();
                    var closeBracketToken = GetCurrentToken();
                    if (closeBracketToken.Kind != SyntaxKind.CloseBracketToken)
                    {
                        var closeBracketLocation = _LocationTracker.GetLocationAfterTrivia(closeBracketToken);
                        if (closeBracketToken.Kind == SyntaxKind.EndOfFileToken)
                        {
                            throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfClosingBracketToken, closeBracketLocation);
                        }

                        throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfClosingBracketToken, closeBracketToken.Text), closeBracketLocation);
                    }

                    EatCurrentToken();
                    // The token named dotToken is the open bracket here, stored as the index
                    // expression's opening token.
                    expression = IndexExpression.Create(expression, dotToken, stringToken, closeBracketToken);
                    continue;
                }

                // The first token that is neither a dot nor an open bracket ends the path and
                // stays pending for the caller's operator loop.
                break;
            }

            return expression;
        }

        /// <summary>
        /// Lexes only when the cache is empty, so repeated peeks at the same position cost nothing
        /// and return the same token.
        /// </summary>
        private Token GetCurrentToken()
        {
            if (_CurrentToken == null)
            {
                _CurrentToken = _Lexer.Lex();
                if (_CurrentToken.HasDiagnostics())
                {
                    // Only the first diagnostic is reported; its offset is added to the token's
                    // position so the error points inside the token rather than at its start.
                    var diagnosticInfo = _CurrentToken.GetDiagnostics().ElementAt(0);
                    var location = _LocationTracker.GetLocationAfterTrivia(_CurrentToken, diagnosticInfo.Offset);
                    throw new ParserException(diagnosticInfo.Message, location);
                }
            }

            return _CurrentToken;
        }

        /// <summary>
        /// The tracker must see the token before the cache is cleared, otherwise the next token's
        /// location would ignore this token's text. Calling it with nothing pending lexes a token
        /// first and then discards it.
        /// </summary>
        private void EatCurrentToken()
        {
            var currentToken = GetCurrentToken();
            _LocationTracker.UpdateLocation(currentToken);
            _CurrentToken = null;
        }
        #endregion
    }
}
