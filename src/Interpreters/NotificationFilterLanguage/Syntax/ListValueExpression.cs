namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	/// <summary>
	/// Creates an instance of a list of values in parentheses, e.g. <c>('a', 'b')</c>
	/// </summary>
	public sealed class ListValueExpression : ValueExpression
	{
		private ListValueExpression(SyntaxKind kind, Token leftToken, SeparatedValueLiteralList valueList, Token rightToken)
			: base(kind)
		{
			this.SlotCount = 3;

			this.AdjustWidth(leftToken);
			this.LeftToken = leftToken;

			this.AdjustWidth(valueList);
			this.ValueList = valueList;

			this.AdjustWidth(rightToken);
			this.RightToken = rightToken;
		}

		/// <summary>
		/// Gets the open parenthesis token
		/// </summary>
		public Token LeftToken { get; }

		/// <summary>
		/// Gets the values and the commas between them
		/// </summary>
		public SeparatedValueLiteralList ValueList { get; }

		/// <summary>
		/// Gets the close parenthesis token
		/// </summary>
		public Token RightToken { get; }

		/// <summary>
		/// Creates a list value expression by the given parameters
		/// </summary>
		/// <param name="leftToken">The open parenthesis token</param>
		/// <param name="valueList">The values and the commas between them</param>
		/// <param name="rightToken">The close parenthesis token</param>
		/// <returns>The created instance</returns>
		public static ListValueExpression Create(Token leftToken, SeparatedValueLiteralList valueList, Token rightToken)
		{
			ParenthesizedExpression.CheckParentheses(leftToken, rightToken);

			return new ListValueExpression(SyntaxKind.ListValueExpression, leftToken, valueList, rightToken);
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			switch (index)
			{
				case 0:
					return this.LeftToken;
				case 1:
					return this.ValueList;
				case 2:
					return this.RightToken;
				default:
					return null;
			}
		}
	}
}
