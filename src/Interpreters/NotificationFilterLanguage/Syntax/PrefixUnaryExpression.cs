namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a prefix unary expression: 'not'
	/// </summary>
	public sealed class PrefixUnaryExpression : LogicExpression
	{
		private PrefixUnaryExpression(SyntaxKind kind, Token operatorToken, LogicExpression operand)
			: base(kind)
		{
			this.SlotCount = 2;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(operand);
			this.Operand = operand;
		}

		/// <summary>
		/// Gets the operator token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the operand
		/// </summary>
		public LogicExpression Operand { get; }

		/// <summary>
		/// Creates a prefix unary expression by the given parameters
		/// </summary>
		/// <param name="operatorToken">The 'not' token</param>
		/// <param name="operand">The operand</param>
		/// <returns>The created instance</returns>
		public static PrefixUnaryExpression Create(Token operatorToken, LogicExpression operand)
		{
			if (operatorToken.Kind != SyntaxKind.NotKeyword)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreatePrefixUnaryExpressions, operatorToken.Kind), nameof(operatorToken));
			}

			return new PrefixUnaryExpression(SyntaxKind.LogicalNotExpression, operatorToken, operand);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			switch (index)
			{
				case 0:
					return this.OperatorToken;
				case 1:
					return this.Operand;
				default:
					return null;
			}
		}
	}
}
