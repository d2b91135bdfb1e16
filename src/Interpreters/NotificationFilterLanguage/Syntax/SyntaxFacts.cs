namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	/// <summary>
	/// Syntax facts
	/// </summary>
	public static class SyntaxFacts
	{
		/// <summary>
		/// Checks if a given kind is a comparison operator: eq, neq, gt, ge, lt, le, like or in
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a comparison operator, otherwise <c>false</c></returns>
		public static bool IsComparisonOperator(SyntaxKind kind)
		{
			// Relies on the declaration order of SyntaxKind.
			return kind >= SyntaxKind.EqualKeyword && kind <= SyntaxKind.InKeyword;
		}

		/// <summary>
		/// Checks if a given kind is a value literal: a string literal or null
		/// </summary>
		/// <param name="kind">The kind to check</param>
		/// <returns>Returns <c>true</c> if the kind is a value literal, otherwise <c>false</c></returns>
		public static bool IsValueLiteralToken(SyntaxKind kind)
		{
			return kind == SyntaxKind.StringLiteralToken || kind == SyntaxKind.NullKeyword;
		}
	}
}
