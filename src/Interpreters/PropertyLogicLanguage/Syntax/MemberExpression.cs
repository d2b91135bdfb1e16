namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a member expression
	/// </summary>
	public sealed class MemberExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="MemberExpression"/> MemberExpression class
		/// </summary>
		/// <param name="kind">The kind for the instance</param>
		/// <param name="expression">The actual expression</param>
		/// <param name="operatorToken">The operation token</param>
		/// <param name="identifierToken">The identifier token</param>
		private MemberExpression(SyntaxKind kind, Expression expression, Token operatorToken, Token identifierToken)
			: base(kind)
		{
			// SlotCount agrees with the cases handled in GetSlot: expression, dot and identifier.
			this.SlotCount = 3;

			this.AdjustWidth(expression);
			this.Expression = expression;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(identifierToken);
			this.IdentifierToken = identifierToken;
		}

		/// <summary>
		/// Gets the actual expression
		/// </summary>
		public Expression Expression { get; }

		/// <summary>
		/// Gets the operation token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the identifier token
		/// </summary>
		public Token IdentifierToken { get; }

		/// <summary>
		/// Creates a member expression by the given parameters
		/// </summary>
		/// <param name="expression">The actual expression</param>
		/// <param name="operatorToken">The operator token</param>
		/// <param name="identifierToken">The identifier token</param>
		/// <returns>The created instance</returns>
		public static MemberExpression Create(Expression expression, Token operatorToken, Token identifierToken)
		{
			// Requires the form expr.identifier: a dot token followed by an identifier token.
			if (operatorToken.Kind != SyntaxKind.DotToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresADotAsOperatorToken, operatorToken.Kind), nameof(operatorToken));
			}

			if (identifierToken.Kind != SyntaxKind.IdentifierToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnIdentifierAsRightToken, identifierToken.Kind), nameof(identifierToken));
			}

			return new MemberExpression(SyntaxKind.MemberExpression, expression, operatorToken, identifierToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Slots are the target expression, the dot and the member identifier, in source order.
			switch (index)
			{
				case 0:
					return this.Expression;
				case 1:
					return this.OperatorToken;
				case 2:
					return this.IdentifierToken;
				default:
					return null;
			}
		}
	}
}
