namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a literal value expression: a string literal or 'null'
	/// </summary>
	public sealed class LiteralValueExpression : ValueExpression
	{
		private LiteralValueExpression(SyntaxKind kind, Token literalToken)
			: base(kind)
		{
			this.SlotCount = 1;
			this.AdjustWidth(literalToken);
			this.LiteralToken = literalToken;
		}

		/// <summary>
		/// Gets the literal token
		/// </summary>
		public Token LiteralToken { get; }

		/// <summary>
		/// Creates a literal value expression by the given parameters
		/// </summary>
		/// <param name="literalToken">The string literal or 'null' token</param>
		/// <returns>The created instance</returns>
		public static LiteralValueExpression Create(Token literalToken)
		{
			if (!SyntaxFacts.IsValueLiteralToken(literalToken.Kind))
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateLiteralValueExpressions, literalToken.Kind), nameof(literalToken));
			}

			return new LiteralValueExpression(SyntaxKind.LiteralValueExpression, literalToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			return index == 0 ? this.LiteralToken : null;
		}
	}
}
