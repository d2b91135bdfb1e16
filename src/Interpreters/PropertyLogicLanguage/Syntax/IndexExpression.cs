namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of an index expression
	/// </summary>
	public sealed class IndexExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="IndexExpression"/> IndexExpression class
		/// </summary>
		/// <param name="kind">The kind for the instance</param>
		/// <param name="left">left the given expression</param>
		/// <param name="leftOperatorToken">The left operation token</param>
		/// <param name="rightValueToken">The right value token</param>
		/// <param name="rightOperatorToken">The right operation token</param>
		private IndexExpression(SyntaxKind kind, Expression left, Token leftOperatorToken, Token rightValueToken, Token rightOperatorToken)
			: base(kind)
		{
			// Four slots: the indexed expression, the open bracket, the string key and the close
			// bracket.
			this.SlotCount = 4;

			this.AdjustWidth(left);
			this.Left = left;

			this.AdjustWidth(leftOperatorToken);
			this.LeftOperatorToken = leftOperatorToken;

			this.AdjustWidth(rightValueToken);
			this.RightValueToken = rightValueToken;

			this.AdjustWidth(rightOperatorToken);
			this.RightOperatorToken = rightOperatorToken;
		}

		/// <summary>
		/// Gets the left expression
		/// </summary>
		public Expression Left { get; }

		/// <summary>
		/// Gets the left operator token
		/// </summary>
		public Token LeftOperatorToken { get; }

		/// <summary>
		/// Gets the right value token
		/// </summary>
		public Token RightValueToken { get; }

		/// <summary>
		/// Gets the right operator token
		/// </summary>
		public Token RightOperatorToken { get; }

		/// <summary>
		/// Creates an index expression by the given parameters
		/// </summary>
		/// <param name="left">left the given expression</param>
		/// <param name="leftOperatorToken">The left operation token</param>
		/// <param name="rightValueToken">The right value token</param>
		/// <param name="rightOperatorToken">The right operation token</param>
		/// <returns>The created instance</returns>
		/// <exception cref="ArgumentException">Thrown when at least one argument was invalid</exception>
		public static IndexExpression Create(Expression left, Token leftOperatorToken, Token rightValueToken, Token rightOperatorToken)
		{
			// The checks enforce the shape expr["key"]: an open bracket, then a string literal,
			// then a close bracket, and the first mismatch throws.
			if (leftOperatorToken.Kind != SyntaxKind.OpenBracketToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnOpenBracketAsLeftToken, leftOperatorToken.Kind), nameof(leftOperatorToken));
			}

			// Only a string literal is accepted between the brackets, so numeric indexes are
			// rejected.
			if (rightValueToken.Kind != SyntaxKind.StringLiteralToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAStringLiteralAsRightToken, rightValueToken.Kind), nameof(rightValueToken));
			}

			if (rightOperatorToken.Kind != SyntaxKind.CloseBracketToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresACloseBracketAsRightToken, rightOperatorToken.Kind), nameof(rightOperatorToken));
			}

			// The left expression itself is not validated; only the three tokens are.
			return new IndexExpression(SyntaxKind.IndexExpression, left, leftOperatorToken, rightValueToken, rightOperatorToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Slot order follows source order, from the left expression to the closing bracket.
			switch (index)
			{
				case 0:
					return this.Left;
				case 1:
					return this.LeftOperatorToken;
				case 2:
					return this.RightValueToken;
				case 3:
					return this.RightOperatorToken;
				default:
					return null;
			}
		}
	}
}
