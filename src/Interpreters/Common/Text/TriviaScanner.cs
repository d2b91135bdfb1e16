using System;
using System.Collections.Generic;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Text
{
    /// <summary>
    /// Scans the trivia around a token for the lexers of both languages.
    /// </summary>
    internal static class TriviaScanner
    {
        /// <summary>
        /// Scans whitespace runs and line ends ("\r\n" is one) from the window, each made into a node
        /// by createTrivia(text, isEndOfLine). Trailing trivia stops after the first line end. Gives
        /// null for no trivia, the node for one, else a list.
        /// </summary>
        public static SyntaxNode Scan(TextWindow window, bool isTrailing, Func<string, bool, SyntaxNode> createTrivia)
        {
            var trivia = new List<SyntaxNode>();

            while (true)
            {
                window.Start();
                var character = window.PeekChar();

                if (CharacterFacts.IsWhitespace(character))
                {
                    while (CharacterFacts.IsWhitespace(window.PeekChar()))
                    {
                        window.AdvanceChar();
                    }

                    trivia.Add(createTrivia(window.GetText(), false));
                }
                else if (CharacterFacts.IsNewLine(character))
                {
                    window.AdvanceChar(character == '\r' && window.PeekChar(1) == '\n' ? 2 : 1);
                    trivia.Add(createTrivia(window.GetText(), true));

                    if (isTrailing)
                        break;
                }
                else
                {
                    break;
                }
            }

            return SyntaxList.CreateList(trivia);
        }
    }
}
