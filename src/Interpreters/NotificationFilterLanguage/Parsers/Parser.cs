/*
 * Turns the tokens from a Lexer into a syntax tree for one filter expression by recursive descent,
 * with one method per precedence level. Or binds loosest, then and, then not, then leaves: groups,
 * comparisons and true/false literals. Tokens are pulled lazily: GetCurrentToken lexes and caches
 * one lookahead token, and EatCurrentToken feeds it to the shared LocationTracker and clears the
 * cache. Every consumed token must therefore pass through EatCurrentToken for error locations to
 * stay right. Any syntax or lexer error is thrown at once as a ParserException with a location,
 * and there is no recovery.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Exceptions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Parsers
{
    public sealed class Parser
    {
        private readonly Lexer _Lexer;
        /// <summary>
        /// Advanced by each eaten token; every error location is computed from it.
        /// </summary>
        private readonly LocationTracker _LocationTracker = new LocationTracker();

        public Parser(Lexer lexer)
        {
            _Lexer = lexer ?? throw new ArgumentNullException(nameof(lexer));
        }

        /// <summary>
        /// Single-token lookahead. Null means the next token has not been lexed yet.
        /// </summary>
        private Token _CurrentToken;

        /// <summary>
        /// Input made only of end-of-file yields a FullExpression with a null expression. Otherwise
        /// the whole input must form one expression followed directly by end of file.
        /// </summary>
        public FullExpression ParseFullExpression()
        {
            var current = GetCurrentToken();

            if (current.Kind == SyntaxKind.EndOfFileToken)
                return FullExpression.Create(null, current);

            var expression = ParseExpression();

            current = GetCurrentToken();

            // Leftover tokens mean the expression ended early. For example, with true then false,
            // the leaf true is parsed and false is left over, so this throws.
            if (current.Kind != SyntaxKind.EndOfFileToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(current, 0);
                throw new ParserException("The expression should end here but it does not.", location);
            }

            return FullExpression.Create(expression, current);
        }

        private LogicExpression ParseExpression()
        {
            return ParseOrExpression();
        }

        /// <summary>
        /// Builds a left-leaning chain: operands a, b and c joined by OrKeyword tokens become ((a
        /// or b) or c). Each operand is parsed at the tighter and-level.
        /// </summary>
        private LogicExpression ParseOrExpression()
        {
            var left = ParseAndExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();

                if (operatorToken.Kind != SyntaxKind.OrKeyword)
                    break;

                EatCurrentToken();

                var right = ParseAndExpression();
                left = BinaryLogicExpression.Create(left, operatorToken, right);
            }

            return left;
        }

        /// <summary>
        /// Same left-leaning loop one level tighter, with operands at the not-level. So a or b and
        /// c groups as a or (b and c).
        /// </summary>
        private LogicExpression ParseAndExpression()
        {
            var left = ParseNotExpression();

            while (true)
            {
                var operatorToken = GetCurrentToken();

                if (operatorToken.Kind != SyntaxKind.AndKeyword)
                    break;

                EatCurrentToken();

                var right = ParseNotExpression();

                left = BinaryLogicExpression.Create(left, operatorToken, right);
            }

            return left;
        }

        /// <summary>
        /// Not is a recursive prefix, so stacked nots nest: not not x becomes Not(Not(x)). Its
        /// operand never absorbs a following and or or, which the callers pick up.
        /// </summary>
        private LogicExpression ParseNotExpression()
        {
            var current = GetCurrentToken();

            if (current.Kind == SyntaxKind.NotKeyword)
            {
                EatCurrentToken();

                var operand = ParseNotExpression();
                return PrefixUnaryExpression.Create(current, operand);
            }

            return ParseLeafExpression();
        }

        /// <summary>
        /// Chooses by the current token: an open paren starts a group, an identifier starts a
        /// comparison, and true/false keywords become a literal. Anything else is an error, worded
        /// differently when input has ended.
        /// </summary>
        private LogicExpression ParseLeafExpression()
        {
            var current = GetCurrentToken();

            if (current.Kind == SyntaxKind.OpenParenToken)
                return ParseGroupExpression();

            if (current.Kind == SyntaxKind.IdentifierToken)
                return ParseComparisonExpression();

            if (current.Kind == SyntaxKind.TrueKeyword || current.Kind == SyntaxKind.FalseKeyword)
            {
                EatCurrentToken();

                return LiteralLogicExpression.Create(current);
            }

            var location = _LocationTracker.GetLocationAfterTrivia(current, 0);

            if (current.Kind == SyntaxKind.EndOfFileToken)
            {
                throw new ParserException(
                    Errors.UnexpectedEndOfInputInPlaceOfLeafTokens, location);
            }

            throw new ParserException(
                string.Format(Errors.InvalidTokenInPlaceOfLeafTokens, current.Text), location);
        }

        /// <summary>
        /// The inner expression restarts at the loosest, or-level, which is how parentheses
        /// override precedence. The open paren is checked again here even though
        /// ParseLeafExpression already saw it.
        /// </summary>
        private LogicExpression ParseGroupExpression()
        {
            var openParen = GetCurrentToken();

            if (openParen.Kind != SyntaxKind.OpenParenToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(openParen, 0);

                if (openParen.Kind == SyntaxKind.EndOfFileToken)
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfOpenParenToken, location);

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfOpenParenToken, openParen.Text), location);
            }

            EatCurrentToken();

            var expression = ParseExpression();

            var closeParen = GetCurrentToken();

            if (closeParen.Kind != SyntaxKind.CloseParenToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(closeParen, 0);

                if (closeParen.Kind == SyntaxKind.EndOfFileToken)
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfCloseParenToken, location);

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfCloseParenToken, closeParen.Text), location);
            }

            EatCurrentToken();

            return ParenthesizedExpression.Create(openParen, expression, closeParen);
        }

        /// <summary>
        /// Reads an identifier, an optional AnyKeyword modifier, a comparison operator, then either
        /// a parenthesized list or a single value. The choice rests only on whether the token after
        /// the operator is an open paren.
        /// </summary>
        private LogicExpression ParseComparisonExpression()
        {
            var identifierToken = GetCurrentToken();

            if (identifierToken.Kind != SyntaxKind.IdentifierToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(identifierToken, 0);

                if (identifierToken.Kind == SyntaxKind.EndOfFileToken)
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfIdentifierToken, location);

                throw new ParserException(string.Format(Errors.InvalidTokenInPlaceOfIdentifierToken, identifierToken.Text), location);
            }

            EatCurrentToken();

            Token modifierToken = GetCurrentToken();

            // When the modifier is absent, modifierToken becomes null, so
            // ComparisonExpression.Create receives null for a plain comparison.
            if (modifierToken.Kind == SyntaxKind.AnyKeyword)
                EatCurrentToken();
            else
                modifierToken = null;

            var operatorToken = GetCurrentToken();

            if (!SyntaxFacts.IsComparisonOperator(operatorToken.Kind))
            {
                var location = _LocationTracker.GetLocationAfterTrivia(operatorToken, 0);

                if (operatorToken.Kind == SyntaxKind.EndOfFileToken)
                    throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfComparison, location);

                throw new ParserException(
                    string.Format(Errors.InvalidTokenInPlaceOfComparison, operatorToken.Text), location);
            }

            EatCurrentToken();

            if (GetCurrentToken().Kind == SyntaxKind.OpenParenToken)
            {
                var valueLiteralListExpression = ParseListValueExpression();

                return ComparisonExpression.Create(identifierToken, modifierToken, operatorToken, valueLiteralListExpression);
            }
            else
            {
                var valueLiteralExpression = ParseValueLiteralExpression();

                return ComparisonExpression.Create(identifierToken, modifierToken, operatorToken, valueLiteralExpression);
            }
        }

        /// <summary>
        /// Only the null keyword and string literals are accepted as a single value.
        /// </summary>
        private LiteralValueExpression ParseValueLiteralExpression()
        {
            var token = GetCurrentToken();

            if (token.Kind == SyntaxKind.NullKeyword || token.Kind == SyntaxKind.StringLiteralToken)
            {
                EatCurrentToken();

                return LiteralValueExpression.Create(token);
            }

            var location = _LocationTracker.GetLocationAfterTrivia(token, 0);

            if (token.Kind == SyntaxKind.EndOfFileToken)
                throw new ParserException(Errors.UnexpectedEndOfInputInPlaceOfValue, location);

            throw new ParserException(
                string.Format(Errors.InvalidTokenInPlaceOfValue, token.Text), location);
        }

        /// <summary>
        /// Parses an open paren, zero or more value literals separated by commas, and a close
        /// paren. An empty list is accepted, but a trailing comma is not, since every comma must be
        /// followed by a value.
        /// </summary>
        private ListValueExpression ParseListValueExpression()
        {
            var openParen = GetCurrentToken();
            if (openParen.Kind != SyntaxKind.OpenParenToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(openParen, 0);

                if (openParen.Kind == SyntaxKind.EndOfFileToken)
                    throw new ParserException(
                        Errors.UnexpectedEndOfInputInPlaceOfOpenParenToken, location);

                throw new ParserException(
                    string.Format(Errors.InvalidTokenInPlaceOfOpenParenToken, openParen.Text), location);
            }

            EatCurrentToken();

            // Values and commas are recorded in source order. For example, two strings separated
            // by a comma add value, comma, value.
            var valueLiteralListBuilder = new SeparatedValueLiteralListBuilder();

            var token = GetCurrentToken();

            if (SyntaxFacts.IsValueLiteralToken(token.Kind))
            {
                EatCurrentToken();

                valueLiteralListBuilder.AddValueLiteral(token);

                while (true)
                {
                    var comma = GetCurrentToken();

                    if (comma.Kind != SyntaxKind.CommaToken)
                        break;

                    EatCurrentToken();

                    valueLiteralListBuilder.AddSeparator(comma);

                    var valueToken = GetCurrentToken();

                    if (!SyntaxFacts.IsValueLiteralToken(valueToken.Kind))
                    {
                        var location = _LocationTracker.GetLocationAfterTrivia(valueToken, 0);

                        if (valueToken.Kind == SyntaxKind.EndOfFileToken)
                            throw new ParserException(
                                Errors.UnexpectedEndOfInputInPlaceOfValue, location);

                        throw new ParserException(
                            string.Format(Errors.InvalidTokenInPlaceOfValue, valueToken.Text), location);
                    }

                    EatCurrentToken();

                    valueLiteralListBuilder.AddValueLiteral(valueToken);
                }
            }

            var closeParen = GetCurrentToken();
            if (closeParen.Kind != SyntaxKind.CloseParenToken)
            {
                var location = _LocationTracker.GetLocationAfterTrivia(closeParen, 0);

                // token is still the first token after the open paren. If it was not a value, the
                // list is empty and a literal or close paren was expected. Otherwise at least one
                // value was read and a comma or close paren was expected.
                if (!SyntaxFacts.IsValueLiteralToken(token.Kind))
                {
                    if (closeParen.Kind == SyntaxKind.EndOfFileToken)
                        throw new ParserException(
                            Errors.UnexpectedEndOfInputInPlaceOfLiteralOrClose, location);

                    throw new ParserException(
                        string.Format(Errors.InvalidTokenInPlaceOfLiteralOrClose, closeParen.Text), location);
                }
                else
                {
                    if (closeParen.Kind == SyntaxKind.EndOfFileToken)
                        throw new ParserException(
                            Errors.UnexpectedEndOfInputInPlaceOfCommaOrClose, location);

                    throw new ParserException(
                        string.Format(Errors.InvalidTokenInPlaceOfCommaOrClose, closeParen.Text), location);
                }
            }

            EatCurrentToken();

            return ListValueExpression.Create(openParen, valueLiteralListBuilder.ToSeparatedValueLiteralList(), closeParen);
        }

        /// <summary>
        /// Lexes at most once per token: the cached token is returned until EatCurrentToken clears
        /// it. Only the first lexer diagnostic is reported, placed by its offset within the token.
        /// </summary>
        private Token GetCurrentToken()
        {
            if (_CurrentToken == null)
            {
                _CurrentToken = _Lexer.Lex();

                if (_CurrentToken.HasDiagnostics())
                {
                    var diagnostic = _CurrentToken.GetDiagnostics().ElementAt(0);

                    var location = _LocationTracker.GetLocationAfterTrivia(_CurrentToken, diagnostic.Offset);

                    throw new ParserException(diagnostic.Message, location);
                }
            }

            return _CurrentToken;
        }

        /// <summary>
        /// Must run once after each accepted token. Skipping it would return the same token again
        /// and leave the tracker behind, misplacing later error locations.
        /// </summary>
        private void EatCurrentToken()
        {
            var previous = GetCurrentToken();

            _LocationTracker.UpdateLocation(previous);

            _CurrentToken = null;
        }
    }
}
