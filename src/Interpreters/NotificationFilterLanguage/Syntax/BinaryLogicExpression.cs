namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a binary logic expression: 'and' or 'or'
	/// </summary>
	public sealed class BinaryLogicExpression : LogicExpression
	{
		private BinaryLogicExpression(SyntaxKind kind, LogicExpression left, Token operatorToken, LogicExpression right)
			: base(kind)
		{
			this.SlotCount = 3;

			this.AdjustWidth(left);
			this.Left = left;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(right);
			this.Right = right;
		}

		/// <summary>
		/// Gets the left operand
		/// </summary>
		public LogicExpression Left { get; }

		/// <summary>
		/// Gets the operator token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the right operand
		/// </summary>
		public LogicExpression Right { get; }

		/// <summary>
		/// Creates a binary logic expression by the given parameters
		/// </summary>
		/// <param name="left">The left operand</param>
		/// <param name="operatorToken">The 'and' or 'or' token</param>
		/// <param name="right">The right operand</param>
		/// <returns>The created instance</returns>
		public static BinaryLogicExpression Create(LogicExpression left, Token operatorToken, LogicExpression right)
		{
			switch (operatorToken.Kind)
			{
				case SyntaxKind.OrKeyword:
					return new BinaryLogicExpression(SyntaxKind.LogicalOrExpression, left, operatorToken, right);
				case SyntaxKind.AndKeyword:
					return new BinaryLogicExpression(SyntaxKind.LogicalAndExpression, left, operatorToken, right);
				default:
					throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateBinaryLogicExpressions, operatorToken.Kind), nameof(operatorToken));
			}
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			switch (index)
			{
				case 0:
					return this.Left;
				case 1:
					return this.OperatorToken;
				case 2:
					return this.Right;
				default:
					return null;
			}
		}
	}
}
