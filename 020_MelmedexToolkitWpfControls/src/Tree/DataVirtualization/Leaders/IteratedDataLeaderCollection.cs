/*
 * Computes the connector lines of a virtualized tree view. The constructor turns each row path of
 * the visible range into an item that holds the node's row offset, its depth, its leaf flag and
 * its row distances to its parent and to its last child. It also builds items for the ancestors of
 * the first visible row. UpdateLines pairs these items with the arranged row rectangles and writes
 * point lists to Lines, which the base class turns into Geometry. Row numbers come from the shared
 * offsets dictionary, so nodes missing from it become default items that draw nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders
{
    public class IteratedDataLeaderCollection<T> : IteratedDataLeaderCollectionBase
    {
        private readonly IMelmedexVirtualizedDataSource<T> _source;
        private readonly Dictionary<T, int> _offsets;
        private readonly List<List<int>> _paths;

        public IteratedDataLeaderCollection(IMelmedexVirtualizedDataSource<T> source,
            Dictionary<T, int> offsets,
            List<List<int>> paths)
        {
            _source = source;
            _offsets = offsets;
            _paths = paths;
            InRangeItems = GetInRangeItems();
            AboveRangeItems = GetAboveRangeItems();
        }

        /// <summary>
        /// Builds items for the ancestors of the first visible row, nearest first. A first path
        /// [2,0,3] uses [2,0] and then [2]. The row itself is excluded, and an empty range gives an
        /// empty list.
        /// </summary>
        private List<IteratedDataLeaderCollectionItem> GetAboveRangeItems()
        {
            var aboveRangeItems = new List<IteratedDataLeaderCollectionItem>(_paths.Count);
            if (_paths.Any())
            {
                var firstPath = _paths.First();
                for (int depth = firstPath.Count() - 1; depth > 0; depth--)
                {
                    aboveRangeItems.Add(GetLeaderItem(firstPath.Take(depth).ToList()));
                }
            }

            return aboveRangeItems;
        }

        private List<IteratedDataLeaderCollectionItem> GetInRangeItems()
        {
            var leaderItems = new List<IteratedDataLeaderCollectionItem>(_paths.Count);
            foreach (var path in _paths)
            {
                leaderItems.Add(GetLeaderItem(path));
            }

            return leaderItems;
        }

        /// <summary>
        /// A node absent from offsets returns the default item, whose zero depth and zero offsets
        /// add no lines in UpdateLines. Depth is the path length minus one, so a root has depth 0.
        /// </summary>
        private IteratedDataLeaderCollectionItem GetLeaderItem(List<int> path)
        {
            var node = _source.GetNode(path);
            if (_offsets.ContainsKey(node) == false)
            {
                return default;
            }

            var offset = _offsets[node];
            var index = path.Count - 1;
            var leaf = _source.GetChildCount(node) == 0;

            var childCount = _source.GetChildCount(node);
            // last starts at the node's own row. A leaf, a collapsed node, or a node whose last
            // child has no offset therefore gets OffsetToLastChild 0. Only the direct last child
            // is used, not its descendants.
            var last = offset;
            if (childCount > 0 && _source.GetExpanded(node))
            {
                var lastChild = _source.GetChild(node, childCount - 1);
                if (_offsets.ContainsKey(lastChild))
                {
                    last = _offsets[lastChild];
                }
            }

            // offsetToParent is the parent's row minus this row: a parent at 7 and a node at 10
            // give -3. A root, or a parent without an offset, gives 0.
            if (path.Count > 1)
            {
                var parentPath = path.Take(path.Count - 1).ToList();
                var parent = _source.GetNode(parentPath);
                if (_offsets.ContainsKey(parent))
                {
                    var parentOffset = _offsets[parent];
                    return new IteratedDataLeaderCollectionItem(
                        offset: offset,
                        offsetToParent: parentOffset - offset,
                        offsetToLastChild: last - offset,
                        depth: index,
                        leaf);
                }
            }

            return new IteratedDataLeaderCollectionItem(
                offset: offset,
                offsetToParent: 0,
                offsetToLastChild: last - offset,
                depth: index,
                leaf);
        }

        /// <summary>
        /// Handles at most as many rows as both arrangement and InRangeItems hold, pairing row i
        /// with item i. A new list is assigned on each call, because setting the same instance
        /// again would not raise the Lines change callback.
        /// </summary>
        public override void UpdateLines(List<Rect> arrangement, double indent, double height, double verticalOverlap, double horizontalOffset, double caretSize)
        {
            var newLines = new List<List<Point>>();
            var arrangementClone = new List<Rect>(arrangement.Count);

            var intOffset = -1;
            for (var itemIndex = 0; itemIndex < arrangement.Count && itemIndex < InRangeItems.Count; itemIndex++)
            {
                // Counts the rows below this one: with 10 rows, itemIndex 7 gives 2.
                var reverseItemIndex = arrangement.Count - 1 - itemIndex;
                var itemRect = arrangement[itemIndex];
                // Inserting at the front keeps the clone reversed. Index 0 is the current row and
                // index k is the row k places above it.
                arrangementClone.Insert(0, itemRect);
                var leaderItem = InRangeItems[itemIndex];

                var depth = leaderItem.Depth;
                var offsetToChild = leaderItem.OffsetToLastChild;

                if (itemIndex == 0)
                {
                    // Holds the global row of the first visible row. The AboveRangeItems loop uses
                    // it to make their offsets relative to the window, and it stays -1 when no row
                    // is processed.
                    intOffset = leaderItem.Offset;
                }

                if (depth > 0)
                {
                    var leaf = leaderItem.IsLeaf;
                    var rowTop = itemRect.GetCenter().Y;
                    var parentIndex = -leaderItem.OffsetToParent;
                    var top = itemRect.Top;
                    var depthStart = (depth * indent);
                    depthStart += horizontalOffset;
                    // depthStart2 is the caret centre of the parent's column, one indent left of
                    // this row's start. The vertical drop runs there, and the horizontal stub ends
                    // at depthStart, which is pushed right by caretSize for leaves.
                    var depthStart2 = depthStart - indent + (caretSize / 2);

                    // Stops on the row just below the parent: OffsetToParent -3 ends at clone[2].
                    // A parent above the window is cut off at the first visible row. With no
                    // parent, top stays at this row's top.
                    for (int i = 0; i < parentIndex && i < arrangementClone.Count; i++)
                    {
                        top = arrangementClone[i].Top;
                    }

                    top -= verticalOverlap;
                    top = Math.Max(0, top);
                    if (leaf)
                    {
                        depthStart += caretSize;
                    }

                    var pointA = new Point(depthStart2, top);
                    var pointB = new Point(depthStart2, rowTop);
                    var pointC = new Point(depthStart, rowTop);
                    newLines.Add(new List<Point> { pointA, pointB, pointC });
                }

                // When the last child is more rows away than remain below this row, the connector
                // goes on from this row's bottom to the full height.
                if (offsetToChild > reverseItemIndex)
                {
                    var x = (depth * indent) + horizontalOffset + (caretSize / 2);
                    var y = itemRect.Bottom - verticalOverlap;
                    var pointA = new Point(x, y);
                    var pointB = new Point(x, height);
                    newLines.Add(new List<Point> { pointA, pointB });
                }
            }

            foreach (var item in AboveRangeItems)
            {
                // Example: an ancestor at row 40 with a first visible row of 45 gives -5. With its
                // last child at 60 (OffsetToLastChild 20) the sum is 15, which is at least a
                // 10-row arrangement, so a full-height line is drawn.
                var relativeParentOffset = item.Offset - intOffset;
                if (item.OffsetToLastChild + relativeParentOffset >= arrangement.Count)
                {
                    var x = (item.Depth * indent) + horizontalOffset + (caretSize / 2);
                    var pointA = new Point(x, 0);
                    var pointB = new Point(x, height);
                    newLines.Add(new List<Point> { pointA, pointB });
                }
            }

            Lines = newLines;
        }
    }
}
