using System.Collections.Generic;
using System.Linq;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The dependency graph of a feature track. A depender is a child of each dependee it uses:
    /// walking down goes from a block to the blocks that use it, walking up to the blocks it uses.
    /// Parameters that depend on other parameters of their own block are kept apart.
    /// </summary>
    public class FeatureTrackDependencyTracker : IFeatureTrackDependencyTracker
    {
        readonly Dictionary<IFeatureTrackMoniker, HashSet<IFeatureTrackMoniker>> _parents = new Dictionary<IFeatureTrackMoniker, HashSet<IFeatureTrackMoniker>>();
        readonly Dictionary<IFeatureTrackMoniker, HashSet<IFeatureTrackMoniker>> _children = new Dictionary<IFeatureTrackMoniker, HashSet<IFeatureTrackMoniker>>();
        readonly Dictionary<IParameterContainer, HashSet<IParameterContainer>> _selfDependencies = new Dictionary<IParameterContainer, HashSet<IParameterContainer>>();

        static HashSet<T> Get<T>(Dictionary<T, HashSet<T>> map, T key)
        {
            if (!map.TryGetValue(key, out var set))
            {
                set = new HashSet<T>();
                map[key] = set;
            }
            return set;
        }

        public ISet<IParameterContainer> GetSelfDependencies(IParameterContainer parameter)
        {
            return _selfDependencies.TryGetValue(parameter, out var set) ? new HashSet<IParameterContainer>(set) : new HashSet<IParameterContainer>();
        }

        public void ClearSelfDependencies(IParameterContainer depender)
        {
            _selfDependencies.Remove(depender);
        }

        /// <summary>
        /// False when the dependee already depends on the depender, which would close a loop.
        /// </summary>
        public bool TrySetSelfDependencies(IParameterContainer depender, IParameterContainer dependee)
        {
            if (depender == dependee || ReachesSelf(dependee, depender, new HashSet<IParameterContainer>()))
                return false;
            Get(_selfDependencies, depender).Add(dependee);
            return true;
        }

        bool ReachesSelf(IParameterContainer from, IParameterContainer target, HashSet<IParameterContainer> seen)
        {
            if (!seen.Add(from) || !_selfDependencies.TryGetValue(from, out var set))
                return false;
            return set.Contains(target) || set.Any(p => ReachesSelf(p, target, seen));
        }

        public IList<IBlockBase> BreadthFirstSearch(IFeatureTrackMoniker block, IFeatureTrackBlockContext context)
        {
            var order = new List<IFeatureTrackMoniker>();
            var seen = new HashSet<IFeatureTrackMoniker> { block };
            var queue = new Queue<IFeatureTrackMoniker>();
            queue.Enqueue(block);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                order.Add(node);
                foreach (var child in GetChildren(node))
                {
                    if (seen.Add(child))
                        queue.Enqueue(child);
                }
            }
            return Resolve(order, context);
        }

        public IList<IBlockBase> DepthFirstSearch(IFeatureTrackMoniker block, IFeatureTrackBlockContext context)
        {
            var order = new List<IFeatureTrackMoniker>();
            Visit(block, new HashSet<IFeatureTrackMoniker>(), order);
            return Resolve(order, context);
        }

        void Visit(IFeatureTrackMoniker node, HashSet<IFeatureTrackMoniker> seen, List<IFeatureTrackMoniker> order)
        {
            if (!seen.Add(node))
                return;
            order.Add(node);
            foreach (var child in GetChildren(node))
                Visit(child, seen, order);
        }

        static IList<IBlockBase> Resolve(IEnumerable<IFeatureTrackMoniker> monikers, IFeatureTrackBlockContext context)
        {
            var blocks = new List<IBlockBase>();
            foreach (var moniker in monikers)
            {
                if (context.BlockTracker.TryGetBlock(moniker, out IBlockBase block) && !blocks.Contains(block))
                    blocks.Add(block);
            }
            return blocks;
        }

        public ISet<IBlockBase> GetChildrenBlocks(IFeatureTrackMoniker block, IFeatureTrackBlockContext context)
        {
            return new HashSet<IBlockBase>(Resolve(GetChildren(block), context));
        }

        /// <summary>
        /// Replaces what the depender uses; false (and no change) when that would close a loop.
        /// </summary>
        public bool TrySetDependencies(IFeatureTrackMoniker depender, ISet<IFeatureTrackMoniker> dependees)
        {
            var down = WalkDown(depender);
            if (dependees.Any(d => d.Equals(depender) || down.Contains(d)))
                return false;
            foreach (var old in GetParents(depender))
                Get(_children, old).Remove(depender);
            _parents[depender] = new HashSet<IFeatureTrackMoniker>(dependees);
            foreach (var dependee in dependees)
                Get(_children, dependee).Add(depender);
            return true;
        }

        public bool TryAddDependency(IFeatureTrackMoniker depender, IFeatureTrackMoniker dependee)
        {
            if (depender.Equals(dependee) || WalkDown(depender).Contains(dependee))
                return false;
            Get(_parents, depender).Add(dependee);
            Get(_children, dependee).Add(depender);
            return true;
        }

        public bool HasDependency(IFeatureTrackMoniker depender, IFeatureTrackMoniker dependee)
        {
            return WalkUp(depender).Contains(dependee);
        }

        /// <summary>
        /// Takes the node out of the graph, with its links to what it uses and to what uses it.
        /// </summary>
        public void RemoveDown(IFeatureTrackMoniker node)
        {
            foreach (var parent in GetParents(node))
                Get(_children, parent).Remove(node);
            foreach (var child in GetChildren(node))
                Get(_parents, child).Remove(node);
            _parents.Remove(node);
            _children.Remove(node);
        }

        public ISet<IFeatureTrackMoniker> WalkDown(IFeatureTrackMoniker node)
        {
            return Walk(node, _children);
        }

        public ISet<IFeatureTrackMoniker> WalkUp(IFeatureTrackMoniker node)
        {
            return Walk(node, _parents);
        }

        static ISet<IFeatureTrackMoniker> Walk(IFeatureTrackMoniker node, Dictionary<IFeatureTrackMoniker, HashSet<IFeatureTrackMoniker>> map)
        {
            var result = new HashSet<IFeatureTrackMoniker>();
            var stack = new Stack<IFeatureTrackMoniker>();
            stack.Push(node);
            while (stack.Count > 0)
            {
                if (!map.TryGetValue(stack.Pop(), out var next))
                    continue;
                foreach (var n in next)
                {
                    if (result.Add(n))
                        stack.Push(n);
                }
            }
            return result;
        }

        public ISet<IFeatureTrackMoniker> GetParents(IFeatureTrackMoniker node)
        {
            return _parents.TryGetValue(node, out var set) ? new HashSet<IFeatureTrackMoniker>(set) : new HashSet<IFeatureTrackMoniker>();
        }

        public ISet<IFeatureTrackMoniker> GetChildren(IFeatureTrackMoniker node)
        {
            return _children.TryGetValue(node, out var set) ? new HashSet<IFeatureTrackMoniker>(set) : new HashSet<IFeatureTrackMoniker>();
        }
    }
}
