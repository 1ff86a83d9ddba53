// Stand-in for the simulation engine's managed document (ApolloEngineManaged.DocumentWrapper), a native engine reached
// through a managed wrapper that no registry serves. It keeps the document's solutions, their items and locations (see
// SolutionDefinition.cs), its calculators and monitors, and its active session; nothing is solved.
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using Apollo.Engine.Sessions;

namespace ApolloEngineManaged
{
    public class DocumentWrapper : IDisposable
    {
        ISession activeSession;
        readonly CalcManagerManaged calculatorManager = new CalcManagerManaged();
        readonly List<IMonitorManaged> monitors = new List<IMonitorManaged>();
        readonly Dictionary<SolutionWrapper, MaterialRepository> materials = new Dictionary<SolutionWrapper, MaterialRepository>();

        public event EventHandler SessionChanging;
        public event EventHandler SessionChanged;

        public SolutionDefinitionRepositoryContext SolutionDefinitionContext { get; } = new SolutionDefinitionRepositoryContext();

        /// <summary>The most recently created solution that still exists.</summary>
        public SolutionWrapper ActiveSolution => SolutionDefinitionContext.SolutionRepo.Solutions.LastOrDefault();

        public CalcBehavior CalculatorBehavior { get; set; }

        public ICalcManagerManaged CalculatorManager => calculatorManager;

        /// <summary>Setting a session raises SessionChanging before and SessionChanged after the change.</summary>
        public ISession ActiveSession
        {
            get => activeSession;
            set
            {
                SessionChanging?.Invoke(this, EventArgs.Empty);
                activeSession = value;
                SessionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void DestroySession() => ActiveSession = null;

        public SolutionWrapper CreateSolution(SolutionType type, SolutionBehavior behavior)
        {
            var solution = new SolutionWrapper(type, behavior);
            SolutionDefinitionContext.SolutionRepo.Add(solution);
            return solution;
        }

        /// <summary>A new solution holding the same items at the same locations.</summary>
        public SolutionWrapper CloneSolution(SolutionWrapper solution) => SolutionDefinitionContext.Clone(solution);

        public void AddSolutionItemAndLocation(SolutionItemWrapper item, IEnumerable<LocationBase> location, SolutionWrapper solution)
        {
            SolutionDefinitionContext.SolutionItemRepo.AddToSolution(item, solution);
            SetLocation(item, solution, location);
        }

        public bool CanRemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution)
        {
            return SolutionDefinitionContext.SolutionItemRepo.GetSolutionItems(solution).Contains(solutionItem);
        }

        public void RemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution)
        {
            SolutionDefinitionContext.SolutionItemRepo.Remove(solutionItem, solution);
            SolutionDefinitionContext.LocationRepo.Remove(solutionItem, solution);
        }

        public void ClearSolutionItems(SolutionWrapper solution)
        {
            SolutionDefinitionContext.SolutionItemRepo.Clear(solution);
            SolutionDefinitionContext.LocationRepo.Clear(solution);
        }

        /// <summary>The engine has no default items of its own to create.</summary>
        public void ClearSolutionItems(SolutionWrapper solution, bool createDefaultSolutionItems) => ClearSolutionItems(solution);

        public void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, LocationBase location)
        {
            SetLocation(locatableItem, solution, new[] { location });
        }

        public void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, IEnumerable<LocationBase> locations)
        {
            SolutionDefinitionContext.LocationRepo.Set(locatableItem, solution, locations);
        }

        public MaterialRepository GetMaterialRepositoryForSolution(SolutionWrapper solution)
        {
            if (!materials.TryGetValue(solution, out var repository))
            {
                materials[solution] = repository = new MaterialRepository();
            }

            return repository;
        }

        public IMonitorManaged Create(BaseCalculatorWrapper calculator, CalculatorDisplayType displayType)
        {
            return Create(calculator, displayType, ActiveSolution);
        }

        /// <summary>A chart or a probe showing the calculator; any other display type gives a monitor with no control.</summary>
        public IMonitorManaged Create(BaseCalculatorWrapper calculator, CalculatorDisplayType displayType, SolutionWrapper solution)
        {
            MonitorManaged monitor;
            switch (displayType)
            {
                case CalculatorDisplayType.Chart:
                    monitor = new ChartControlWrapper();
                    break;
                case CalculatorDisplayType.Probe:
                    monitor = new ProbeControlWrapper();
                    break;
                default:
                    monitor = new MonitorManaged();
                    break;
            }

            monitor.Calculator = calculator;
            monitor.Solution = solution;
            monitor.Disposed += () => monitors.Remove(monitor);
            monitors.Add(monitor);
            return monitor;
        }

        public IEnumerable<IMonitorManaged> GetAllMonitors() => monitors.ToList();

        public IEnumerable<IMonitorManaged> GetAllMonitors(SolutionWrapper solution) => monitors.Where(m => Equals(m.Solution, solution)).ToList();

        public void Dispose()
        {
            activeSession = null;
        }
    }
}
