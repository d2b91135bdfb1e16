namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a full expression: the whole filter text
	/// </summary>
	public sealed class FullExpression : SyntaxNode
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="FullExpression"/> class
		/// </summary>
		/// <param name="expression">The actual expression, or null for an empty filter</param>
		/// <param name="endOfFileToken">The end of file token</param>
		private FullExpression(LogicExpression expression, Token endOfFileToken)
			: base(SyntaxKind.FullExpression)
		{
			this.SlotCount = 2;

			this.AdjustWidth(expression);
			this.Expression = expression;

			this.AdjustWidth(endOfFileToken);
			this.EndOfFileToken = endOfFileToken;
		}

		/// <summary>
		/// Gets the actual expression
		/// </summary>
		public LogicExpression Expression { get; }

		/// <summary>
		/// Gets the end of file token
		/// </summary>
		public Token EndOfFileToken { get; }

		/// <summary>
		/// Creates a full expression by the given parameters
		/// </summary>
		/// <param name="expression">The actual expression, or null for an empty filter</param>
		/// <param name="endOfFileToken">The end of file token</param>
		/// <returns>The created instance</returns>
		public static FullExpression Create(LogicExpression expression, Token endOfFileToken)
		{
			return new FullExpression(expression, endOfFileToken ?? throw new ArgumentNullException(nameof(endOfFileToken)));
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			switch (index)
			{
				case 0:
					return this.Expression;
				case 1:
					return this.EndOfFileToken;
				default:
					return null;
			}
		}
	}
}
