using System.Diagnostics;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Syntax
{
	/// <summary>
	/// Describes the general type of the node
	/// </summary>
	[DebuggerDisplay("{GetDebuggerDisplay(), nq}")]
	public abstract class SyntaxNode : Common.Syntax.SyntaxNode
	{
		/// <summary>
		/// Gets the <c>PLL</c> language ID
		/// </summary>
		public const string LanguageName = "PLL";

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
		public override string Language
		{
			// Every node in this language reports the same language name.
			get => LanguageName;
		}

		/// <summary>
		/// Gets an enumerated value that describes the type of the current node
		/// </summary>
		public SyntaxKind Kind
		{
			// The kind is stored in the base class as a ushort; this cast restores it, so
			// SyntaxKind values must fit in 16 bits.
			get => (SyntaxKind)this.RawKind;
		}

		/// <inheritdoc cref="KindText"/>
		public override string KindText
		{
			get => this.Kind.ToString();
		}

		/// <summary>
		/// Gets the first token of this node
		/// The first meaning the one with the lowest <c>position=""</c>
		/// </summary>
		/// <returns>Returns the token found</returns>
		public Token GetFirstToken()
		{
			// The cast assumes every terminal in this tree is a Token; any other terminal type
			// would throw InvalidCastException.
			return (Token)this.GetFirstTerminal();
		}

		/// <summary>
		/// Gets the last token of this node
		/// The last meaning the one with the highest <c>position=""</c>
		/// </summary>
		/// <returns>Returns the token found</returns>
		public Token GetLastToken()
		{
			return (Token)this.GetLastTerminal();
		}

		/// <inheritdoc/>
		public virtual Common.Syntax.SyntaxNode GetLeadingTrivia()
		{
			// Nodes have no trivia by default; only subclasses that override this method supply
			// it.
			return null;
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetLeadingTriviaCore()
		{
			return this.GetLeadingTrivia();
		}

		/// <inheritdoc/>
		public virtual Common.Syntax.SyntaxNode GetTrailingTrivia()
		{
			return null;
		}

		/// <inheritdoc/>
		public override Common.Syntax.SyntaxNode GetTrailingTriviaCore()
		{
			return this.GetTrailingTrivia();
		}

		/// <inheritdoc/>
		public override bool IsTriviaOrTokenWithEndOfLine()
		{
			// Always false here; no node of this language reports an end of line.
			return false;
		}
	}
}
