/*
 * Classifies characters for the lexer into horizontal whitespace, line breaks and ASCII decimal
 * digits.
 */
using System.Globalization;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Text
{
    public class CharacterFacts
    {
        public static bool IsWhitespace(char ch)
        {
            const int nbsp = 0x00A0;

            // Below 256, only space, tab, vertical tab, form feed and no-break space match; above
            // 255, any Unicode space separator does. Line breaks are left to IsNewLine.
            return ch == ' ' || ch == '\t' || ch == '\v' ||
                   ch == '\f' || ch == nbsp ||
                   (ch > 255 && CharUnicodeInfo.GetUnicodeCategory(ch) == UnicodeCategory.SpaceSeparator);
        }

        public static bool IsNewLine(char ch)
        {
            return ch == '\r' || ch == '\n' || ch == '\x0085' || // NEL
                   ch == '\x2028' || // LS
                   ch == '\x2029'; // PS
        }

        internal static bool IsDecDigit(char c)
        {
            return (c >= '0') && (c <= '9');
        }
    }
}
