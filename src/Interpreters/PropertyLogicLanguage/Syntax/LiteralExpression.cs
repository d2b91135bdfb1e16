namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a literal expression
	/// </summary>
	public sealed class LiteralExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="LiteralExpression"/> LiteralExpression class
		/// </summary>
		/// <param name="kind">The literal expression kind ID</param>
		/// <param name="literalToken">The token associated with this expression</param>
		private LiteralExpression(SyntaxKind kind, Token literalToken)
			: base(kind)
		{
			// One slot, holding the literal token at index 0.
			this.SlotCount = 1;
			this.AdjustWidth(literalToken);
			this.LiteralToken = literalToken;
		}

		/// <summary>
		/// Gets the literal token
		/// </summary>
		public Token LiteralToken { get; }

		/// <summary>
		/// Creates a literal expression by the given parameters
		/// </summary>
		/// <param name="literalToken">The token associated with this expression</param>
		/// <returns>The created instance</returns>
		public static LiteralExpression Create(Token literalToken)
		{
			// SyntaxFacts.IsLiteralToken decides which kinds count as literals, so adding a
			// literal kind requires keeping the range checks there in sync.
			if (SyntaxFacts.IsLiteralToken(literalToken.Kind))
			{
				return new LiteralExpression(SyntaxKind.LiteralExpression, literalToken);
			}

			throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateLiteralExpressions, literalToken.Kind), nameof(literalToken));
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Any index other than 0 yields null.
			if (index == 0)
			{
				return this.LiteralToken;
			}

			return null;
		}
	}
}
