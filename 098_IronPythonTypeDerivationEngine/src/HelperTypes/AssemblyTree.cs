/*
 * Builds a tree of dotted names in which each node below the root stands for one name segment and
 * may hold a parsed type. Each node records every assembly that added a path through it. AddValue
 * walks the segment array from the root, creating nodes as needed and merging types that land on
 * the same node. Lookups go through DoGetChild, which descends only into nodes that share an
 * assembly with the caller's set and stops at the deepest match, counting the segments it
 * consumed. DoTraverse turns that node into its stored type, a ReflectedAssemblyImport over the
 * node, or null.
 */
using IronPythonTypeDerivationEngine.Types;
using PythonDerivationContracts.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public class AssemblyTree
    {
        /// <summary>
        /// Assemblies that added any path through this node; lookups skip the node when the
        /// caller's set shares none of them. The root starts empty and gains every added assembly.
        /// </summary>
        private readonly HashSet<Assembly> _assemblies;

        private AssemblyTree(AssemblyTree parent, IParsedType value, string name, Assembly assembly)
        {
            Parent = parent;
            Value = value;
            _assemblies = new HashSet<Assembly> { assembly };
            Children = new Dictionary<string, AssemblyTree>();
            Name = name;
        }

        private AssemblyTree()
        {
            Name = "Root";
            Children = new Dictionary<string, AssemblyTree>();
            _assemblies = new HashSet<Assembly>();
        }

        /// <summary>
        /// The root and its direct children return their bare Name, so "Root" never appears in a
        /// full name; for segments ["System","IO"] the IO node yields "System.IO".
        /// </summary>
        public string FullName
        {
            get
            {
                if (Parent?.Parent == null)
                {
                    return Name;
                }
                return Parent.FullName + "." + Name;
            }
        }

        public string Name { get; }

        public IParsedType Value { get; private set; }

        private Dictionary<string, AssemblyTree> Children { get; }

        private AssemblyTree Parent { get; }

        public static AssemblyTree CreateRoot()
        {
            return new AssemblyTree();
        }

        public bool AddValue(IParsedType value, string[] names, Assembly assembly)
        {
            return DoAddValue(value, names, 0, assembly);
        }

        /// <summary>
        /// remaining is null when every segment matched and otherwise holds the unmatched tail.
        /// Example: with System.IO.File stored, ["System","IO","Path"] stops at IO, returns a
        /// ReflectedAssemblyImport over it and leaves ["Path"]. If the first segment misses, the
        /// result is null and remaining holds all the names.
        /// </summary>
        public IParsedType DoTraverse(string[] names, out string[] remaining, ICollection<Assembly> assemblies)
        {
            int index = 0;
            AssemblyTree child = DoGetChild(names, ref index, assemblies);
            remaining = index == names.Length ? null : names.Skip(index).ToArray();
            if (child?.Value != null)
            {
                return child.Value;
            }
            if (child != null)
            {
                return new ReflectedAssemblyImport(child, assemblies);
            }
            return null;
        }

        public AssemblyTree GetChild(string name, ICollection<Assembly> assemblies)
        {
            AssemblyTree child;
            if (!Children.TryGetValue(name, out child) || !assemblies.Any(a => child._assemblies.Contains(a)))
            {
                return null;
            }
            return child;
        }

        /// <summary>
        /// Unlike DoTraverse, this returns a node only when every segment matched.
        /// </summary>
        public AssemblyTree GetChild(string[] names, ICollection<Assembly> assemblies)
        {
            int index = 0;
            AssemblyTree assemblyTree = DoGetChild(names, ref index, assemblies);
            if (index == names.Length && assemblyTree != null)
            {
                return assemblyTree;
            }
            return null;
        }

        public ICollection<AssemblyTree> GetChildren(ICollection<Assembly> assemblies)
        {
            List<AssemblyTree> result = new List<AssemblyTree>();
            foreach (KeyValuePair<string, AssemblyTree> pair in Children)
            {
                // This amounts to requiring at least one shared assembly, so an empty assemblies
                // collection returns no children.
                if (pair.Value != null && !assemblies.All(a => !pair.Value._assemblies.Contains(a)))
                {
                    result.Add(pair.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// The root consumes no segment and passes index 0 to its child, and each non-root node
        /// advances index before reading, so a node's depth equals its segment number. Every node
        /// on the path records the assembly, including the root.
        /// </summary>
        private bool DoAddValue(IParsedType value, string[] names, int index, Assembly assembly)
        {
            _assemblies.Add(assembly);

            if (Parent != null)
            {
                if (++index == names.Length)
                {
                    // A second value at the same path is merged into the stored one through Join;
                    // the new value is used when nothing is stored or Join yields null.
                    Value = (Value?.Join(value as IReflectedMemberInfo)) ?? value;
                    return true;
                }
            }

            // A null segment stops the insertion with false, after the nodes above it have already
            // been created and tagged with the assembly.
            if (!(names[index] is string name))
            {
                return false;
            }

            Children.TryGetValue(name, out AssemblyTree child);
            if (child != null)
            {
                return child.DoAddValue(value, names, index, assembly);
            }

            child = new AssemblyTree(this, null, name, assembly);
            Children[name] = child;
            return child.DoAddValue(value, names, index, assembly);
        }

        /// <summary>
        /// index ends at the number of segments consumed. A non-root node returns itself when the
        /// next segment is null or has no visible child, so a partial match yields the deepest
        /// node; the root returns null in those cases. The root reads names[0] unconditionally, so
        /// names must be non-empty.
        /// </summary>
        private AssemblyTree DoGetChild(string[] names, ref int index, ICollection<Assembly> assemblies)
        {
            if (Parent != null)
            {
                if (!assemblies.Any(_assemblies.Contains))
                {
                    return null;
                }

                if (++index == names.Length)
                {
                    return this;
                }
            }

            if (!(names[index] is string name))
            {
                return Parent != null ? this : (AssemblyTree)null;
            }

            AssemblyTree child = GetChild(name, assemblies);
            if (child == null)
            {
                return Parent != null ? this : (AssemblyTree)null;
            }

            return child.DoGetChild(names, ref index, assemblies);
        }
    }
}
