// Stand-in for the simulation engine's managed solution definition (namespace ApolloSolutionDefinitionManaged: solutions,
// their items and locations, the repositories of a document, materials), a native engine reached through a managed
// wrapper that no registry serves. It keeps in memory what it is given: which solutions exist, which items belong to
// which solution and where each item is located in it. The material library is empty.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloSolutionDefinitionManaged
{
    public enum SolutionType
    {
    }

    public enum SolutionBehavior
    {
    }

    public enum SolutionItemType
    {
    }

    public class SolutionWrapper
    {
    }

    public class SolutionItemWrapper
    {
    }

    public class LocationBase
    {
    }

    public class SurfaceLocationWrapper : LocationBase
    {
    }

    public class PartLocationWrapper : LocationBase
    {
    }

    public class Material
    {
    }

    public class MaterialRepository
    {
        internal List<Material> Materials { get; } = new List<Material>();
    }

    /// <summary>The solutions of one document.</summary>
    public class SolutionRepository
    {
        internal List<SolutionWrapper> Solutions { get; } = new List<SolutionWrapper>();

        internal event Action<SolutionWrapper> Removed;

        public void Remove(SolutionWrapper solution)
        {
            if (Solutions.Remove(solution))
            {
                Removed?.Invoke(solution);
            }
        }
    }

    /// <summary>Which items belong to which solution, in the order they were added.</summary>
    public class SolutionItemRepository
    {
        readonly Dictionary<SolutionWrapper, List<SolutionItemWrapper>> items = new Dictionary<SolutionWrapper, List<SolutionItemWrapper>>();

        public void AddToSolution(SolutionItemWrapper item, SolutionWrapper solution)
        {
            if (!items.TryGetValue(solution, out var list))
            {
                items[solution] = list = new List<SolutionItemWrapper>();
            }

            if (!list.Contains(item))
            {
                list.Add(item);
            }
        }

        public IEnumerable<SolutionItemWrapper> GetSolutionItems(SolutionWrapper solution)
        {
            return items.TryGetValue(solution, out var list) ? list.ToList() : new List<SolutionItemWrapper>();
        }

        internal bool Remove(SolutionItemWrapper item, SolutionWrapper solution)
        {
            return items.TryGetValue(solution, out var list) && list.Remove(item);
        }

        internal void Clear(SolutionWrapper solution) => items.Remove(solution);
    }

    /// <summary>Where each item of a solution is located.</summary>
    public class LocationRepository
    {
        readonly Dictionary<Tuple<SolutionItemWrapper, SolutionWrapper>, List<LocationBase>> locations = new Dictionary<Tuple<SolutionItemWrapper, SolutionWrapper>, List<LocationBase>>();

        public IEnumerable<LocationBase> GetLocationsForItem(SolutionItemWrapper item, SolutionWrapper solution)
        {
            return locations.TryGetValue(Tuple.Create(item, solution), out var list) ? list.ToList() : new List<LocationBase>();
        }

        internal void Set(SolutionItemWrapper item, SolutionWrapper solution, IEnumerable<LocationBase> itemLocations)
        {
            locations[Tuple.Create(item, solution)] = itemLocations.ToList();
        }

        internal void Remove(SolutionItemWrapper item, SolutionWrapper solution) => locations.Remove(Tuple.Create(item, solution));

        internal void Clear(SolutionWrapper solution)
        {
            foreach (var key in locations.Keys.Where(k => Equals(k.Item2, solution)).ToList())
            {
                locations.Remove(key);
            }
        }
    }

    public class SolutionDefinitionRepositoryContext
    {
        public SolutionDefinitionRepositoryContext()
        {
            SolutionRepo.Removed += solution =>
            {
                SolutionItemRepo.Clear(solution);
                LocationRepo.Clear(solution);
            };
        }

        public SolutionRepository SolutionRepo { get; } = new SolutionRepository();
        public SolutionItemRepository SolutionItemRepo { get; } = new SolutionItemRepository();
        public LocationRepository LocationRepo { get; } = new LocationRepository();
    }
}
