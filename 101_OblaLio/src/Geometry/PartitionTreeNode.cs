using System;
using System.Collections.Generic;

using OblaLio.Collections;
using System.Linq;

namespace OblaLio.Geometry {
    /// <summary>
    /// Generic partition tree over item indices. Each item index lives in exactly one node: the
    /// deepest node whose split box wholly contains the item's box. Items straddling a split stay
    /// in the parent.
    /// </summary>
    internal abstract class PartitionTreeNode<TCriteria> where TCriteria : struct {
        PartitionTreeNode<TCriteria>[] nodes;
        HashSet<int> contents = new HashSet<int>();
        /// <summary>
        /// Smallest and largest item index stored anywhere in this subtree, or -1 while nothing has
        /// been stored. This gives a cheap range rejection before any box test.
        /// </summary>
        int min = -1;
        int max = -1;

        #region Abstract Functions
        /// <summary>
        /// Makes a new, empty node of the same kind as this one.
        /// </summary>
        protected abstract PartitionTreeNode<TCriteria> MakeNew();

        /// <summary>
        /// The number of branches.
        /// </summary>
        protected abstract int BranchFactor {get;}

        /// <summary>
        /// Split the node criteria based on the number of branches.
        /// </summary>
        protected abstract TCriteria[] Split(TCriteria c);

        /// <summary>
        /// The intersection of two criteria, or empty if no intersection exists.
        /// </summary>
        /// <returns>The intersection if it exists.</returns>
        protected abstract TCriteria? IntersectCriteria(TCriteria a, TCriteria b);

        /// <summary>
        /// Returns the criteria if and only if the criteria contains b.
        /// </summary>
        protected abstract TCriteria? ContainmentCriteria(TCriteria a, TCriteria b);
        #endregion

        protected PartitionTreeNode() {}

        bool IsEmpty {
            get {
                return nodes == null && contents.IsEmpty();
            }
        }

        void Add(int item) {
            contents.Add(item);
        }

        PartitionTreeNode<TCriteria> GetNode(int index) {
            if(nodes == null) {
                nodes = new PartitionTreeNode<TCriteria>[BranchFactor];
                for(int i = 0; i < nodes.Length; ++i) {
                    nodes[i] = MakeNew();
                }
            }
            return nodes[index];
        }

        bool Contains(int item) {
            return contents.Contains(item);
        }

        /// <summary>
        /// True if the item is stored in this node or in any node below it.
        /// </summary>
        bool ContainsRecursive(int bounded) {
            if(Contains(bounded)) {
                return true;
            }

            if(nodes != null) {
                foreach(var node in nodes) {
                    if(node.ContainsRecursive(bounded)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Whether or not two objects definitely intersect within the tree.
        /// </summary>
        public bool Intersect(int a, int b) {
            // An item stored here overlaps the area of every descendant node, so the other item
            // counts as intersecting if it sits anywhere in this subtree.
            if(Contains(a)) {
                return ContainsRecursive(b);
            } else if(Contains(b)) {
                return ContainsRecursive(a);
            }

            if(nodes != null) {
                foreach(var node in nodes) {
                    if(node.Intersect(a, b)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Collects every item in this subtree except the item itself. It is used when the item
        /// sits in this node, so all of these items may overlap it.
        /// </summary>
        void GetContentsRecursive(int item, IList<int> output) {
            // Output our contents
            foreach(var item2 in contents) {
                if(item2 != item) {
                    output.Add(item2);
                }
            }

            // Output some of the contents of our subnodes.
            if(nodes != null) {
                foreach(var node in nodes) {
                    if(!node.IsEmpty) {
                        node.GetContentsRecursive(item, output);
                    }
                }
            }
        }

        /// <summary>
        /// Appends to output the candidate items whose node areas may overlap itemBox. It returns
        /// true if any candidate was found in this subtree. Duplicates are not filtered.
        /// </summary>
        bool GetPossibleIntersections(int item, IList<int> output, TCriteria itemBox, TCriteria nodeBox, Dictionary<PartitionTreeNode<TCriteria>, TCriteria[]> splitBoxCache) {

            // Quickly test whether the item falls within the overall box.
            if(item < min || max < item) {
                return false;
            }

            // Some can be immediately determined as True if contains.
            // This leaf node contains the item, so all contents possibly intersect.
            if(Contains(item)) {
                GetContentsRecursive(item, output);
                return true;
            }

            // We didn't develop the node further since the item did not belong to the leaf.
            if(nodes == null) {
                return false;
            }

            // The query box is clipped to this node's area before it is passed down, so children
            // test against a smaller box.
            var nodeBoxIntersect = IntersectCriteria(nodeBox, itemBox);
            if(nodeBoxIntersect == null) {
                return false;
            }

            TCriteria[] splitBoxes;
            if(!splitBoxCache.TryGetValue(this, out splitBoxes)) {
                splitBoxes = Split(nodeBox);
                splitBoxCache[this] = splitBoxes;
            }

            var hasAnyIntersections = false;
            for(int i = 0; i < nodes.Length; ++i) {
                // nodeBoxIntersect is passed in the itemBox slot and splitBoxes[i] in the nodeBox
                // slot, so each child sees its own area as nodeBox.
                var anySubIntersections = nodes[i].GetPossibleIntersections(item, output, nodeBoxIntersect.Value, splitBoxes[i], splitBoxCache);
                // This node's own contents are added only once, and only when some child produced
                // a hit. If no child hit, items stored here are not reported for this query.
                if(!hasAnyIntersections && anySubIntersections) {
                    hasAnyIntersections = true;
                    foreach(var node in contents) {
                        if(node != item) {
                            output.Add(node);
                        }
                    }
                }
            }

            return hasAnyIntersections;
        }

        /// <summary>
        /// Adds the given items into the tree.
        /// Given a criteria for the node and a list of items and their boxes, add them into
        /// the proper positions within the node.
        /// </summary>
        /// <param name="nodeBox">The criteria that we know all give boxes contain.</param>
        /// <param name="items">List of index accelerators on the bounded list each one containing a box.</param>
        internal void Add(TCriteria nodeBox, IList<Tuple<int, TCriteria>> items, int capacity, Dictionary<PartitionTreeNode<TCriteria>, TCriteria[]> splitBoxCache, ITaskTracker taskTracker) {
            TCriteria[] splitBoxes;
            // Split boxes are cached per node, so the same split is reused later by the query pass
            // through the same dictionary.
            if(!splitBoxCache.TryGetValue(this, out splitBoxes)) {
                splitBoxes = Split(nodeBox);
                splitBoxCache[this] = splitBoxes;
            }

            // If we get capacity or lower, add them to the list.
            // If we would not have anything when splitting, add them to the list.
            if(items.Count < capacity || splitBoxes.Length == 0) {
                foreach(var item in items) {
                    UpdateMinMax(item.Item1);
                    Add(item.Item1);
                }
                return;
            }

            int m = -1;
            // Progress is reported only from the top call, where capacity is 1. Child calls
            // receive a doubled capacity, so they never report. With the four-way split, m is 4 /
            // 10 = 0, so the tracker is always dropped there.
            if (capacity == 1 && taskTracker != null) {
                m = splitBoxes.Length / 10;
                if (m > 0) {
                    taskTracker.Start(10);
                } else {
                    taskTracker = null;
                }
            } else {
                taskTracker = null;
            }

            var addedSet = new HashSet<int>();
            // Divide the items into boxes.
            for(int i = 0; i < splitBoxes.Length; ++i) {
                var subItems = new List<Tuple<int, TCriteria>>();
                var splitBox = splitBoxes[i];
                foreach(var tuple in items) {
                    // Each item goes to the first split box that wholly contains it. Items on a
                    // shared edge are not sent to two children.
                    if(addedSet.Contains(tuple.Item1)) continue;
                    var intersectionCriteria = ContainmentCriteria(splitBox, tuple.Item2);

                    // If we're passing on to the next level, then we can discard everything that doesn't
                    // fit in this node.
                    if(intersectionCriteria != null) {
                        subItems.Add(new Tuple<int, TCriteria>(tuple.Item1, intersectionCriteria.Value));
                        UpdateMinMax(tuple.Item1);
                        addedSet.Add(tuple.Item1); // Don't add again to the next level.
                    }
                }

                // If we don't have anything in the subnode, we can just ignore everything.
                if(subItems.Count > 0) {
                    // Capacity doubles with depth, 1, 2, 4 and so on, so deeper nodes hold more
                    // items before splitting again.
                    GetNode(i).Add(splitBoxes[i], subItems, 2 * capacity, splitBoxCache, taskTracker);
                }
                if (taskTracker != null) {
                    if (i % m == 0) {
                        taskTracker.Step();
                    }
                }
            }

            // Items that fit no single child stay in this node.
            foreach(var tuple in items) {
                if(addedSet.Contains(tuple.Item1)) continue;
                UpdateMinMax(tuple.Item1);
                Add(tuple.Item1);
            }
        }

        void UpdateMinMax(int item) {
            // -1 marks an unset range, so item indices are assumed to be non-negative.
            if(min == -1 && max == -1) {
                min = item;
                max = item;
            }
            if(item < min) {
                min = item;
            }
            if(max < item) {
                max = item;
            }
        }

        ICollection<int> GetPossibleIntersections(int item, TCriteria itemBox, TCriteria overallBox, Dictionary<PartitionTreeNode<TCriteria>, TCriteria[]> splitBoxCache) {
            var lst = new List<int>();
            GetPossibleIntersections(item, lst, itemBox, overallBox, splitBoxCache);
            // The candidates are sorted so that duplicates, and the order of indices relative to
            // i, are handled predictably by the caller.
            lst.Sort();
            return lst;
        }

        /// <summary>
        /// Lazily yields each overlapping pair where at least one index is below m. When test
        /// accepts a pair whose right index is at or above m, that item is queued and later checked
        /// against the items at or above m too.
        /// </summary>
        public IEnumerable<UnorderedPair<Pair<int, TCache>>>
            IntersectObjectBoxes<TCache>(TCache[] caches, int m, Converter<TCache, TCriteria?> boxGetter, Predicate<Pair<int, int>> test, TCriteria overallBox) {

            // All elements with index [0, m) are unchecked.
            // All elements with indices [m, n) are checked, and do not need to be.

            // Already-checked
            var checkedList = new HashSet<int>();

            // Unchecked
            var uncheckedList = new HashSet<int>();

            bool isFirstCheck = true;

            // This is only used for the first-pass since it is reconstructed subsequently.
            var splitBoxCache = new Dictionary<PartitionTreeNode<TCriteria>, TCriteria[]>();

            while(isFirstCheck || uncheckedList.Count > 0) {
                if(isFirstCheck) {
                    // Loop through all the unchecked ones not checked yet.
                    isFirstCheck = false;
                    for(int i = 0; i < m; ++i) {
                        var leftCache = caches[i];

                        // Get the box of the item.
                        var itemBox = boxGetter(leftCache);
                        if (itemBox == null) {
                            continue;
                        }

                        // Case i. These must be added to the unchecked list. This is O(m).
                        // Intersect with all of the unchecked after it.
                        foreach(var index in GetPossibleIntersections(i, itemBox.Value, overallBox, splitBoxCache)) {

                            // Never get the same element intersecting itself. This is O(1) for query.
                            if(index <= i) continue;

                            var rightCache = caches[index];
                            var rightBox = boxGetter(rightCache);
                            // Only items that were actually placed in the tree are returned as
                            // candidates, so rightBox has a value here.
                            if(IntersectCriteria(itemBox.Value, rightBox.Value) != null) {
                                yield return new UnorderedPair<Pair<int, TCache>>(new Pair<int, TCache>(i, leftCache), new Pair<int, TCache>(index, rightCache));

                                if(test != null && index >= m && !checkedList.Contains(index) && !uncheckedList.Contains(index) && test(new Pair<int, int>(i, index))) {
                                    uncheckedList.Add(index);
                                }
                            }
                        }
                    }
                } else {
                    var ordered = new List<int>(uncheckedList);
                    ordered.Sort();
                    uncheckedList.Clear();
                    foreach(var i in ordered) {
                        checkedList.Add(i);
                        var leftCache = caches[i];
                        var itemBox = boxGetter(leftCache);
                        if(itemBox == null) continue;

                        // Case ii. These are all already checked (to the right).

                        // Check the left-side unchecked
                        foreach(var index in GetPossibleIntersections(i, itemBox.Value, overallBox, splitBoxCache)) {
                            // Items below m were already paired with this item on the first pass.
                            if(index < m || index == i || checkedList.Contains(index)) continue;
                            var next = caches[index];
                            var nextBox = boxGetter(next);
                            if(IntersectCriteria(itemBox.Value, nextBox.Value) != null) {
                                yield return new UnorderedPair<Pair<int, TCache>>(new Pair<int, TCache>(i, leftCache), new Pair<int, TCache>(index, next));

                                // test is not null-checked here. This point is only reached when
                                // the first pass queued items, which requires a non-null test.
                                if(!checkedList.Contains(index) && !uncheckedList.Contains(index) && ordered.BinarySearch(index) < 0 && test(new Pair<int, int>(i, index))) {
                                    uncheckedList.Add(index);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
