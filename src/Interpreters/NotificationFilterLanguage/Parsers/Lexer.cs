using System;
using System.Collections.Generic;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Text;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Parsers
{
    /// <summary>
    /// Splits the filter text into tokens, one per Lex call, each with the whitespace and line ends
    /// before it as leading trivia and those after it, up to the first line end, as trailing trivia.
    /// The lexer throws nothing: a problem rides on the token as a diagnostic, which the parser
    /// reports.
    /// </summary>
    public sealed class Lexer
    {
        /// <summary>
        /// The keywords, all lower case; any other word is an identifier.
        /// </summary>
        private static readonly Dictionary<string, SyntaxKind> Keywords = new Dictionary<string, SyntaxKind>
        {
            {"eq", SyntaxKind.EqualKeyword},
            {"neq", SyntaxKind.NotEqualKeyword},
            {"gt", SyntaxKind.GreaterKeyword},
            {"ge", SyntaxKind.GreaterEqualKeyword},
            {"lt", SyntaxKind.LessKeyword},
            {"le", SyntaxKind.LessEqualKeyword},
            {"like", SyntaxKind.LikeKeyword},
            {"in", SyntaxKind.InKeyword},
            {"or", SyntaxKind.OrKeyword},
            {"and", SyntaxKind.AndKeyword},
            {"not", SyntaxKind.NotKeyword},
            {"any", SyntaxKind.AnyKeyword},
            {"null", SyntaxKind.NullKeyword},
            {"true", SyntaxKind.TrueKeyword},
            {"false", SyntaxKind.FalseKeyword}
        };

        private readonly TextWindow _Window;

        public Lexer(string text)
        {
            _Window = new TextWindow(text);
        }

        public Token Lex()
        {
            var leadingTrivia = LexTrivia(false);

            _Window.Start();
            DiagnosticInfo diagnostic = null;
            var kind = ScanToken(ref diagnostic);
            var text = _Window.GetText();
            // A string literal stands for its text without the quotes.
            var valueText = kind == SyntaxKind.StringLiteralToken ? text.Trim('\'') : text;
            var trailingTrivia = LexTrivia(true);
            var diagnostics = diagnostic == null ? Array.Empty<DiagnosticInfo>() : new[] { diagnostic };

            return Token.Create(kind, text, valueText, leadingTrivia, trailingTrivia, diagnostics);
        }

        private SyntaxKind ScanToken(ref DiagnosticInfo diagnostic)
        {
            if (_Window.IsAtEnd())
            {
                return SyntaxKind.EndOfFileToken;
            }

            var character = _Window.PeekChar();

            if (char.IsLetter(character) || character == '_')
            {
                while (char.IsLetterOrDigit(_Window.PeekChar()) || _Window.PeekChar() == '_')
                {
                    _Window.AdvanceChar();
                }

                return Keywords.TryGetValue(_Window.GetText(), out var keyword) ? keyword : SyntaxKind.IdentifierToken;
            }

            _Window.AdvanceChar();

            switch (character)
            {
                case ',':
                    return SyntaxKind.CommaToken;
                case '(':
                    return SyntaxKind.OpenParenToken;
                case ')':
                    return SyntaxKind.CloseParenToken;
                case '\'':
                    // A string literal runs to the next single quote, line ends included.
                    while (true)
                    {
                        if (_Window.IsAtEnd())
                        {
                            diagnostic = DiagnosticInfo.CreateError(Errors.EndOfInputInStringLiteral, _Window.Width);
                            break;
                        }

                        if (_Window.NextChar() == '\'')
                            break;
                    }

                    return SyntaxKind.StringLiteralToken;
                default:
                    diagnostic = DiagnosticInfo.CreateError(string.Format(Errors.UnexpectedCharacter, character));
                    return SyntaxKind.BadToken;
            }
        }

        /// <summary>
        /// Whitespace runs and line ends; trailing trivia stops after the first line end.
        /// </summary>
        private Common.Syntax.SyntaxNode LexTrivia(bool isTrailing)
        {
            return TriviaScanner.Scan(_Window, isTrailing, (text, isEndOfLine) => Token.CreateTrivia(isEndOfLine ? SyntaxKind.EndOfLineTrivia : SyntaxKind.WhitespaceTrivia, text));
        }
    }
}
