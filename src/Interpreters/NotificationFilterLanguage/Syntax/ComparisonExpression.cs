namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a comparison: a property, an optional 'any', an operator and a value
	/// or a list of values, e.g. <c>parts any in ('...', '...')</c>
	/// </summary>
	public sealed class ComparisonExpression : LogicExpression
	{
		private ComparisonExpression(SyntaxKind kind, Token identifier, Token anyQualifierToken, Token operatorToken, ValueExpression valueExpression)
			: base(kind)
		{
			this.SlotCount = 4;

			this.AdjustWidth(identifier);
			this.Identifier = identifier;

			this.AdjustWidth(anyQualifierToken);
			this.AnyQualifierToken = anyQualifierToken;

			this.AdjustWidth(operatorToken);
			this.OperatorToken = operatorToken;

			this.AdjustWidth(valueExpression);
			this.ValueExpression = valueExpression;
		}

		/// <summary>
		/// Gets the identifier of the compared property
		/// </summary>
		public Token Identifier { get; }

		/// <summary>
		/// Gets the 'any' token, or null when the comparison has none
		/// </summary>
		public Token AnyQualifierToken { get; }

		/// <summary>
		/// Gets the operator token
		/// </summary>
		public Token OperatorToken { get; }

		/// <summary>
		/// Gets the value or list of values the property is compared with
		/// </summary>
		public ValueExpression ValueExpression { get; }

		/// <summary>
		/// Creates a comparison expression by the given parameters; its kind follows the operator
		/// </summary>
		/// <param name="identifier">The identifier of the compared property</param>
		/// <param name="anyQualifierToken">The 'any' token or null</param>
		/// <param name="operatorToken">The comparison operator token</param>
		/// <param name="valueExpression">The value or list of values</param>
		/// <returns>The created instance</returns>
		public static ComparisonExpression Create(Token identifier, Token anyQualifierToken, Token operatorToken, ValueExpression valueExpression)
		{
			if (identifier.Kind != SyntaxKind.IdentifierToken)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnIdentifierAsLeftToken, identifier.Kind), nameof(identifier));
			}

			if (anyQualifierToken != null && anyQualifierToken.Kind != SyntaxKind.AnyKeyword)
			{
				throw new ArgumentException(string.Format(Errors.ThisMethodRequiresAnAnyToken, anyQualifierToken.Kind), nameof(anyQualifierToken));
			}

			SyntaxKind kind;
			switch (operatorToken.Kind)
			{
				case SyntaxKind.EqualKeyword:
					kind = SyntaxKind.EqualsExpression;
					break;
				case SyntaxKind.NotEqualKeyword:
					kind = SyntaxKind.NotEqualsExpression;
					break;
				case SyntaxKind.GreaterKeyword:
					kind = SyntaxKind.GreaterThanExpression;
					break;
				case SyntaxKind.GreaterEqualKeyword:
					kind = SyntaxKind.GreaterThanOrEqualExpression;
					break;
				case SyntaxKind.LessKeyword:
					kind = SyntaxKind.LessThanExpression;
					break;
				case SyntaxKind.LessEqualKeyword:
					kind = SyntaxKind.LessThanOrEqualExpression;
					break;
				case SyntaxKind.LikeKeyword:
					kind = SyntaxKind.LikeExpression;
					break;
				case SyntaxKind.InKeyword:
					kind = SyntaxKind.InExpression;
					break;
				default:
					throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateBinaryComparisonExpressions, operatorToken.Kind), nameof(operatorToken));
			}

			return new ComparisonExpression(kind, identifier, anyQualifierToken, operatorToken, valueExpression);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Slot 1 is null when the comparison has no 'any'.
			switch (index)
			{
				case 0:
					return this.Identifier;
				case 1:
					return this.AnyQualifierToken;
				case 2:
					return this.OperatorToken;
				case 3:
					return this.ValueExpression;
				default:
					return null;
			}
		}
	}
}
