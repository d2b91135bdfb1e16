using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Diagnostics;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Internal;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax
{
    /// <summary>
    /// Base of every syntax node of the interpreted languages. A node knows its kind, its width in
    /// the source text and its children, which it exposes as numbered slots. Tokens are the
    /// terminals; they carry the text and the trivia around it.
    /// </summary>
    public abstract class SyntaxNode
    {
        /// <summary>
        /// Slot counts below 255 are kept here; 255 means the count is asked from GetSlotCount.
        /// </summary>
        private byte _SlotCount;

        protected SyntaxNode(ushort kind)
        {
            RawKind = kind;
        }

        protected SyntaxNode(ushort kind, int fullWidth)
        {
            RawKind = kind;
            FullWidth = fullWidth;
        }

        /// <summary>
        /// The kind as a number; each language casts it to its own kind enum.
        /// </summary>
        public ushort RawKind { get; }

        /// <summary>
        /// The width of the node in the source text, trivia included.
        /// </summary>
        public int FullWidth { get; private set; }

        /// <summary>
        /// The width of the node without the leading trivia of its first token and the trailing
        /// trivia of its last token.
        /// </summary>
        public int Width => FullWidth - LeadingTriviaWidth - (GetLastTerminal()?.GetTrailingTriviaCore()?.FullWidth ?? 0);

        private int LeadingTriviaWidth => GetFirstTerminal()?.GetLeadingTriviaCore()?.FullWidth ?? 0;

        public int SlotCount
        {
            get => _SlotCount == byte.MaxValue ? GetSlotCount() : _SlotCount;
            protected set => _SlotCount = (byte) value;
        }

        public abstract string Language { get; }

        public abstract string KindText { get; }

        public bool IsList => RawKind == SyntaxList.ListKind;

        public virtual bool IsToken => false;

        public virtual bool IsTrivia => false;

        public bool HasLeadingTrivia => GetLeadingTriviaCore() != null;

        public bool HasTrailingTrivia => GetTrailingTriviaCore() != null;

        public abstract SyntaxNode GetSlot(int index);

        protected virtual int GetSlotCount()
        {
            return _SlotCount;
        }

        /// <summary>
        /// Widens this node by the full width of a child; a missing child adds nothing.
        /// </summary>
        protected void AdjustWidth(SyntaxNode node)
        {
            FullWidth += node?.FullWidth ?? 0;
        }

        public virtual SyntaxNode GetLeadingTriviaCore()
        {
            return null;
        }

        public virtual SyntaxNode GetTrailingTriviaCore()
        {
            return null;
        }

        /// <summary>
        /// True for a token or trivia whose text holds a line break.
        /// </summary>
        public abstract bool IsTriviaOrTokenWithEndOfLine();

        /// <summary>
        /// The source text of the node without its outer trivia.
        /// </summary>
        public virtual string GetText()
        {
            var text = new StringBuilder();
            WriteTo(text);
            return text.ToString(LeadingTriviaWidth, Width);
        }

        /// <summary>
        /// Writes the full source text of the node, trivia included.
        /// </summary>
        internal virtual void WriteTo(StringBuilder text)
        {
            foreach (var child in new ChildSyntaxList(this))
            {
                child.WriteTo(text);
            }
        }

        /// <summary>
        /// All descendants in source order, each node before its children; lists are flattened.
        /// </summary>
        public IEnumerable<SyntaxNode> EnumerateNodes()
        {
            foreach (var child in new ChildSyntaxList(this))
            {
                yield return child;

                foreach (var descendant in child.EnumerateNodes())
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The first terminal (a node without slots) below this node, or the node itself when it
        /// is one.
        /// </summary>
        public SyntaxNode GetFirstTerminal()
        {
            return SlotCount == 0 ? this : EnumerateNodes().FirstOrDefault(node => node.SlotCount == 0);
        }

        public SyntaxNode GetLastTerminal()
        {
            return SlotCount == 0 ? this : EnumerateNodes().LastOrDefault(node => node.SlotCount == 0);
        }

        /// <summary>
        /// What the debugger shows for a language's node: its kind and text.
        /// </summary>
        internal string GetDebuggerDisplay()
        {
            return KindText + " " + GetText();
        }

        public virtual IEnumerable<DiagnosticInfo> GetDiagnostics()
        {
            return Enumerable.Empty<DiagnosticInfo>();
        }

        public bool HasDiagnostics()
        {
            return GetDiagnostics().Any();
        }
    }
}
