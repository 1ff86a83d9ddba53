// Stand-in for the simulation engine's managed solution definition (namespace ApolloSolutionDefinitionManaged: solutions,
// their items and locations, the repositories of a document, materials), a native engine reached through a managed
// wrapper that no registry serves. It keeps in memory what it is given: which solutions exist, which items belong to
// which solution and where each item is located in it. The material library is empty.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApolloSolutionDefinitionManaged
{
    /// <summary>
    /// The physics of a solution, as the program's solution-type mapping names them, numbered as the program's own
    /// SrSolutionType (165) numbers them, so that the program casts between the two: a single physics is its bit, a
    /// coupling the bits it couples (as 039 MultiPhysics combines them), and the kinds that list lacks take the free
    /// bits after it.
    /// </summary>
    public enum SolutionType
    {
        Cfd = 0x08,
        Structural = 0x01,
        Thermal = 0x02,
        ThermalStress = Structural | Thermal,
        HarmonicResponse = 0x10,
        ElectricConduction = 0x80,
        ElectroThermal = ElectricConduction | Thermal,
        ElectroThermalStress = ElectricConduction | Thermal | Structural,
        Em = 0x8000,
        EmTransient = 0x10000,
        Emi = 0x20000,
        EmiTransient = 0x40000
    }

    /// <summary>How a solution runs in time, numbered as the program's own SrTimeIntegrationType (165).</summary>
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

        /// <summary>The repositories of the document the solution was added to.</summary>
        internal SolutionDefinitionRepositoryContext Context { get; set; }

        public IEnumerable<SolutionItemWrapper> GetSolutionItems() => Context?.SolutionItemRepo.GetSolutionItems(this) ?? Enumerable.Empty<SolutionItemWrapper>();

        /// <summary>A new solution of the same document holding the same items at the same locations.</summary>
        public SolutionWrapper CloneSolution() => Context?.Clone(this);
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

        public IEnumerable<LocationBase> GetSolutionItemLocations(SolutionWrapper solution)
        {
            return solution?.Context?.LocationRepo.GetLocationsForItem(this, solution) ?? Enumerable.Empty<LocationBase>();
        }

        /// <summary>Adds this item to a solution already added to a document, at the given locations.</summary>
        public void AddSolutionItemAndLocation(IEnumerable<LocationBase> locations, SolutionWrapper solution)
        {
            var context = solution.Context;
            context.SolutionItemRepo.AddToSolution(this, solution);
            context.LocationRepo.Set(this, solution, locations);
        }

        /// <summary>Puts this item of a solution at the given locations in place of the ones it had.</summary>
        public void SetLocation(SolutionWrapper solution, IEnumerable<LocationBase> locations)
        {
            solution.Context.LocationRepo.Set(this, solution, locations);
        }

        public void RemoveSolutionItemFromSolution(SolutionWrapper solution)
        {
            var context = solution.Context;
            if (context != null && context.SolutionItemRepo.Remove(this, solution))
            {
                context.LocationRepo.Remove(this, solution);
            }
        }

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

    /// <summary>The state of matter of a material.</summary>
    public enum MaterialState
    {
        Unknown = 0,
        Solid = 1,
        Liquid = 2,
        Gas = 3,
    }

    /// <summary>A material of a library: a name and a state.</summary>
    public class MaterialBase
    {
        public string Name { get; set; }

        public MaterialState State { get; set; }
    }

    /// <summary>
    /// A material with its blocks of properties. A new material has every block, with no values set; a copy has the
    /// name, the state and a copy of each block of the original (a null original gives a new material).
    /// </summary>
    public class Material : MaterialBase
    {
        public Material()
        {
        }

        public Material(Material other)
        {
            if (other == null)
                return;
            Name = other.Name;
            State = other.State;
            ElectromagneticMaterialProps = other.ElectromagneticMaterialProps?.Copy();
            ThermalMaterialProps = other.ThermalMaterialProps?.Copy();
            MechanicalMaterialProps = other.MechanicalMaterialProps?.Copy();
            PhysicalMaterialProps = other.PhysicalMaterialProps?.Copy();
        }

        public ElectromagneticMaterialProperties ElectromagneticMaterialProps { get; private set; } = new ElectromagneticMaterialProperties();

        public ThermalMaterialProperties ThermalMaterialProps { get; private set; } = new ThermalMaterialProperties();

        public MechanicalMaterialProperties MechanicalMaterialProps { get; private set; } = new MechanicalMaterialProperties();

        public PhysicalMaterialProperties PhysicalMaterialProps { get; private set; } = new PhysicalMaterialProperties();
    }

    public class ElectromagneticMaterialProperties
    {
        public UnitsNet.ElectricConductivity Conductivity { get; set; }

        public double RelativePermittivity { get; set; }

        internal ElectromagneticMaterialProperties Copy() => (ElectromagneticMaterialProperties)MemberwiseClone();
    }

    public class ThermalMaterialProperties
    {
        public UnitsNet.CoefficientOfThermalExpansion CoefficientOfThermalExpansion { get; set; }

        public UnitsNet.SpecificEntropy SpecificHeat { get; set; }

        public UnitsNet.ThermalConductivity ThermalConductivity { get; set; }

        internal ThermalMaterialProperties Copy() => (ThermalMaterialProperties)MemberwiseClone();
    }

    public class MechanicalMaterialProperties
    {
        public double PoissonsRatio { get; set; }

        public UnitsNet.Pressure YoungsModulus { get; set; }

        internal MechanicalMaterialProperties Copy() => (MechanicalMaterialProperties)MemberwiseClone();
    }

    public class PhysicalMaterialProperties
    {
        public UnitsNet.DynamicViscosity Viscosity { get; set; }

        public UnitsNet.Density Density { get; set; }

        internal PhysicalMaterialProperties Copy() => (PhysicalMaterialProperties)MemberwiseClone();
    }

    /// <summary>
    /// The materials of a library or of a solution. Add, Update and Remove are kept until Commit, which applies them
    /// in order: Update puts the material in place of the one of the same name (or adds it). A null material is
    /// passed over.
    /// </summary>
    public class MaterialRepository
    {
        readonly List<Action> pending = new List<Action>();

        internal List<Material> Materials { get; } = new List<Material>();

        public IEnumerable<MaterialBase> GetAllMaterials() => Materials.ToList();

        public void Add(Material material) => pending.Add(() =>
        {
            if (material != null && !Materials.Contains(material))
                Materials.Add(material);
        });

        public void Update(Material material) => pending.Add(() =>
        {
            if (material == null)
                return;
            int index = Materials.FindIndex(m => m == material || m.Name == material.Name);
            if (index < 0)
                Materials.Add(material);
            else
                Materials[index] = material;
        });

        public void Remove(Material material) => pending.Add(() => Materials.Remove(material));

        public void Commit()
        {
            foreach (var change in pending)
                change();
            pending.Clear();
        }
    }

    /// <summary>The solutions of one document, each with an id given in the order they are added (from 1).</summary>
    public class SolutionRepository
    {
        readonly Dictionary<SolutionWrapper, uint> ids = new Dictionary<SolutionWrapper, uint>();
        uint lastId;

        internal SolutionDefinitionRepositoryContext Context { get; set; }

        internal List<SolutionWrapper> Solutions { get; } = new List<SolutionWrapper>();

        internal event Action<SolutionWrapper> Removed;

        public void Add(SolutionWrapper solution)
        {
            if (!Solutions.Contains(solution))
            {
                Solutions.Add(solution);
                ids[solution] = ++lastId;
                solution.Context = Context;
            }
        }

        public IEnumerable<SolutionWrapper> GetAllSolutions() => Solutions.ToList();

        /// <summary>The solution's id, or SolutionItemRepository.InvalidId when it is not in this repository.</summary>
        public uint GetId(SolutionWrapper solution) => solution != null && ids.TryGetValue(solution, out var id) ? id : SolutionItemRepository.InvalidId;

        public void Remove(SolutionWrapper solution)
        {
            if (Solutions.Remove(solution))
            {
                ids.Remove(solution);
                Removed?.Invoke(solution);
            }
        }

        public void Clear()
        {
            foreach (var solution in Solutions.ToList())
            {
                Remove(solution);
            }
        }
    }

    /// <summary>
    /// Which items belong to which solution, in the order they were added. Items and data records get ids from 1 in
    /// the order they first come in; 0 is no id.
    /// </summary>
    public class SolutionItemRepository
    {
        public const uint InvalidId = 0;

        readonly Dictionary<SolutionWrapper, List<SolutionItemWrapper>> items = new Dictionary<SolutionWrapper, List<SolutionItemWrapper>>();
        readonly Dictionary<object, uint> ids = new Dictionary<object, uint>();
        uint lastId;

        public event EventHandler<EventArgs> SolutionItemAddedToSolution;
        public event EventHandler<EventArgs> SolutionItemRemovingFromSolution;
        public event EventHandler<EventArgs> SolutionItemRemovedFromSolution;

        public void AddToSolution(SolutionItemWrapper item, SolutionWrapper solution)
        {
            if (!items.TryGetValue(solution, out var list))
            {
                items[solution] = list = new List<SolutionItemWrapper>();
            }

            if (!list.Contains(item))
            {
                list.Add(item);
                Register(item);
                SolutionItemAddedToSolution?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerable<SolutionItemWrapper> GetSolutionItems(SolutionWrapper solution)
        {
            return items.TryGetValue(solution, out var list) ? list.ToList() : new List<SolutionItemWrapper>();
        }

        /// <summary>Every item of every solution, each once, in the order of their ids.</summary>
        public IEnumerable<SolutionItemWrapper> GetAllSolutionItems()
        {
            return items.Values.SelectMany(l => l).Distinct().OrderBy(GetId).ToList();
        }

        public IEnumerable<SolutionWrapper> GetSolutionsContainingSolutionItem(SolutionItemWrapper item)
        {
            return items.Where(kv => kv.Value.Contains(item)).Select(kv => kv.Key).ToList();
        }

        public uint GetId(SolutionItemWrapper item) => item != null && ids.TryGetValue(item, out var id) ? id : InvalidId;

        public uint GetDataDefintionId(IDataDefinition dataDefinition) => dataDefinition != null && ids.TryGetValue(dataDefinition, out var id) ? id : InvalidId;

        internal void Register(object itemOrData)
        {
            if (!ids.ContainsKey(itemOrData))
            {
                ids[itemOrData] = ++lastId;
            }
        }

        internal bool Remove(SolutionItemWrapper item, SolutionWrapper solution)
        {
            if (!items.TryGetValue(solution, out var list) || !list.Contains(item))
            {
                return false;
            }

            SolutionItemRemovingFromSolution?.Invoke(this, EventArgs.Empty);
            list.Remove(item);
            SolutionItemRemovedFromSolution?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal void Clear(SolutionWrapper solution) => items.Remove(solution);
    }

    /// <summary>Where each item of a solution is located.</summary>
    public class LocationRepository
    {
        readonly Dictionary<Tuple<SolutionItemWrapper, SolutionWrapper>, List<LocationBase>> locations = new Dictionary<Tuple<SolutionItemWrapper, SolutionWrapper>, List<LocationBase>>();

        public event EventHandler<EventArgs> LocationChanged;

        public IEnumerable<LocationBase> GetLocationsForItem(SolutionItemWrapper item, SolutionWrapper solution)
        {
            return locations.TryGetValue(Tuple.Create(item, solution), out var list) ? list.ToList() : new List<LocationBase>();
        }

        public void SetLocation(SolutionItemWrapper item, SolutionWrapper solution, IEnumerable<LocationBase> itemLocations) => Set(item, solution, itemLocations);

        internal void Set(SolutionItemWrapper item, SolutionWrapper solution, IEnumerable<LocationBase> itemLocations)
        {
            locations[Tuple.Create(item, solution)] = (itemLocations ?? Enumerable.Empty<LocationBase>()).ToList();
            LocationChanged?.Invoke(this, EventArgs.Empty);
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

    public partial class SolutionDefinitionRepositoryContext
    {
        public SolutionDefinitionRepositoryContext()
        {
            SolutionRepo.Context = this;
            SolutionRepo.Removed += solution =>
            {
                SolutionItemRepo.Clear(solution);
                LocationRepo.Clear(solution);
            };
        }

        public SolutionRepository SolutionRepo { get; } = new SolutionRepository();
        public SolutionItemRepository SolutionItemRepo { get; } = new SolutionItemRepository();
        public LocationRepository LocationRepo { get; } = new LocationRepository();

        internal SolutionWrapper Clone(SolutionWrapper solution)
        {
            var clone = new SolutionWrapper(solution.SolutionType, solution.SolutionBehavior);
            SolutionRepo.Add(clone);
            foreach (var item in SolutionItemRepo.GetSolutionItems(solution))
            {
                SolutionItemRepo.AddToSolution(item, clone);
                LocationRepo.Set(item, clone, LocationRepo.GetLocationsForItem(item, solution));
            }

            return clone;
        }
    }
}
