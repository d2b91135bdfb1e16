namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a binary expression
	/// </summary>
	public sealed class BinaryExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="BinaryExpression"/> BinaryExpression class
		/// </summary>
		/// <param name="kind">The kind</param>
		/// <param name="left">The left operation</param>
		/// <param name="operatorToken">The operator token</param>
		/// <param name="right">The right operation</param>
		private BinaryExpression(SyntaxKind kind, Expression left, Token operatorToken, Expression right)
			: base(kind)
		{
			// SlotCount must agree with the cases handled in GetSlot: Left, operator and Right.
			this.SlotCount = 3;

			// Each child widens the node, so the node's full width is the sum of its three
			// children's widths.
			this.AdjustWidth(left);
			this.Left = left;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(right);
			this.Right = right;
		}

		/// <summary>
		/// Gets the left operation
		/// </summary>
		public Expression Left { get; }

		/// <summary>
		/// Gets the operator token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the right operation
		/// </summary>
		public Expression Right { get; }

		/// <summary>
		/// Creates a binary expression by the given parameters
		/// </summary>
		/// <param name="left">The left operation</param>
		/// <param name="operatorToken">The operator token</param>
		/// <param name="right">The right operation</param>
		/// <returns>The created binary expression</returns>
		public static BinaryExpression Create(Expression left, Token operatorToken, Expression right)
		{
			// Maps operator token kinds to expression kinds. A token with no mapping throws, so
			// every BinaryExpression carries one of the kinds listed here.
			SyntaxKind binaryExpressionKind;

			switch (operatorToken.Kind)
			{
				case SyntaxKind.EqualsEqualsToken:
					binaryExpressionKind = SyntaxKind.EqualsExpression;
					break;
				case SyntaxKind.ExclamationEqualsToken:
					binaryExpressionKind = SyntaxKind.NotEqualsExpression;
					break;
				case SyntaxKind.LessThanToken:
					binaryExpressionKind = SyntaxKind.LessThanExpression;
					break;
				case SyntaxKind.LessThanEqualsToken:
					binaryExpressionKind = SyntaxKind.LessThanOrEqualExpression;
					break;
				case SyntaxKind.GreaterThanToken:
					binaryExpressionKind = SyntaxKind.GreaterThanExpression;
					break;
				case SyntaxKind.GreaterThanEqualsToken:
					binaryExpressionKind = SyntaxKind.GreaterThanOrEqualExpression;
					break;
				case SyntaxKind.BarBarToken:
					binaryExpressionKind = SyntaxKind.LogicalOrExpression;
					break;
				case SyntaxKind.AmpersandAmpersandToken:
					binaryExpressionKind = SyntaxKind.LogicalAndExpression;
					break;
				case SyntaxKind.PlusToken:
					binaryExpressionKind = SyntaxKind.PlusExpression;
					break;
				case SyntaxKind.MinusToken:
					binaryExpressionKind = SyntaxKind.MinusExpression;
					break;
				case SyntaxKind.StarToken:
					binaryExpressionKind = SyntaxKind.TimesExpression;
					break;
				case SyntaxKind.SlashToken:
					binaryExpressionKind = SyntaxKind.DivideExpression;
					break;
				case SyntaxKind.PercentToken:
					binaryExpressionKind = SyntaxKind.ModuloExpression;
					break;
				// A dot is accepted here too and yields MemberExpression as the kind, but the node
				// remains a BinaryExpression with an expression on its right side.
				case SyntaxKind.DotToken:
					binaryExpressionKind = SyntaxKind.MemberExpression;
					break;
				default:
					throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateBinaryExpressions, operatorToken.Kind), nameof(operatorToken));
			}

			return new BinaryExpression(binaryExpressionKind, left, operatorToken, right);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Slots follow source order; any index outside 0 to 2 returns null instead of
			// throwing.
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
