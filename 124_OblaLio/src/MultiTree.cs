/*
 * Builds a directed graph over a set of items, where a caller-supplied predicate decides whether
 * one item is a child of another. Adding or removing items only sets a dirty flag. The first query
 * after that rebuilds all parent and child links by testing every ordered pair, then gives each
 * node a depth. Cycles are detected during this depth pass, and they make the whole graph invalid:
 * root queries then return empty and depth queries throw.
 */
using System;
using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Collections;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class MultiTree<T> : IMultiTree<T>, ICollection<T>, IEnumerable<T>, IEnumerable where T : class
    {
        private readonly IList<T> rootNodes = new List<T>();
        /// <summary>
        /// Called as comparer(a, b); true makes b a child of a.
        /// </summary>
        private readonly IsChildDelegate<T> comparer;
        private readonly IDictionary<T, MultiTree<T>.GraphNode> nodeDictionary = (IDictionary<T, MultiTree<T>.GraphNode>)new Dictionary<T, MultiTree<T>.GraphNode>();
        /// <summary>
        /// isValid is recomputed by every rebuild and cleared when a cycle is found. needsUpdate
        /// starts true so the first query builds the graph.
        /// </summary>
        private bool isValid = true;
        private bool needsUpdate = true;

        public MultiTree(IsChildDelegate<T> comparer)
        {
            this.comparer = comparer;
        }

        public MultiTree(ICollection<T> items, IsChildDelegate<T> comparer)
          : this(comparer)
        {
            foreach (T obj in (IEnumerable<T>)items)
                this.Add(obj);
        }

        /// <summary>
        /// Marks a node and everything reachable below it with depth -3; the early return on -3
        /// stops the walk from looping through a cycle.
        /// </summary>
        private void SetError(T item)
        {
            MultiTree<T>.GraphNode graphNode = this.nodeDictionary[item];
            if (graphNode.Depth == -3)
                return;
            graphNode.Depth = -3;
            foreach (T child in (IEnumerable<T>)graphNode.Children)
                this.SetError(child);
        }

        /// <summary>
        /// Depth -1 means unvisited, -2 means on the current recursion path, and -3 means error. A
        /// node already at a greater depth is not revisited, so each node ends with the length of
        /// its longest chain of ancestors. For example, if A is parent of B and C, and B is parent
        /// of C, then C is reached at depth 1 from A and again at depth 2 through B, and keeps 2.
        /// Reaching a node that is still marked -2 means a cycle, which invalidates the graph.
        /// </summary>
        private void SetDepth(T item, int depth)
        {
            MultiTree<T>.GraphNode graphNode = this.nodeDictionary[item];
            if (graphNode.Depth == -3)
                return;
            if (graphNode.Depth == -2)
            {
                this.SetError(item);
                this.isValid = false;
            }
            else
            {
                if (depth < graphNode.Depth)
                    return;
                graphNode.Depth = -2;
                foreach (T child in (IEnumerable<T>)graphNode.Children)
                    this.SetDepth(child, depth + 1);
                graphNode.Depth = depth;
            }
        }

        /// <summary>
        /// The flag is cleared only after Update returns, so queries made inside Update do not
        /// trigger another rebuild.
        /// </summary>
        private void CheckUpdate()
        {
            if (this.needsUpdate)
                this.Update();
            this.needsUpdate = false;
        }

        /// <summary>
        /// Resets depths and links and clears the cached roots, which rebuilds the graph entirely
        /// from nodeDictionary, at a cost of n squared predicate calls.
        /// </summary>
        private void Update()
        {
            this.isValid = true;
            this.rootNodes.Clear();
            foreach (MultiTree<T>.GraphNode graphNode in (IEnumerable<MultiTree<T>.GraphNode>)this.nodeDictionary.Values)
            {
                graphNode.Depth = -1;
                graphNode.Children.Clear();
                graphNode.Parents.Clear();
            }
            foreach (KeyValuePair<T, MultiTree<T>.GraphNode> keyValuePair in (IEnumerable<KeyValuePair<T, MultiTree<T>.GraphNode>>)this.nodeDictionary)
            {
                T item1 = keyValuePair.Key;
                foreach (T item2 in (IEnumerable<T>)this.nodeDictionary.Keys)
                {
                    // Reference equality skips self-pairs, so an item is never its own child even
                    // if the predicate would say so.
                    if (!object.ReferenceEquals((object)item2, (object)item1) && this.comparer(item1, item2))
                    {
                        keyValuePair.Value.Children.Add(item2);
                        this.nodeDictionary[item2].Parents.Add(item1);
                    }
                }
            }
            // Every node is seeded at depth 0; nodes with parents are then raised when they are
            // reached from those parents.
            foreach (T item in (IEnumerable<T>)this.nodeDictionary.Keys)
                this.SetDepth(item, 0);
        }

        public bool IsValid
        {
            get
            {
                this.CheckUpdate();
                return this.isValid;
            }
        }

        /// <summary>
        /// The item argument is not used. Roots are the depth-0 nodes and are gathered lazily into
        /// a list that stays cached until the next rebuild clears it.
        /// </summary>
        public ICollection<T> RootNodes(T item)
        {
            this.CheckUpdate();
            if (!this.isValid)
                return (ICollection<T>)EmptyCollection<T>.Default;
            if (this.rootNodes.Count == 0)
            {
                foreach (KeyValuePair<T, MultiTree<T>.GraphNode> keyValuePair in (IEnumerable<KeyValuePair<T, MultiTree<T>.GraphNode>>)this.nodeDictionary)
                {
                    if (keyValuePair.Value.Depth == 0)
                        this.rootNodes.Add(keyValuePair.Key);
                }
            }
            return this.rootNodes;
        }

        public ICollection<T> GetChildren(T item)
        {
            this.CheckUpdate();
            MultiTree<T>.GraphNode graphNode;
            if (this.nodeDictionary.TryGetValue(item, out graphNode))
                return (ICollection<T>)graphNode.Children;
            return (ICollection<T>)EmptyCollection<T>.Default;
        }

        public ICollection<T> GetParents(T item)
        {
            this.CheckUpdate();
            MultiTree<T>.GraphNode graphNode;
            if (this.nodeDictionary.TryGetValue(item, out graphNode))
                return (ICollection<T>)graphNode.Parents;
            return (ICollection<T>)EmptyCollection<T>.Default;
        }

        /// <summary>
        /// Throws when the graph holds a cycle; returns -1 for an item not in the tree.
        /// </summary>
        public int GetDepth(T item)
        {
            this.CheckUpdate();
            if (!this.IsValid)
                throw Error.UnexpectedCaseException("!IsValid");
            MultiTree<T>.GraphNode graphNode;
            if (this.nodeDictionary.TryGetValue(item, out graphNode))
                return graphNode.Depth;
            return -1;
        }

        /// <summary>
        /// Duplicates are ignored, but the graph is still marked for rebuild.
        /// </summary>
        public void Add(T item)
        {
            if (!this.nodeDictionary.ContainsKey(item))
                this.nodeDictionary.Add(item, new MultiTree<T>.GraphNode());
            this.needsUpdate = true;
        }

        public void Clear()
        {
            this.nodeDictionary.Clear();
            this.needsUpdate = true;
        }

        public bool Contains(T item)
        {
            return this.nodeDictionary.Keys.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            this.nodeDictionary.Keys.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this.nodeDictionary.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Marks a rebuild even when the item was absent.
        /// </summary>
        public bool Remove(T item)
        {
            this.needsUpdate = true;
            return this.nodeDictionary.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.nodeDictionary.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Per-item graph data, filled only by Update. The child and parent lists are created on
        /// first access.
        /// </summary>
        private class GraphNode
        {
            private int depth;
            private List<T> children;
            private List<T> parents;

            public int Depth
            {
                get
                {
                    return this.depth;
                }
                set
                {
                    this.depth = value;
                }
            }

            public IList<T> Children
            {
                get
                {
                    if (this.children == null)
                        this.children = new List<T>();
                    return (IList<T>)this.children;
                }
            }

            public IList<T> Parents
            {
                get
                {
                    if (this.parents == null)
                        this.parents = new List<T>();
                    return (IList<T>)this.parents;
                }
            }
        }
    }
}
