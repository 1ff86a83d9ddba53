/*
 * Extension methods walk a tree of track blocks linked by Parent, an ordered Children list and
 * PreviousBlock/NextBlock sibling links. GetNextBlockFlattened and GetPreviousBlockFlattened each
 * take one step through a depth-first pre-order flattening of that tree, in which a parent comes
 * before its children and a block's last descendant comes before its next sibling.
 * GetForwardFlattened and GetBackwardFlattened repeat those steps lazily as sequences.
 * ignoreSuppressed skips blocks whose State is Suppressed, and onlyVisible treats a collapsed
 * block as childless; both flags pass unchanged through every step, and the child lookups also
 * pass over drop-zone children.
 */
using System.Collections.Generic;
using System.Linq;

namespace RalvoLio.ViewModels.Script
{
    public static class FeatureTrackBlockExtensions
    {
        public static IFeatureTrackBlockViewModel GetTop(this IFeatureTrackBlockViewModel block)
        {
            // Climbs the Parent chain to the root; a null block gives null.
            if (block?.Parent != null) return block.Parent.GetTop();
            return block;
        }

        public static IFeatureTrackBlockViewModel GetPreviousBlockFlattened(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed = false, bool onlyVisible = false)
        {
            if (block == null) return null;
            // With no previous sibling, the parent is the step back, because pre-order lists a
            // parent just before its first child; the first top-level block gives null.
            var previous = block.PreviousBlock;
            // A suppressed parent is skipped by recursing from it, in the same way as a suppressed
            // sibling below.
            if (previous == null) return ignoreSuppressed && block.Parent?.State == UndoState.Suppressed ? block.Parent.GetPreviousBlockFlattened(true, onlyVisible) : block.Parent;
            // Otherwise the walk descends through last children to the sibling's deepest last
            // descendant: with siblings A and B, where A's last child is A2 and A2's last child is
            // X, the step back from B is X.
            var next = previous.GetLastChild(ignoreSuppressed, onlyVisible);
            while (next != null)
            {
                previous = next;
                next = previous.GetLastChild(ignoreSuppressed, onlyVisible);
            }
            // Any descendant reached above has already passed the suppressed filter, so this test
            // can only catch the sibling itself when it had no eligible last child.
            if (ignoreSuppressed && previous.State == UndoState.Suppressed) return previous.GetPreviousBlockFlattened(true, onlyVisible);
            return previous;
        }

        public static IFeatureTrackBlockViewModel GetLastDescendant(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed = false, bool onlyVisible = false)
        {
            var last = block.GetLastChild(ignoreSuppressed, onlyVisible);
            // Stays null when the block has no eligible child, so the block itself is never
            // returned.
            IFeatureTrackBlockViewModel next = null;
            while (last != null)
            {
                next = last;
                last = next.GetLastChild(ignoreSuppressed, onlyVisible);
            }

            return next;
        }

        public static IEnumerable<IFeatureTrackBlockViewModel> GetBackwardFlattened(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed = false, bool onlyVisible = false, bool includeSelf = false)
        {
            // The start block is yielded as it is, even when it is suppressed.
            if (includeSelf) yield return block;
            var previous = block.GetPreviousBlockFlattened(ignoreSuppressed, onlyVisible);
            while (previous != null)
            {
                yield return previous;
                previous = previous.GetPreviousBlockFlattened(ignoreSuppressed, onlyVisible);
            }
        }

        public static IFeatureTrackBlockViewModel GetNextBlockFlattened(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed = false, bool onlyVisible = false)
        {
            if (block == null) return null;
            var next = block.NextBlock;
            // A first child takes precedence over the next sibling, because pre-order visits a
            // block's children before moving on.
            next = block.GetFirstChild(ignoreSuppressed, onlyVisible) ?? next;
            if (next != null)
            {
                // Recursing from a suppressed sibling moves on to its first eligible child or, if
                // it has none, to whatever follows it.
                if (ignoreSuppressed && next.State == UndoState.Suppressed) return next.GetNextBlockFlattened(true, onlyVisible);
                return next;
            }
            // With no child and no next sibling, the walk climbs to the nearest ancestor that has
            // a next sibling: after A's last child A2 comes A's sibling B.
            var parent = block.Parent;
            while (parent != null)
            {
                next = parent.NextBlock;
                if (next != null)
                {
                    if (ignoreSuppressed && next.State == UndoState.Suppressed) return next.GetNextBlockFlattened(true, onlyVisible);
                    return next;
                }
                parent = parent.Parent;
            }

            return null;
        }

        public static IEnumerable<IFeatureTrackBlockViewModel> GetForwardFlattened(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed = false, bool onlyVisible = false, bool includeSelf = false)
        {
            if (includeSelf) yield return block;
            var next = block.GetNextBlockFlattened(ignoreSuppressed, onlyVisible);
            while (next != null)
            {
                yield return next;
                next = next.GetNextBlockFlattened(ignoreSuppressed, onlyVisible);
            }
        }

        public static IEnumerable<IFeatureTrackBlockViewModel> GetAncestors(this IFeatureTrackBlockViewModel block)
        {
            // Yields the nearest parent first and continues up to the root, never the block
            // itself.
            while (block.Parent != null)
            {
                yield return block.Parent;
                block = block.Parent;
            }
        }

        private static IFeatureTrackBlockViewModel GetFirstChild(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed, bool onlyVisible = false)
        {
            if (onlyVisible)
            {
                if (!block.Expanded) return null;
            }
            return block.Children?.FirstOrDefault(
                b => !(b is IFeatureTrackDropZoneBlockViewModel) && (!ignoreSuppressed || b.State != UndoState.Suppressed));
        }

        private static IFeatureTrackBlockViewModel GetLastChild(this IFeatureTrackBlockViewModel block, bool ignoreSuppressed, bool onlyVisible = false)
        {
            if (onlyVisible)
            {
                if (!block.Expanded) return null;
            }
            return block.Children?.LastOrDefault(
                b => !(b is IFeatureTrackDropZoneBlockViewModel) && (!ignoreSuppressed || b.State != UndoState.Suppressed));
        }
    }
}
