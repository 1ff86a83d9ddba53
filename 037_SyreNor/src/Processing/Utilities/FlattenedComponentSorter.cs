using System.Collections.Generic;
using SyreNor.TransferComponents;
using OblaLio.Api.V23;

namespace SyreNor.Processing.Utilities
{
    /// <summary>
    /// A sorting utility that positions flattened components in reverse-depth order. This is needed
    /// to ensure that master occurrence instances are positioned first.
    /// </summary>
    internal static class FlattenedComponentSorter
    {
        /// <summary>
        /// Positions flattened components in reverse-depth order so that higher depth (lower in assembly tree)
        /// comes before lower depth (higher in assembly tree). Furthermore, all exploded components
        /// of the same part will be placed together in the resulting list.
        /// </summary>
        /// <param name="unsortedComponents">A list of transfer components to be sorted relative to their OblaLio tree depth.</param>
        /// <returns>A depth-sorted list of components.</returns>
        public static List<ITransferComponent> Sort(List<ITransferComponent> unsortedComponents)
        {
            // Components that are not TransferPartComponent are never added here, so they are
            // absent from the returned list.
            List<ITransferComponent> sortedComponents = new List<ITransferComponent>();

            // Grouping walks the depth-sorted order, so each part's group lists its occurrences
            // deepest first.
            List<ITransferComponent> sortedByDepth = SortReverseBreadthFirst(unsortedComponents);

            // OblaLio requires that any exploded instances of the same part must be added back-to-back,
            // otherwise an error will occur. Therefore, reorder in correct order.
            Dictionary<IPart, List<TransferPartComponent>> partToSameTypeList = new Dictionary<IPart, List<TransferPartComponent>>();

            // Every part occurrence is recorded here, which guarantees that the lookup by
            // PartMaster further down always finds a key.
            foreach (ITransferComponent flattenedComponent in sortedByDepth)
            {
                if (flattenedComponent is TransferPartComponent component)
                {
                    IPart master = component.PartMaster;

                    if (!partToSameTypeList.ContainsKey(master))
                    {
                        partToSameTypeList.Add(master, new List<TransferPartComponent>());
                    }

                    partToSameTypeList[master].Add(component);
                }
            }

            // The input order sets the order of the groups. A group is placed where the first of
            // its occurrences appears in the original list.
            foreach (ITransferComponent unsortedComponent in unsortedComponents)
            {
                // The whole group was added when its first member was reached. The later members
                // are already present and are skipped here, so no duplicates occur. List.Contains
                // is a linear scan, which makes this loop quadratic in the number of components.
                if (!sortedComponents.Contains(unsortedComponent))
                {
                    if (unsortedComponent is TransferPartComponent decomposedPartOccurence)
                    {
                        List<TransferPartComponent> sameTypeList = partToSameTypeList[decomposedPartOccurence.PartMaster];
                        // All occurrences that share a PartMaster are appended together, which
                        // keeps exploded copies of one part back to back.
                        sortedComponents.AddRange(sameTypeList);
                    }
                }
            }

            return sortedComponents;
        }

        /// <summary>
        /// Sorts a list of components such that they are ordered in reverse breadth first order.
        /// This means that when serialized out in a flattened list, components are placed in the list
        /// such that they are added in the same order as they would be added when doing a breadth-wide (in-order)
        /// pre-order traversal of the assembly tree.
        /// <para/>
        /// For example, consider the following tree structure:
        /// <para/>
        ///     node01
        ///         node02
        ///             node03
        ///         node04
        ///             node05
        ///                 node06
        ///                     node07
        ///                 node08
        ///                     node09
        ///                         node10
        /// <para/>
        /// Above, nodes are labeled numerically in the same order in which they would be visited in a pre-order traversal.
        /// If the nodes are represented in a flattened format:
        /// <para/>
        /// [node01, node02, node03, node04, node05, node06, node07, node08, node09, node10]
        /// <para/>
        /// Then the nodes are guaranteed to appear in the same order as they would during a traversal, from top to bottom,
        /// left to right.
        /// <para/>
        /// In this form, deepest parent nodes always appear first, and since it is certain that the child node information is complete
        /// if a node's parent visited first, nodes can be properly reconstructed from the flattened form.
        /// An alternative ordering that does not satisfy this property would be the following, where flattened node ordering
        /// does not exactly match the traversal order:
        /// <para/>
        /// [node09, node10, node08, node07, node06, node03, node02, node01, node05, node04]
        /// <para/>
        /// </summary>
        /// <param name="unsortedComponents">A list of transfer components to be sorted relative to their OblaLio tree depth.</param>
        /// <returns>A list of components, sorted in reverse breadth first order.</returns>
        private static List<ITransferComponent> SortReverseBreadthFirst(List<ITransferComponent> unsortedComponents)
        {
            List<ITransferComponent> sortedComponents = new List<ITransferComponent>();

            // Keep track of which indices in the list correspond to which depth. This allows us to properly place
            // new components at the correct index, or insert a new depth.
            // The current algorithm relies on the fact that the unsortedComponents list is already sorted
            // in breadth-first order, with children components ordered just like their parent nodes.
            // Note: A Dictionary typically does not maintain the order in which elements are read/written,
            // but since every write only ever adds new values (never removes or updates), and we 
            // guarantee that there will never be duplicate keys, it is actually safe to insert in a Dictionary
            // and then iterate their order again later.
            Dictionary<uint, int> depthToNewestIndex = new Dictionary<uint, int>();

            // Each component is inserted at a position computed from the newest index recorded for
            // its depth, and from the indices of deeper levels.
            foreach (ITransferComponent flattenedComponent in unsortedComponents)
            {
                // A depth not seen before, with no deeper entries, goes to the front. For example,
                // depths [0,1,2] arriving in that order insert at 0, then 0, then 0, which gives
                // [2,1,0].
                int newIndex = 0;

                if (depthToNewestIndex.ContainsKey(flattenedComponent.Depth))
                {
                    // Flattened component should be added to the end of the list of other components of the same depth.
                    // Increment the index so that the new component is placed in the correct spot.
                    newIndex = depthToNewestIndex[flattenedComponent.Depth] + 1;
                }
                else
                {
                    foreach (KeyValuePair<uint, int> depthIndexPair in depthToNewestIndex)
                    {
                        // A child component of a node always comes physically after the node in the list, since the list
                        // is currently sorted in breadth-first order. This means that any nodes of depthIndexPair.key,
                        // or any nodes of lesser depth, would be located in the list physically before this component.
                        // Since we are iterating in-order of indices, we can safely update the index accordingly.
                        if (flattenedComponent.Depth < depthIndexPair.Key && newIndex <= depthIndexPair.Value)
                        {
                            newIndex = depthIndexPair.Value + 1;
                        }
                    }
                }

                // Insert shifts later items one step right. Indices stored for other depths at or
                // after the insertion point are moved along with them.
                sortedComponents.Insert(newIndex, flattenedComponent);
                foreach (uint depth in new List<uint>(depthToNewestIndex.Keys))
                {
                    if (depthToNewestIndex[depth] >= newIndex)
                    {
                        depthToNewestIndex[depth]++;
                    }
                }

                // Update deepest depth index mapping.
                if (!depthToNewestIndex.ContainsKey(flattenedComponent.Depth))
                {
                    depthToNewestIndex.Add(flattenedComponent.Depth, newIndex);
                }
                else
                {
                    // The stored index only ever grows, so it tracks the rightmost position
                    // written for this depth.
                    if (depthToNewestIndex[flattenedComponent.Depth] < newIndex)
                    {
                        depthToNewestIndex[flattenedComponent.Depth] = newIndex;
                    }
                }
            }

            return sortedComponents;
        }
    }
}
