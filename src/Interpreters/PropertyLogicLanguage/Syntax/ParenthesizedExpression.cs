namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a parenthesized expression
	/// </summary>
	public sealed class ParenthesizedExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="ParenthesizedExpression"/> ParenthesizedExpression class
		/// </summary>
		/// <param name="kind">The kind for the instance</param>
		/// <param name="openParenToken">The open parenthesis token</param>
		/// <param name="expression">The actual expression</param>
		/// <param name="closeParenToken">The close parenthesis token</param>
		private ParenthesizedExpression(SyntaxKind kind, Token openParenToken, Expression expression, Token closeParenToken)
			: base(kind)
		{
			// Three slots in source order: open parenthesis, inner expression, close parenthesis.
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
		/// Gets the actual expression
		/// </summary>
		public Expression Expression { get; }

		/// <summary>
		/// Gets the close parenthesis token
		/// </summary>
		public Token CloseParenToken { get; }

		/// <summary>
		/// Creates a parenthesized expression by the given parameters
		/// </summary>
		/// <param name="openParenToken">The open parenthesis token</param>
		/// <param name="expression">The actual expression</param>
		/// <param name="closeParenToken">The close parenthesis token</param>
		/// <returns>The created instance</returns>
		/// <exception cref="ArgumentException">Thrown when at least one argument was invalid</exception>
		public static ParenthesizedExpression Create(Token openParenToken, Expression expression, Token closeParenToken)
		{
			// Only the two bracketing tokens are validated; the inner expression is passed through
			// as is.
			if (openParenToken.Kind != SyntaxKind.OpenParenToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnOpenParenAsLeftToken, openParenToken.Kind), nameof(openParenToken));
			}

			if (closeParenToken.Kind != SyntaxKind.CloseParenToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresACloseParenAsRightToken, closeParenToken.Kind), nameof(closeParenToken));
			}

			return new ParenthesizedExpression(SyntaxKind.ParenthesizedExpression, openParenToken, expression, closeParenToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Index 0 is the open parenthesis and index 2 the close parenthesis; any other index
			// yields null.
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
