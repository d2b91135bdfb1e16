/*
 * Cursor over a fixed source string for a lexer. Offset is the read position, and LexemeStart, set
 * by Start, marks where the current token began. Width and GetText() then describe the span
 * between the two. Past the end of the text, peeking returns InvalidCharacter instead of throwing,
 * and NextChar stops advancing.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Text
{
    public sealed class TextWindow
    {
        /// <summary>
        /// char.MaxValue, returned by the peek methods as the end-of-text sentinel.
        /// </summary>
        public const char InvalidCharacter = char.MaxValue;

        public TextWindow(string text)
        {
            Text = text ?? throw new ArgumentNullException(nameof(text));
            Offset = 0;
            LexemeStart = 0;
        }

        public string Text { get; }

        public int LexemeStart { get; private set; }

        public int Offset { get; private set; }

        public int Width => Offset - LexemeStart;

        public void Start()
        {
            LexemeStart = Offset;
        }

        /// <summary>
        /// Moves only Offset and leaves LexemeStart as it was. Negative offsets throw, but offsets
        /// past the end are accepted and simply read as end of text.
        /// </summary>
        public void Reset(int offset)
        {
            if (offset < 0)
            {
                throw new ArgumentException($"offset {offset} is a negative number.", nameof(offset));
            }

            Offset = offset;
        }

        public bool IsAtEnd()
        {
            return Offset >= Text.Length;
        }

        public void AdvanceChar()
        {
            Offset = Offset + 1;
        }

        public void AdvanceChar(int n)
        {
            Offset += n;
        }

        public char NextChar()
        {
            var result = PeekChar();

            if (result != InvalidCharacter)
            {
                AdvanceChar();
            }

            return result;
        }

        public char PeekChar()
        {
            if (Offset >= Text.Length)
            {
                return InvalidCharacter;
            }

            return Text[Offset];
        }

        /// <summary>
        /// Looks delta characters ahead of Offset. For example, with Text "ab" and Offset 1, delta
        /// 0 gives 'b' and delta 1 gives InvalidCharacter.
        /// </summary>
        public char PeekChar(int delta)
        {
            var position = Offset + delta;

            if (position < Text.Length)
            {
                return Text[position];
            }

            return InvalidCharacter;
        }

        public string GetText()
        {
            return GetText(LexemeStart, Width);
        }

        /// <summary>
        /// Common one- and two-character spans (a space, a line feed, CRLF or "//") return string
        /// literals instead of allocating a new substring; anything else falls through to
        /// Substring.
        /// </summary>
        public string GetText(int offset, int length)
        {
            switch (length)
            {
                case 0:
                    return string.Empty;

                case 1:

                    if (Text[offset] == ' ')
                    {
                        return " ";
                    }
                    else if (Text[offset] == '\n')
                    {
                        return "\n";
                    }

                    break;

                case 2:
                    var c = Text[offset];

                    if (c == '\r' && Text[offset + 1] == '\n')
                    {
                        return "\r\n";
                    }

                    if (c == '/' && Text[offset + 1] == '/')
                    {
                        return "//";
                    }

                    break;
            }

            return Text.Substring(offset, length);
        }
    }
}
