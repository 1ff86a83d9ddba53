using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Controls.Tree
{
    /// <summary>
    /// Walks an <see cref="IMelmedexVirtualizedDataSource{T}"/> by path (the root index, then the child index at each
    /// level), in display order: a node, then its children when it is expanded (or always, when collapsed nodes are
    /// included), then its next sibling, then the next sibling of its nearest ancestor that has one.
    /// </summary>
    public static class MelmedexVirtualizedDataSourceExtensions
    {
        /// <summary>
        /// Gets the node at <paramref name="path"/>, or the default value when the path names no node.
        /// </summary>
        public static T GetNode<T>(this IMelmedexVirtualizedDataSource<T> source, List<int> path)
        {
            if (path == null || path.Count == 0 || path[0] < 0 || path[0] >= source.GetRootCount())
            {
                return default;
            }

            T node = source.GetRoot(path[0]);
            for (int i = 1; i < path.Count; i++)
            {
                if (node == null || path[i] < 0 || path[i] >= source.GetChildCount(node))
                {
                    return default;
                }

                node = source.GetChild(node, path[i]);
            }

            return node;
        }

        /// <summary>
        /// Gives the node at <paramref name="path"/> in <paramref name="element"/> and moves the path on to the next
        /// node in display order. Returns false, leaving the path as it is, when there is no next node.
        /// </summary>
        public static bool IterateNext<T>(this IMelmedexVirtualizedDataSource<T> source, ref List<int> path, out T element, bool includeCollapsed = false)
        {
            element = source.GetNode(path);
            List<int> next = NextPath(source, path, element, includeCollapsed);
            if (next == null)
            {
                return false;
            }

            path = next;
            return true;
        }

        /// <summary>
        /// Searches from <paramref name="path"/> on, collapsed nodes included, for the next node that meets
        /// <paramref name="criteria"/>. When one is found it is given in <paramref name="node"/>, the path is moved past
        /// it (to an empty path after the last node) and the result is true; otherwise the result is false.
        /// </summary>
        public static bool SearchNext<T>(this IMelmedexVirtualizedDataSource<T> source, ref List<int> path, string criteria, out T node)
        {
            while (path != null && path.Count > 0)
            {
                T current = source.GetNode(path);
                path = NextPath(source, path, current, true) ?? new List<int>();
                if (current != null && source.MeetsSearchCriteria(current, criteria))
                {
                    node = current;
                    return true;
                }
            }

            node = default;
            return false;
        }

        private static List<int> NextPath<T>(IMelmedexVirtualizedDataSource<T> source, List<int> path, T node, bool includeCollapsed)
        {
            if (path == null || path.Count == 0 || node == null)
            {
                return null;
            }

            if ((includeCollapsed || source.GetExpanded(node)) && source.GetChildCount(node) > 0)
            {
                return new List<int>(path) { 0 };
            }

            var next = new List<int>(path);
            while (next.Count > 0)
            {
                int last = next.Count - 1;
                int siblingCount = last == 0 ? source.GetRootCount() : source.GetChildCount(source.GetNode(next.GetRange(0, last)));
                if (next[last] + 1 < siblingCount)
                {
                    next[last]++;
                    return next;
                }

                next.RemoveAt(last);
            }

            return null;
        }
    }
}
