// Stand-in for the simulation engine's managed solution definition (namespace ApolloSolutionDefinitionManaged: solutions,
// their items and locations, the repositories of a document, materials), a native engine reached through a managed
// wrapper that no registry serves. It keeps in memory what it is given: which solutions exist, which items belong to
// which solution and where each item is located in it. The material library is empty.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloSolutionDefinitionManaged
{
    /// <summary>The physics of a solution, as the program's solution-type mapping names them.</summary>
    public enum SolutionType
    {
        Cfd,
        Structural,
        Thermal,
        ThermalStress,
        HarmonicResponse,
        ElectricConduction,
        ElectroThermal,
        ElectroThermalStress,
        Em,
        EmTransient,
        Emi,
        EmiTransient
    }

    public enum SolutionBehavior
    {
    }

    /// <summary>
    /// The kinds of solution item, numbered as the program's own BoundaryConditionType (165) numbers them, so that a
    /// stored number means the same kind on both sides; GlobalTemperature, which that list lacks, comes after it.
    /// </summary>
    public enum SolutionItemType
    {
        Unknown,
        Temperature,
        HeatFlux,
        HeatFlow,
        Convection,
        FullConvection,
        Velocity,
        Displacement,
        FixedSupport,
        Force = 0x9,
        Pressure,
        Wall,
        Acceleration,
        Symmetry,
        Outflow,
        ElectricPotential,
        RotationalVelocity,
        MaterialAssignment,
        MovingWall,
        FrictionlessSupport,
        Moment,
        MassFlow,
        RotatingWall,
        TotalPressure = 0x18,
        FullConvectionRadiation,
        GaussianPulse,
        SwirlInlet,
        Mass,
        PECSurface,
        LumpedPort,
        Joint,
        CurrentDensity,
        ElectricCurrent,
        ElectricCharge = 0x24,
        ElectricVolumeChargeDensity,
        RemoteForce = 0x22,
        TopologyOptimizationScope,
        InsulatedFace = 100,
        InitialTemperature,
        GlobalTemperature
    }

    /// <summary>Who made a solution item: the user (callers spell it User and UserCreated) or the system.</summary>
    public enum SolutionItemCreator
    {
        User = 0,
        UserCreated = User,
        SYSTEM = 1
    }

    public class SolutionWrapper
    {
        public SolutionWrapper()
        {
        }

        public SolutionWrapper(SolutionType solutionType, SolutionBehavior solutionBehavior)
        {
            SolutionType = solutionType;
            SolutionBehavior = solutionBehavior;
        }

        public string Name { get; set; }

        public SolutionType SolutionType { get; set; }

        public SolutionBehavior SolutionBehavior { get; set; }
    }

    /// <summary>One item (a load, a support, a material assignment...) of a solution; it keeps the values it is given.</summary>
    public class SolutionItemWrapper : IDisposable
    {
        public SolutionItemWrapper()
        {
        }

        protected SolutionItemWrapper(SolutionItemType itemType)
        {
            ItemType = itemType;
        }

        public string Name { get; set; }

        public SolutionItemType ItemType { get; }

        public SolutionItemCreator Creator { get; set; } = SolutionItemCreator.User;

        public void Dispose()
        {
        }
    }

    public class LocationBase
    {
    }

    /// <summary>A face of a part, or every face of it (or of every part) where AllSurfaces stands for the id.</summary>
    public class SurfaceLocationWrapper : LocationBase
    {
        /// <summary>No real part or face takes this id: part and face ids count up from 0.</summary>
        public const uint AllSurfaces = uint.MaxValue;

        public SurfaceLocationWrapper(uint partId, uint surfaceId)
        {
            PartId = partId;
            SurfaceId = surfaceId;
        }

        public uint PartId { get; }

        public uint SurfaceId { get; }

        public override bool Equals(object obj) => obj is SurfaceLocationWrapper other && other.PartId == PartId && other.SurfaceId == SurfaceId;

        public override int GetHashCode() => PartId.GetHashCode() * 31 + SurfaceId.GetHashCode();
    }

    /// <summary>A whole part, or every part where AllParts stands for the id.</summary>
    public class PartLocationWrapper : LocationBase
    {
        /// <summary>No real part takes this id: part ids count up from 0.</summary>
        public const uint AllParts = uint.MaxValue;

        public static PartLocationWrapper AllPartsLocation { get; } = new PartLocationWrapper(AllParts);

        public PartLocationWrapper(uint partId)
        {
            PartId = partId;
        }

        public uint PartId { get; }

        public override bool Equals(object obj) => obj is PartLocationWrapper other && other.PartId == PartId;

        public override int GetHashCode() => PartId.GetHashCode();
    }

    /// <summary>A point in space.</summary>
    public class PointLocationWrapper : LocationBase
    {
        public PointLocationWrapper(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public override bool Equals(object obj) => obj is PointLocationWrapper other && other.X == X && other.Y == Y && other.Z == Z;

        public override int GetHashCode() => (X.GetHashCode() * 31 + Y.GetHashCode()) * 31 + Z.GetHashCode();
    }

    /// <summary>A remote source point acting on target locations.</summary>
    public class RemoteSourceLocationWrapper : LocationBase
    {
        public RemoteSourceLocationWrapper(PointLocationWrapper source, IEnumerable<LocationBase> targets)
        {
            Source = source;
            Targets = (targets ?? Enumerable.Empty<LocationBase>()).ToList();
        }

        public PointLocationWrapper Source { get; }

        public IEnumerable<LocationBase> Targets { get; }

        public override bool Equals(object obj) => obj is RemoteSourceLocationWrapper other && Equals(other.Source, Source) && other.Targets.SequenceEqual(Targets);

        public override int GetHashCode() => Source?.GetHashCode() ?? 0;
    }

    /// <summary>The whole model; there is one.</summary>
    public class GlobalLocationWrapper : LocationBase
    {
        public static GlobalLocationWrapper Instance { get; } = new GlobalLocationWrapper();

        GlobalLocationWrapper()
        {
        }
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
