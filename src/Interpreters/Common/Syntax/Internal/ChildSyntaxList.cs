/*
 * Enumerates a syntax node's children and flattens list nodes along the way: a slot whose RawKind
 * equals SyntaxList.ListKind is replaced by that list's own slots, and null slots are skipped. The
 * enumerator walks the parent's slots by _ChildIndex. When it enters a list, it walks the list by
 * _ListIndex and then goes back to the parent. Count runs one full enumeration the first time it
 * is read and caches the result, with -1 meaning not yet counted.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Internal
{
    internal struct ChildSyntaxList
    {
        private readonly SyntaxNode _Node;
        private int _Count;

        internal ChildSyntaxList(SyntaxNode node)
        {
            _Node = node;
            _Count = -1;
        }

        public int Count
        {
            get
            {
                if (_Count == -1)
                {
                    _Count = CountNodes();
                }
                return _Count;
            }
        }

        /// <summary>
        /// Builds a new array on every read, sized from Count and filled by a second enumeration.
        /// </summary>
        private SyntaxNode[] Nodes
        {
            get
            {
                var array = new SyntaxNode[Count];
                var i = 0;
                foreach (var child in this)
                {
                    array[i++] = child;
                }
                return array;
            }
        }

        private int CountNodes()
        {
            var n = 0;
            var e = GetEnumerator();

            while (e.MoveNext())
            {
                n++;
            }
            return n;
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(_Node);
        }

        internal struct Enumerator
        {
            private readonly SyntaxNode _Node;
            private int _ChildIndex;
            private SyntaxNode _List;
            private int _ListIndex;

            internal Enumerator(SyntaxNode node)
            {
                _Node       = node;
                _ChildIndex = -1;
                _ListIndex  = -1;
                _List       = null;
                Current     = null;
            }

            public SyntaxNode Current { get; private set; }

            /// <summary>
            /// Example: slots [A, null, List(B, C), D] yield A, B, C, D; the null slot is skipped
            /// and the list gives its children instead of itself. A null _Node, or running past the
            /// last parent slot, sets Current to null and returns false.
            /// </summary>
            public bool MoveNext()
            {
                if (_Node != null)
                {
                    // Resumes inside a list entered on an earlier call; once its slots are used up
                    // the list state is cleared and the loop goes on with the next parent slot.
                    if (_List != null)
                    {
                        _ListIndex++;
                        if (_ListIndex < _List.SlotCount)
                        {
                            Current = _List.GetSlot(_ListIndex);
                            return true;
                        }

                        _List = null;
                        _ListIndex = -1;
                    }

                    while (true)
                    {
                        _ChildIndex++;
                        if (_ChildIndex == _Node.SlotCount)
                        {
                            break;
                        }

                        var child = _Node.GetSlot(_ChildIndex);
                        if (child == null)
                        {
                            continue;
                        }

                        if (child.RawKind != SyntaxList.ListKind)
                        {
                            Current = child;
                            return true;
                        }

                        // _ListIndex is -1 at this point, so the increment selects the list's
                        // first slot; an empty list is dropped and the loop moves on.
                        _List = child;
                        _ListIndex++;
                        if (_ListIndex < _List.SlotCount)
                        {
                            Current = _List.GetSlot(_ListIndex);
                            return true;
                        }

                        _List = null;
                        _ListIndex = -1;
                    }
                }

                Current = null;
                return false;
            }
        }
    }
}
