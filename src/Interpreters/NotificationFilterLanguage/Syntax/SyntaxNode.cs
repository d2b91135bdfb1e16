using System.Diagnostics;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax
{
	/// <summary>
	/// Describes the general type of the node
	/// </summary>
	[DebuggerDisplay("{GetDebuggerDisplay(), nq}")]
	public abstract class SyntaxNode : Common.Syntax.SyntaxNode
	{
		/// <summary>
		/// Gets the <c>NFL</c> language ID
		/// </summary>
		public const string LanguageName = "NFL";

		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxNode"/> class to represent a given kind of node
		/// </summary>
		/// <param name="kind"><see cref="SyntaxKind"/> that identifies the kind of syntax node this instance represents</param>
		protected SyntaxNode(SyntaxKind kind) : base((ushort)kind)
		{
		}

		/// <inheritdoc/>
		protected SyntaxNode(SyntaxKind kind, int fullWidth) : base((ushort)kind, fullWidth)
		{
		}

		/// <inheritdoc cref="Language"/>
		public override string Language => LanguageName;

		/// <summary>
		/// Gets an enumerated value that describes the type of the current node
		/// </summary>
		public SyntaxKind Kind => (SyntaxKind)this.RawKind;

		/// <inheritdoc cref="KindText"/>
		public override string KindText => this.Kind.ToString();

		/// <inheritdoc/>
		public override bool IsTriviaOrTokenWithEndOfLine()
		{
			// Only tokens and trivia hold text with line ends.
			return false;
		}
	}
}
