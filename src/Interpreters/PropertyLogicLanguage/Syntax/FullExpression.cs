namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates an instance of a full expression
	/// </summary>
	public sealed class FullExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="FullExpression"/> FullExpression class
		/// </summary>
		/// <param name="expression">The actual expression</param>
		/// <param name="endOfFileToken">The end of file token</param>
		private FullExpression(Expression expression, Token endOfFileToken)
			: base(SyntaxKind.FullExpression)
		{
			// Only the end-of-file token is null-checked here; the inner expression is passed
			// through without a check.
			if (endOfFileToken == null)
			{
				throw new ArgumentNullException(nameof(endOfFileToken));
			}

			// Two slots: the expression at 0 and the end-of-file token at 1, matching GetSlot.
			this.SlotCount = 2;

			this.AdjustWidth(expression);
			this.Expression = expression;

			this.AdjustWidth(endOfFileToken);
			this.EndOfFileToken = endOfFileToken;
		}

		/// <summary>
		/// Gets the actual expression
		/// </summary>
		public Expression Expression { get; }

		/// <summary>
		/// Gets the end of file token
		/// </summary>
		public Token EndOfFileToken { get; }

		/// <summary>
		/// Creates a full expression by the given parameters
		/// </summary>
		/// <param name="expression">The actual expression</param>
		/// <param name="endOfFileToken">The end of file token</param>
		/// <returns>The created instance</returns>
		public static FullExpression Create(Expression expression, Token endOfFileToken)
		{
			// The kind is fixed as FullExpression by the constructor, so no token-kind validation
			// happens at this point.
			return new FullExpression(expression, endOfFileToken);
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
