/*
 * Turns source text into tokens for the property logic language, one per Lex call, each carrying
 * its raw text, a value text, a literal value and at most one diagnostic. Lex reads leading
 * trivia, marks the token start in the shared text window, and lets ScanToken dispatch on the
 * first character to a scanner for names, numbers, strings or operators. It then reads trailing
 * trivia. The scanners report through three per-token fields instead of return values, so Lex must
 * reset these fields before each scan and read them only after it.
 */
using System;
using System.Globalization;
using System.Text;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Text;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Parsers
{
    /// <summary>
    /// Splits the text into tokens, one per Lex call, each with the whitespace and line ends before
    /// it as leading trivia and those after it, up to the first line end, as trailing trivia. The
    /// lexer throws nothing: a problem rides on the token as a diagnostic, which the parser reports.
    /// </summary>
    public sealed class Lexer
    {
        /// <summary>
        /// The one read position over the text, used by Lex, every scanner and the trivia scanner;
        /// each of them moves it past what it consumes.
        /// </summary>
        private readonly TextWindow _Window;

        /// <summary>
        /// The first problem found in the current token, the value of a literal and the unescaped
        /// text of a string; all three are reset for each token.
        /// </summary>
        private DiagnosticInfo _Diagnostic;
        private object _Value;
        private string _ValueText;

        public Lexer(string text)
        {
            _Window = new TextWindow(text);
        }

        public Token Lex()
        {
            // Leading trivia is read before Start, so the token's text begins at its first
            // character and leaves out the whitespace before it.
            var leadingTrivia = LexTrivia(false);

            _Window.Start();
            // Without this reset a null keyword would inherit the value of a preceding true or
            // string token.
            _Diagnostic = null;
            _Value = null;
            _ValueText = null;

            var kind = ScanToken();
            // Taken before the trailing trivia is read, so the text ends at the token's last
            // character.
            var text = _Window.GetText();
            var trailingTrivia = LexTrivia(true);
            // A token gets zero or one diagnostic, since AddError keeps only the first.
            var diagnostics = _Diagnostic == null ? Array.Empty<DiagnosticInfo>() : new[] { _Diagnostic };

            // Only string scanning sets _ValueText, so every other token uses its raw text as
            // value text; for example, the number 42 has value text "42" and value 42.
            return Token.Create(kind, text, _ValueText ?? text, _Value, leadingTrivia, trailingTrivia, diagnostics);
        }

        private SyntaxKind ScanToken()
        {
            if (_Window.IsAtEnd())
            {
                // The end of input gives its own token kind rather than an error.
                return SyntaxKind.EndOfFileToken;
            }

            var character = _Window.PeekChar();

            // Letters and underscore start a name, while digits start a number, so x1 is lexed
            // whole by the identifier scanner but 1x splits into a number and a name.
            if (char.IsLetter(character) || character == '_')
            {
                return ScanIdentifierOrKeyword();
            }

            if (CharacterFacts.IsDecDigit(character))
            {
                return ScanNumber();
            }

            // Every remaining case begins with this one character, so it is consumed before the
            // switch; ScanString therefore starts after the opening quote.
            _Window.AdvanceChar();

            switch (character)
            {
                case '"': return ScanString();
                case '(': return SyntaxKind.OpenParenToken;
                case ')': return SyntaxKind.CloseParenToken;
                case '[': return SyntaxKind.OpenBracketToken;
                case ']': return SyntaxKind.CloseBracketToken;
                case '-': return SyntaxKind.MinusToken;
                case '+': return SyntaxKind.PlusToken;
                case '*': return SyntaxKind.StarToken;
                case '/': return SyntaxKind.SlashToken;
                case '%': return SyntaxKind.PercentToken;
                case '.': return SyntaxKind.DotToken;
                // ScanSecond consumes the second character only when it matches, so "<=" is one
                // token, while "<5" gives LessThanToken and leaves 5 for the next call.
                case '!': return ScanSecond('=') ? SyntaxKind.ExclamationEqualsToken : SyntaxKind.ExclamationToken;
                case '<': return ScanSecond('=') ? SyntaxKind.LessThanEqualsToken : SyntaxKind.LessThanToken;
                case '>': return ScanSecond('=') ? SyntaxKind.GreaterThanEqualsToken : SyntaxKind.GreaterThanToken;
                // A lone '=', '&' or '|' is reserved and becomes a BadToken with that character in
                // the message; "==", "&&" and "||" are operators.
                case '=': return ScanSecond('=') ? SyntaxKind.EqualsEqualsToken : Bad(Errors.ReservedOperator, character);
                case '&': return ScanSecond('&') ? SyntaxKind.AmpersandAmpersandToken : Bad(Errors.ReservedOperator, character);
                case '|': return ScanSecond('|') ? SyntaxKind.BarBarToken : Bad(Errors.ReservedOperator, character);
                // Any other character, such as '#', becomes a one-character BadToken, and the next
                // call goes on with the character after it.
                default: return Bad(Errors.UnexpectedCharacter, character);
            }
        }

        private bool ScanSecond(char expected)
        {
            if (_Window.PeekChar() != expected)
            {
                return false;
            }

            _Window.AdvanceChar();
            return true;
        }

        private SyntaxKind Bad(string error, char character)
        {
            // Offset 0 points at the token's start, unlike the Width offsets used inside numbers
            // and strings.
            AddError(string.Format(error, character), 0);
            return SyntaxKind.BadToken;
        }

        private void AddError(string message, int offset)
        {
            // Only the first error is kept, and later ones for the same token are dropped; for
            // example, an invalid escape followed by an unterminated string reports only the
            // escape.
            _Diagnostic = _Diagnostic ?? DiagnosticInfo.CreateError(message, offset);
        }

        private SyntaxKind ScanIdentifierOrKeyword()
        {
            while (char.IsLetterOrDigit(_Window.PeekChar()) || _Window.PeekChar() == '_')
            {
                _Window.AdvanceChar();
            }

            // Keywords match case-sensitively, so "True" is an identifier; null gets no value,
            // which leaves _Value null.
            switch (_Window.GetText())
            {
                case "true":
                    _Value = true;
                    return SyntaxKind.TrueKeyword;
                case "false":
                    _Value = false;
                    return SyntaxKind.FalseKeyword;
                case "null":
                    return SyntaxKind.NullKeyword;
                default:
                    return SyntaxKind.IdentifierToken;
            }
        }

        /// <summary>
        /// Digits give an int; digits, a point and digits give a double, read in the invariant culture.
        /// </summary>
        private SyntaxKind ScanNumber()
        {
            ScanDigits();

            if (_Window.PeekChar() != '.')
            {
                // NumberStyles.None accepts digits only; text too large for an int, such as
                // 3000000000, still gives IntegerLiteralToken, but with no value and an
                // IntegerParseError.
                if (int.TryParse(_Window.GetText(), NumberStyles.None, CultureInfo.InvariantCulture, out var integer))
                    _Value = integer;
                else
                    AddError(string.Format(Errors.IntegerParseError, _Window.GetText()), 0);

                return SyntaxKind.IntegerLiteralToken;
            }

            _Window.AdvanceChar();

            // A point not followed by a digit, as in "1." or "1.x", still gives a
            // DoubleLiteralToken with no value; the error offset is the width so far, which is
            // just past the point.
            if (!CharacterFacts.IsDecDigit(_Window.PeekChar()))
            {
                if (_Window.IsAtEnd())
                    AddError(string.Format(Errors.UnexpectedEndOfInputExpectedDigit, _Window.GetText()), _Window.Width);
                else
                    AddError(string.Format(Errors.InvalidNumberFormatExpectedDigit, _Window.PeekChar(), _Window.GetText()), _Window.Width);

                return SyntaxKind.DoubleLiteralToken;
            }

            ScanDigits();

            // Infinity is rejected as well, so a digit string beyond the double range gets a
            // DoubleParseError and no value rather than an infinite value.
            if (double.TryParse(_Window.GetText(), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var number) && !double.IsInfinity(number))
                _Value = number;
            else
                AddError(string.Format(Errors.DoubleParseError, _Window.GetText()), 0);

            return SyntaxKind.DoubleLiteralToken;
        }

        private void ScanDigits()
        {
            while (CharacterFacts.IsDecDigit(_Window.PeekChar()))
            {
                _Window.AdvanceChar();
            }
        }

        /// <summary>
        /// Scans a double-quoted string after its opening quote; a backslash escapes '"', '\', and
        /// stands with n, r and t for a line feed, a carriage return and a tab.
        /// </summary>
        private SyntaxKind ScanString()
        {
            var value = new StringBuilder();

            while (true)
            {
                if (_Window.IsAtEnd())
                {
                    AddError(Errors.EndOfInputInStringLiteral, _Window.Width);
                    break;
                }

                var character = _Window.PeekChar();

                // The line end is left unconsumed, so it stays in the window for the trivia
                // scanner instead of joining the string.
                if (CharacterFacts.IsNewLine(character))
                {
                    AddError(Errors.EndOfLineInStringLiteral, _Window.Width);
                    break;
                }

                // The closing quote is consumed here, so it becomes part of the token text but not
                // of the value.
                _Window.AdvanceChar();

                if (character == '"')
                {
                    break;
                }

                if (character == '\\')
                {
                    // The escaped character is only peeked until it is known to be valid.
                    switch (_Window.PeekChar())
                    {
                        case '"': value.Append('"'); break;
                        case '\\': value.Append('\\'); break;
                        case 'n': value.Append('\n'); break;
                        case 'r': value.Append('\r'); break;
                        case 't': value.Append('\t'); break;
                        default:
                            // On an unknown escape the backslash is dropped, and the following
                            // character is read as ordinary text on the next pass; "a\qb" gives
                            // the value aqb with an error at the backslash (Width - 1).
                            AddError(Errors.InvalidEscapeSequence, _Window.Width - 1);
                            continue;
                    }

                    _Window.AdvanceChar();
                    continue;
                }

                value.Append(character);
            }

            // This is set on every path, errors included, so an unterminated string still carries
            // the content read so far as its value text and value.
            _ValueText = value.ToString();
            _Value = _ValueText;
            return SyntaxKind.StringLiteralToken;
        }

        /// <summary>
        /// Whitespace runs and line ends; trailing trivia stops after the first line end.
        /// </summary>
        private Common.Syntax.SyntaxNode LexTrivia(bool isTrailing)
        {
            // Each run the trivia scanner finds becomes a trivia token of the matching kind
            // through Token.CreateTrivia.
            return TriviaScanner.Scan(_Window, isTrailing, (text, isEndOfLine) => Token.CreateTrivia(isEndOfLine ? SyntaxKind.EndOfLineTrivia : SyntaxKind.WhitespaceTrivia, text));
        }
    }
}
