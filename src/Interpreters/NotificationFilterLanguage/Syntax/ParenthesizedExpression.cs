namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a parenthesized logic expression
	/// </summary>
	public sealed class ParenthesizedExpression : LogicExpression
	{
		private ParenthesizedExpression(SyntaxKind kind, Token openParenToken, LogicExpression expression, Token closeParenToken)
			: base(kind)
		{
			this.SlotCount = 3;

			this.AdjustWidth(openParenToken);
			this.OpenParenToken = openParenToken;

			this.AdjustWidth(expression);
			this.Expression = expression;

			this.AdjustWidth(closeParenToken);
			this.CloseParenToken = closeParenToken;
		}

		/// <summary>
		/// Gets the open parenthesis token
		/// </summary>
		public Token OpenParenToken { get; }

		/// <summary>
		/// Gets the inner expression
		/// </summary>
		public LogicExpression Expression { get; }

		/// <summary>
		/// Gets the close parenthesis token
		/// </summary>
		public Token CloseParenToken { get; }

		/// <summary>
		/// Creates a parenthesized expression by the given parameters
		/// </summary>
		/// <param name="openParenToken">The open parenthesis token</param>
		/// <param name="expression">The inner expression</param>
		/// <param name="closeParenToken">The close parenthesis token</param>
		/// <returns>The created instance</returns>
		public static ParenthesizedExpression Create(Token openParenToken, LogicExpression expression, Token closeParenToken)
		{
			CheckParentheses(openParenToken, closeParenToken);

			return new ParenthesizedExpression(SyntaxKind.ParenthesizedExpression, openParenToken, expression, closeParenToken);
		}

		/// <summary>
		/// Throws unless the tokens are an open and a close parenthesis
		/// </summary>
		internal static void CheckParentheses(Token openParenToken, Token closeParenToken)
		{
			if (openParenToken.Kind != SyntaxKind.OpenParenToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnOpenParenAsLeftToken, openParenToken.Kind), nameof(openParenToken));
			}

			if (closeParenToken.Kind != SyntaxKind.CloseParenToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresACloseParenAsRightToken, closeParenToken.Kind), nameof(closeParenToken));
			}
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			switch (index)
			{
				case 0:
					return this.OpenParenToken;
				case 1:
					return this.Expression;
				case 2:
					return this.CloseParenToken;
				default:
					return null;
			}
		}
	}
}
