namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a literal logic expression: 'true' or 'false'
	/// </summary>
	public sealed class LiteralLogicExpression : LogicExpression
	{
		private LiteralLogicExpression(SyntaxKind kind, Token literalToken)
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
		/// Creates a literal logic expression by the given parameters
		/// </summary>
		/// <param name="literalToken">The 'true' or 'false' token</param>
		/// <returns>The created instance</returns>
		public static LiteralLogicExpression Create(Token literalToken)
		{
			if (literalToken.Kind != SyntaxKind.TrueKeyword && literalToken.Kind != SyntaxKind.FalseKeyword)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateLiteralLogicExpressions, literalToken.Kind), nameof(literalToken));
			}

			return new LiteralLogicExpression(SyntaxKind.LiteralLogicExpression, literalToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			return index == 0 ? this.LiteralToken : null;
		}
	}
}
