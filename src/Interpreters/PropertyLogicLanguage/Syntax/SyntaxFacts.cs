namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	/// <summary>
	/// Syntax facts
	/// </summary>
	public static class SyntaxFacts
	{
		/// <summary>
		/// Checks if a given kind is a token kind
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a token kind, otherwise <c>false</c></returns>
		public static bool IsAnyToken(SyntaxKind kind)
		{
			// Every range check relies on the declaration order of SyntaxKind, so reordering enum
			// members silently changes these results.
			if (kind >= SyntaxKind.ExclamationToken && kind <= SyntaxKind.PercentToken)
			{
				return true;
			}

			if (kind >= SyntaxKind.NullKeyword && kind <= SyntaxKind.FalseKeyword)
			{
				return true;
			}

			if (kind >= SyntaxKind.IntegerLiteralToken && kind <= SyntaxKind.StringLiteralToken)
			{
				return true;
			}

			if (kind == SyntaxKind.EndOfFileToken)
			{
				return true;
			}

			// Unlike IsKnownTextToken, this also counts the range from whitespace trivia to bad
			// tokens as tokens.
			if (kind >= SyntaxKind.WhitespaceTrivia && kind <= SyntaxKind.BadToken)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks if a given kind is a known text token kind
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a known text token kind, otherwise <c>false</c></returns>
		public static bool IsKnownTextToken(SyntaxKind kind)
		{
			// Same ranges as IsAnyToken except trivia and bad tokens, whose text is not fixed by
			// their kind.
			if (kind >= SyntaxKind.ExclamationToken && kind <= SyntaxKind.PercentToken)
			{
				return true;
			}

			if (kind >= SyntaxKind.NullKeyword && kind <= SyntaxKind.FalseKeyword)
			{
				return true;
			}

			if (kind >= SyntaxKind.IntegerLiteralToken && kind <= SyntaxKind.StringLiteralToken)
			{
				return true;
			}

			if (kind == SyntaxKind.EndOfFileToken)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks if a given kind is a tivia
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a tivia, otherwise <c>false</c></returns>
		public static bool IsTrivia(SyntaxKind kind)
		{
			// Line ends and whitespace count as trivia; the result depends on the enum order
			// between EndOfLineTrivia and WhitespaceTrivia.
			return kind >= SyntaxKind.EndOfLineTrivia && kind <= SyntaxKind.WhitespaceTrivia;
		}

		/// <summary>
		/// Gets the text represented by a syntax token kind
		/// </summary>
		/// <param name="kind">Syntax kind for the token to get the text for</param>
		/// <returns>Returns the text of the syntax-token kind, otherwise <see cref="string.Empty" /></returns>
		public static string GetText(SyntaxKind kind)
		{
			// Returns fixed text only for punctuation and keywords; literals, identifiers and end
			// of file all give string.Empty, since their text is not determined by the kind.
			switch (kind)
			{
				case SyntaxKind.ExclamationToken: return "!";
				case SyntaxKind.OpenParenToken: return "(";
				case SyntaxKind.CloseParenToken: return ")";
				case SyntaxKind.OpenBracketToken: return "[";
				case SyntaxKind.CloseBracketToken: return "]";
				case SyntaxKind.LessThanToken: return "<";
				case SyntaxKind.GreaterThanToken: return ">";
				case SyntaxKind.MinusToken: return "-";
				case SyntaxKind.PlusToken: return "+";
				case SyntaxKind.StarToken: return "*";
				case SyntaxKind.SlashToken: return "/";
				case SyntaxKind.PercentToken: return "%";
				case SyntaxKind.DotToken: return ".";
				case SyntaxKind.BarBarToken: return "||";
				case SyntaxKind.AmpersandAmpersandToken: return "&&";
				case SyntaxKind.ExclamationEqualsToken: return "!=";
				case SyntaxKind.EqualsEqualsToken: return "==";
				case SyntaxKind.LessThanEqualsToken: return "<=";
				case SyntaxKind.GreaterThanEqualsToken: return ">=";
				case SyntaxKind.NullKeyword: return "null";
				case SyntaxKind.TrueKeyword: return "true";
				case SyntaxKind.FalseKeyword: return "false";
				case SyntaxKind.EndOfFileToken: return string.Empty;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Checks if a given kind is a literal token kind
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a literal token kind, otherwise <c>false</c></returns>
		public static bool IsLiteralToken(SyntaxKind kind)
		{
			// Also accepts the range from NullKeyword to FalseKeyword, so the keywords null, true
			// and false pass as literal tokens as well.
			return (kind >= SyntaxKind.IntegerLiteralToken && kind <= SyntaxKind.StringLiteralToken) || (kind >= SyntaxKind.NullKeyword && kind <= SyntaxKind.FalseKeyword);
		}
	}
}
