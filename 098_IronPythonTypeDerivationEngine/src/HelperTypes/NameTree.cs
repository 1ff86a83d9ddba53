/*
 * Stores values in a tree keyed by name paths, where each node owns a dictionary of children by
 * name segment. Adding walks from the root, creating one node per missing segment, and stores the
 * value in the last node. Lookups walk the same way and stop at the first missing segment, so
 * callers get either the exact node or the deepest matching prefix plus the unmatched rest. These
 * methods never set the root's own value, and full names leave the root out.
 */
using System.Collections.Generic;
using System.Linq;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    class NameTree<T> where T : class
    {
        protected NameTree()
        {
            Parent = null;
            Name = "Root";
            Value = default(T);
            Children = new Dictionary<string, NameTree<T>>();
        }

        protected NameTree(NameTree<T> parent, string name, T value)
        {
            Parent = parent;
            Name = name;
            Value = value;
            Children = new Dictionary<string, NameTree<T>>();
        }

        /// <summary>
        /// Joins segment names with dots, starting at the first level below the root: for the path
        /// a, b, c, node c gives "a.b.c", a first-level node gives just its name, and the root
        /// gives "Root".
        /// </summary>
        public string FullName =>
            Parent?.Parent == null ? Name : Parent.FullName + "." + Name;

        public string Name { get; }

        public T Value { get; protected set; }

        protected Dictionary<string, NameTree<T>> Children { get; }

        protected NameTree<T> Parent { get; }

        public static NameTree<T> CreateRoot()
        {
            return new NameTree<T>();
        }

        public bool AddValue(T value, params string[] names)
        {
            return DoAddValue(value, names, 0);
        }

        /// <summary>
        /// Returns the deepest node matching a prefix of names and sets remaining to the unmatched
        /// tail, or to null when every name matched. For a tree holding a.b, the names a, b, c give
        /// node b with remaining [c]. If the first name is unknown or null, the result is null.
        /// names needs at least one element because the root reads names[0].
        /// </summary>
        public NameTree<T> DoTraverse(string[] names, out string[] remaining)
        {
            var index = 0;
            var result = DoGetChild(names, ref index);

            remaining = index == names.Length ? null : names.Skip(index).ToArray();
            return result;
        }

        public ICollection<T> GetAllValues()
        {
            var all = new List<T>();
            CreateList(all);

            return all;
        }

        public NameTree<T> GetChild(string name)
        {
            Children.TryGetValue(name, out var child);
            return child;
        }

        public IEnumerable<NameTree<T>> GetChildren()
        {
            // The dictionary's value collection reflects later additions to this node.
            return Children.Values;
        }

        public T GetValue(string[] names)
        {
            var index = 0;
            var child = DoGetChild(names, ref index);

            // DoGetChild returns a node even for a partial match, so the index check is what
            // rejects prefixes: with only a.b stored, a, b, c yields null rather than b's value.
            if (index == names.Length && child != null)
            {
                return child.Value;
            }

            return default;
        }

        protected virtual bool DoAddValue(T value, string[] names, int index)
        {
            // Only non-root nodes advance index on entry, so after the increment names[index]
            // names the next child. Reaching the end means this node is the target, and any value
            // already there is overwritten.
            if (Parent != null)
            {
                if (++index == names.Length)
                {
                    Value = value;
                    return true;
                }
            }

            var name = names[index];

            // Nodes already created for earlier segments stay in the tree when a later segment is
            // null.
            if (name == null)
            {
                return false;
            }

            var child = GetChild(name);

            if (child != null)
            {
                return child.DoAddValue(value, names, index);
            }
            
            child = new NameTree<T>(this, name, default);
            Children[name] = child;

            return child.DoAddValue(value, names, index);
        }

        private void CreateList(List<T> list)
        {
            if (Value != null)
            {
                list.Add(Value);
            }

            foreach (var child in Children)
            {
                // child is a dictionary entry whose Value is the subtree. Values come out parent
                // first, then children in dictionary order, and null values are skipped.
                child.Value?.CreateList(list);
            }
        }

        private NameTree<T> DoGetChild(string[] names, ref int index)
        {
            // Uses the same index convention as DoAddValue. On return, index counts the names
            // matched, which DoTraverse and GetValue compare with names.Length.
            if (Parent != null)
            {
                if (++index == names.Length)
                {
                    return this;
                }
            }

            var name = names[index];

            if (name == null)
            {
                // A null or unknown segment ends the walk here: the root reports no match with
                // null, and any other node returns itself as the deepest match.
                return Parent == null ? null : this;
            }

            var child = GetChild(name);

            if (child == null)
            {
                return Parent == null ? null : this;
            }

            return child.DoGetChild(names, ref index);
        }
    }
}
