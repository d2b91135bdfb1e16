/*
 * Builds list nodes, which are syntax nodes of RawKind ListKind that group sibling nodes and which
 * ChildSyntaxList flattens away while enumerating children. CreateList and Concat pick a
 * fixed-size subclass for two or three children and an array-backed one otherwise. Both collapse
 * trivial cases, so null means no nodes and a single node stands for itself. Concat flattens lists
 * one level deep, so concatenating two lists never nests one inside the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax.Internal;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax
{
    public abstract class SyntaxList : SyntaxNode
    {
        /// <summary>
        /// Marker kind that ChildSyntaxList compares with RawKind to decide whether to descend into
        /// a slot.
        /// </summary>
        internal const ushort ListKind = 1;

        public abstract void CopyTo(SyntaxNode[] array, int offset);

        /// <summary>
        /// Private, so only the nested classes can derive from SyntaxList.
        /// </summary>
        private SyntaxList() : base(ListKind)
        {
        }

        /// <summary>
        /// A list has no language or kind text of its own; reading either property throws
        /// InvalidOperationException.
        /// </summary>
        public sealed override string Language => throw ExceptionUtilities.Unreachable;

        public sealed override string KindText => throw ExceptionUtilities.Unreachable;

        /// <summary>
        /// Result by element count: 0 or a null sequence gives null. 1 gives the node itself,
        /// unless alwaysCreateListNode forces a one-slot WithManyChildren. 2 and 3 give the
        /// fixed-size classes, and 4 or more give WithManyChildren. ToArray materializes the
        /// sequence once, so it is enumerated a single time.
        /// </summary>
        public static SyntaxNode CreateList(IEnumerable<SyntaxNode> nodes, bool alwaysCreateListNode = false)
        {
            if (nodes == null)
            {
                return null;
            }

            var arr = nodes.ToArray();

            switch (arr.Length)
            {
                case 0:
                    return null;

                case 1:

                    if (!alwaysCreateListNode)
                    {
                        return arr[0];
                    }

                    // Leaves the switch so the single node is wrapped by the array overload below.
                    break;

                case 2:
                    return CreateInternal(arr[0], arr[1]);

                case 3:
                    return CreateInternal(arr[0], arr[1], arr[2]);
            }

            return CreateInternal(arr);
        }

        private static WithTwoChildren CreateInternal(SyntaxNode child0, SyntaxNode child1)
        {
            return new WithTwoChildren(child0, child1);
        }

        private static WithThreeChildren CreateInternal(SyntaxNode child0, SyntaxNode child1, SyntaxNode child2)
        {
            return new WithThreeChildren(child0, child1, child2);
        }

        private static SyntaxList CreateInternal(SyntaxNode[] children)
        {
            return new WithManyChildren(children);
        }

        /// <summary>
        /// A null on either side returns the other side unchanged. Lists are spliced by copying
        /// their slots into a new array. For example, a list [A, B] concatenated with a single node
        /// D gives a WithManyChildren holding [A, B, D], and two plain nodes give a
        /// WithTwoChildren.
        /// </summary>
        public static SyntaxNode Concat(SyntaxNode left, SyntaxNode right)
        {
            if (left == null)
            {
                return right;
            }

            if (right == null)
            {
                return left;
            }

            var leftList  = left as SyntaxList;
            var rightList = right as SyntaxList;

            if (leftList != null)
            {
                if (rightList != null)
                {
                    // The right list's children start at left.SlotCount, directly after the left
                    // list's copied children.
                    var children = new SyntaxNode[left.SlotCount + right.SlotCount];
                    leftList.CopyTo(children, 0);
                    rightList.CopyTo(children, left.SlotCount);
                    return CreateInternal(children);
                }
                else
                {
                    var children = new SyntaxNode[left.SlotCount + 1];
                    leftList.CopyTo(children, 0);
                    children[left.SlotCount] = right;
                    return CreateInternal(children);
                }
            }
            else if (rightList != null)
            {
                var children = new SyntaxNode[rightList.SlotCount + 1];
                children[0] = left;
                rightList.CopyTo(children, 1);
                return CreateInternal(children);
            }
            else
            {
                return CreateInternal(left, right);
            }
        }

        /// <summary>
        /// List nodes never count as end-of-line trivia or tokens.
        /// </summary>
        public sealed override bool IsTriviaOrTokenWithEndOfLine()
        {
            return false;
        }

        /// <summary>
        /// Array-backed list used for one child or for four or more; it keeps a reference to the
        /// caller's array rather than a copy.
        /// </summary>
        internal class WithManyChildren : SyntaxList
        {
            private readonly SyntaxNode[] _Children;

            internal WithManyChildren(SyntaxNode[] children)
            {
                _Children = children;
                InitializeChildren();
            }

            private void InitializeChildren()
            {
                var children = _Children.Length;
                if (children < byte.MaxValue)
                {
                    SlotCount = children;
                }
                else
                {
                    SlotCount = byte.MaxValue;
                }

                for (var i = 0; i < _Children.Length; i++)
                {
                    AdjustWidth(_Children[i]);
                }
            }

            protected override int GetSlotCount()
            {
                return _Children.Length;
            }

            /// <summary>
            /// Indices at or past the end yield null instead of throwing, as in the fixed-size
            /// classes.
            /// </summary>
            public override SyntaxNode GetSlot(int index)
            {
                if (index >= _Children.Length)
                {
                    return null;
                }

                return _Children[index];
            }

            /// <summary>
            /// Copies all children starting at offset, so the target needs room for
            /// _Children.Length entries from there on.
            /// </summary>
            public override void CopyTo(SyntaxNode[] array, int offset)
            {
                Array.Copy(_Children, 0, array, offset, _Children.Length);
            }
        }

        internal class WithThreeChildren : SyntaxList
        {
            private readonly SyntaxNode _Child0;
            private readonly SyntaxNode _Child1;
            private readonly SyntaxNode _Child2;

            internal WithThreeChildren(SyntaxNode child0, SyntaxNode child1, SyntaxNode child2)
            {
                SlotCount = 3;
                AdjustWidth(child0);
                _Child0 = child0;
                AdjustWidth(child1);
                _Child1 = child1;
                AdjustWidth(child2);
                _Child2 = child2;
            }

            /// <summary>
            /// Any index other than 0 to 2 yields null.
            /// </summary>
            public override SyntaxNode GetSlot(int index)
            {
                switch (index)
                {
                    case 0: return _Child0;
                    case 1: return _Child1;
                    case 2: return _Child2;
                    default: return null;
                }
            }

            public override void CopyTo(SyntaxNode[] array, int offset)
            {
                array[offset]     = _Child0;
                array[offset + 1] = _Child1;
                array[offset + 2] = _Child2;
            }
        }

        internal class WithTwoChildren : SyntaxList
        {
            private readonly SyntaxNode _Child0;
            private readonly SyntaxNode _Child1;

            internal WithTwoChildren(SyntaxNode child0, SyntaxNode child1)
            {
                SlotCount = 2;
                AdjustWidth(child0);
                _Child0 = child0;
                AdjustWidth(child1);
                _Child1 = child1;
            }

            public override SyntaxNode GetSlot(int index)
            {
                switch (index)
                {
                    case 0: return _Child0;
                    case 1: return _Child1;
                    default: return null;
                }
            }

            public override void CopyTo(SyntaxNode[] array, int offset)
            {
                array[offset]     = _Child0;
                array[offset + 1] = _Child1;
            }
        }
    }
}
