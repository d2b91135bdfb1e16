namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	using System;

	/// <summary>
	/// Creates instances for the <see cref="SyntaxKind"/> identifier expression
	/// 
	/// <para>
	/// Represents a single identifier
	/// </para>
	/// </summary>
	public sealed class IdentifierExpression : Expression
	{
		/// <summary>
		/// Instantiates a new instance of the <see cref="IdentifierExpression"/> IdentifierExpression class
		/// </summary>
		/// <param name="kind">The identifier kind ID</param>
		/// <param name="identifierToken">The token of the targeted identifier</param>
		private IdentifierExpression(SyntaxKind kind, Token identifierToken)
			: base(kind)
		{
			// One slot, holding the identifier token at index 0.
			this.SlotCount = 1;

			this.AdjustWidth(identifierToken);
			this.IdentifierToken = identifierToken;
		}

		/// <summary>
		/// Gets the identifier token
		/// </summary>
		public Token IdentifierToken { get; }

		/// <summary>
		/// Creates an instance of <see cref="IdentifierExpression"/> by the given parameters
		/// </summary>
		/// <param name="identifierToken">The token of the targeted identifier</param>
		/// <returns>The created instance</returns>
		public static IdentifierExpression Create(Token identifierToken)
		{
			// Only an IdentifierToken is accepted. A null token throws NullReferenceException
			// here, not ArgumentException.
			if (identifierToken.Kind == SyntaxKind.IdentifierToken)
			{
				return new IdentifierExpression(SyntaxKind.IdentifierExpression, identifierToken);
			}

			throw new ArgumentException(string.Format(Errors.ThisMethodCanOnlyBeUsedToCreateIdentifierExpressions, identifierToken.Kind), nameof(identifierToken));
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetSlot(int index)
		{
			// Any index other than 0 yields null.
			if (index == 0)
			{
				return this.IdentifierToken;
			}

			return null;
		}
	}
}
