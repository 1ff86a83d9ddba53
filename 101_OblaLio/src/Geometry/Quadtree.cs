using System;
using System.Collections.Generic;

using OblaLio.Collections;
using System.Linq;

namespace OblaLio.Geometry {
    public partial class Quadtree {
        /// <summary>
        /// Finds all of the pairs of bounded objects which have intersecting boxes for the first M.
        /// </summary>
        /// <remarks>
        /// T is the type of the object to be intersected, and TCache is used to store extra information.
        /// The cacher is used to transform T into TCache once, while boxGetter is used to extract the box.
        /// For each pair in the allBounded, this functions finds all other pairs that intersect the
        /// first object's box.
        /// </remarks>
        public static IEnumerable<UnorderedPair<Pair<int, TCache>>> 
            IntersectObjectBoxes<T, TCache>(IList<T> bounded, int m, Converter<T, TCache> cacher, Converter<TCache, BoxUV?> boxGetter) {
            // Every item is cached once, since cacher may be costly. The overall box covers only
            // the first m items, so the tree spans only the area of interest.
            int n = bounded.Count;
            var caches = new TCache[n];

            // Loop through and cache them immediately.
            var overall = BoxUV.Empty;
            for(int i = 0; i < n; ++i) {
                var cache = cacher(bounded[i]);
                caches[i] = cache;
                var box = boxGetter(cache);
                if(box != null && i < m) {
                    overall = BoxUV.Unite(overall, box.Value);
                }
            }

            // If none of the first m items has a box, no pair can be reported.
            if(overall.IsEmpty) {
                return EmptyCollection<UnorderedPair<Pair<int, TCache>>>.Default;
            }

            var t = new Quadtree(overall, 
                Enumerable.Range(0, n).Select(i => new Tuple<int, BoxUV?>(i, boxGetter(caches[i]))));

            // No expansion test is passed, so only the pairs among or touching the first m items
            // are reported.
            return t.rootNode.IntersectObjectBoxes(caches, m, boxGetter, null, overall);
        }

        static IEnumerable<UnorderedPair<Pair<int, TCache>>>
            SwapIntersectObjectBoxes<T, TCache>(ICollection<T> toIntersect, IList<T> allBounded, Converter<T, TCache> cacher, Converter<TCache, BoxUV?> boxGetter) {

            // Get the number to intersect
            var n = toIntersect.Count;

            // Reorder the list so that it is all at the front.
            var toIntersectSet = new Set<T>(toIntersect);
            // Builds swaps that move items from toIntersect to the front. Each entry pairs a front
            // slot holding an outside item with a later member of toIntersect that replaces it.
            var reorder = new List<Pair<int, int>>();

            int hits = 0;
            for(int i = 0; i < allBounded.Count; ++i) {
                if(!toIntersectSet.Contains(allBounded[i])) {
                    if(reorder.Count > hits) {
                        reorder[hits] = new Pair<int, int>(reorder[hits].First, i);
                    } else {
                        reorder.Add(new Pair<int, int>(i, i));
                    }
                } else {
                    if(hits < reorder.Count) {
                        hits += 1;
                    }
                }
            }

            var reordered = new ReorderList<T>(allBounded, reorder.ToArray());

            // The reordered list puts the n chosen items first, so m equals n. The reported
            // indices are mapped back to positions in allBounded.
            foreach(var item in IntersectObjectBoxes(reordered, n, cacher, boxGetter)) {
                yield return new UnorderedPair<Pair<int, TCache>>(
                    new Pair<int, TCache>(reordered.GetOriginalIndex(item.First.First), item.First.Second),
                    new Pair<int, TCache>(reordered.GetOriginalIndex(item.Second.First), item.Second.Second));
            }
        }

        public static IEnumerable<UnorderedPair<Pair<int, TCache>>> 
            IntersectObjectBoxes<T, TCache>(ICollection<T> toIntersect, IList<T> allBounded, Converter<T, TCache> cacher, Converter<TCache, BoxUV?> boxGetter) {
            var n = toIntersect.Count;
            // Equal counts are taken to mean toIntersect is the whole list, so no reordering is
            // needed.
            if(n == allBounded.Count) {
                return IntersectObjectBoxes(allBounded, n, cacher, boxGetter);
            } else {
                return SwapIntersectObjectBoxes(toIntersect, allBounded, cacher, boxGetter);
            }
        }

        /// <summary>
        /// This is an area-splitting tree. They all of them contain area for their splits.
        /// </summary>
        sealed class QuadtreeNode : PartitionTreeNode<BoxUV> {
            static BoxUV[] GetSplitBoxes(BoxUV box) {
                var boxes = new BoxUV[4];
                var splitIndex = 0;

                var center = box.Center;
                foreach(var corner in box.WalkCorners) {
                    var splitBox = new BoxUV(corner, center);
                    boxes[splitIndex++] = splitBox;

                    // A quadrant is treated as unsplittable once a tenth of its diagonal is within
                    // length accuracy. Returning an empty array makes the node keep all of its
                    // items.
                    if(Accuracy.LengthIsZero(new Vector(splitBox.IntervalU.Span, splitBox.IntervalV.Span, 0).Magnitude / 10)) {
                        return EmptyArray<BoxUV>.Default;
                    }
                }
                return boxes;
            }

            protected override PartitionTreeNode<BoxUV> MakeNew() {
                return new QuadtreeNode();
            }

            protected override int BranchFactor {
                get {
                    return 4;
                }
            }

            protected override BoxUV[] Split(BoxUV c) {
                return GetSplitBoxes(c);
            }

            protected override BoxUV? IntersectCriteria(BoxUV a, BoxUV b) {
                var c = BoxUV.Intersect(a, b, Accuracy.LengthAccuracy, Accuracy.LengthAccuracy);
                if(c.IsEmpty) {
                    return null;
                }
                return c;
            }

            protected override BoxUV? ContainmentCriteria(BoxUV a, BoxUV b) {
                var inter = IntersectCriteria(a, b);
                // The quadrant contains b only when clipping b to it leaves b unchanged.
                if(inter.HasValue && inter.Value == b) {
                    return b;
                }
                return null;
            }
        }

        readonly Dictionary<PartitionTreeNode<BoxUV>, BoxUV[]> splitBoxCache;
        readonly BoxUV boundingBox;
        readonly QuadtreeNode rootNode;

        /// <summary>
        /// The tree over the box, holding each item whose box is not null.
        /// </summary>
        Quadtree(BoxUV boundingBox, IEnumerable<Tuple<int, BoxUV?>> boxedItems) {
            this.boundingBox = boundingBox;
            splitBoxCache = new Dictionary<PartitionTreeNode<BoxUV>, BoxUV[]>();
            rootNode = new QuadtreeNode();
            rootNode.Add(boundingBox, boxedItems.Where(t => t.Item2 != null).Select(t => new Tuple<int, BoxUV>(t.Item1, t.Item2.Value)).ToList(),
                1, splitBoxCache, null);
        }
    }
}
