namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	/// <summary>
	/// A base for the values a property is compared with: a single literal or a list of literals
	/// </summary>
	public abstract class ValueExpression : SyntaxNode
	{
		/// <summary>
		/// Shared base for every value expression node; it only forwards the kind to SyntaxNode.
		/// </summary>
		protected ValueExpression(SyntaxKind kind)
			: base(kind)
		{
		}
	}
}
