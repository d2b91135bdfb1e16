namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	/// <summary>
	/// A base implementation for expressions used in an interpreter
	/// </summary>
	public abstract class Expression : SyntaxNode
	{
		/// <summary>
		/// Shared base for every expression node; it only forwards the kind to SyntaxNode.
		/// </summary>
		protected Expression(SyntaxKind kind)
			: base(kind)
		{
		}
	}
}
