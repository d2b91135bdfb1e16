namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	/// <summary>
	/// A base for the expressions that yield true or false: logic operations, literals, groups and comparisons
	/// </summary>
	public abstract class LogicExpression : SyntaxNode
	{
		/// <summary>
		/// Shared base for every logic expression node; it only forwards the kind to SyntaxNode.
		/// </summary>
		protected LogicExpression(SyntaxKind kind)
			: base(kind)
		{
		}
	}
}
