namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a prefix unary expression
	/// </summary>
	public sealed class PrefixUnaryExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="PrefixUnaryExpression"/> PrefixUnaryExpression class
		/// </summary>
		/// <param name="kind">The kind for the instance</param>
		/// <param name="operatorToken">The operation token</param>
		/// <param name="operand">The operand</param>
		private PrefixUnaryExpression(SyntaxKind kind, Token operatorToken, Expression operand)
			: base(kind)
		{
			// Two slots: the operator at index 0, ahead of the operand at index 1.
			this.SlotCount = 2;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(operand);
			this.Operand = operand;
		}

		/// <summary>
		/// Gets the operation token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the operand
		/// </summary>
		public Expression Operand { get; }

		/// <summary>
		/// Creates a prefix unary expression by the given parameters
		/// </summary>
		/// <param name="operatorToken">The operator token</param>
		/// <param name="operand">The operand</param>
		/// <returns>The created instance</returns>
		public static PrefixUnaryExpression Create(Token operatorToken, Expression operand)
		{
			// Only "!" and unary minus are prefix operators. A minus token maps to
			// UnaryMinusExpression here, while BinaryExpression.Create maps the same token to
			// MinusExpression.
			SyntaxKind kind;
			switch (operatorToken.Kind)
			{
				case SyntaxKind.ExclamationToken:
					kind = SyntaxKind.LogicalNotExpression;
					break;
				case SyntaxKind.MinusToken:
					kind = SyntaxKind.UnaryMinusExpression;
					break;
				default:
					throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreatePrefixUnaryExpressions, operatorToken.Kind), nameof(operatorToken));
			}

			return new PrefixUnaryExpression(kind, operatorToken, operand);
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
