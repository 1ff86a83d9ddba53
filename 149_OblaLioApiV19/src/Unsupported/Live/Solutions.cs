/*
 * Exposes the simulation solutions of the active part as public Solution objects. Solution wraps
 * an ISpecialResultsSolution and runs its reads and writes through RemoteObject: reads always run
 * on the main thread, and writes run on either the main thread or any thread. Creation and lookup
 * go to a lazily created SolutionStatic, which works from the root part of the active window.
 * SolutionTypeHelper and SolutionTimeIntegrationTypeHelper convert the solution and
 * time-integration enums between their public and internal forms in both directions.
 */
namespace OblaLio.Api.V19.Unsupported.Live
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Extensibility;
    using OblaLio.Api.V20.Scripting;
    using OblaLio.Collections;

    public class Solution : DocObject
    {
        private static SolutionStatic factory;

        /// <summary>
        /// Public code gets instances only through Wrap, Create and the static lookups, because the
        /// constructor is internal.
        /// </summary>
        internal Solution(ISpecialResultsSolution subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Reads the raw subject through the static Unwrap overload, which casts the DocObject's
        /// subject to ISpecialResultsSolution.
        /// </summary>
        private ISpecialResultsSolution Subject
        {
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Builds a new Solution directly rather than going through CreateWrapper, so each call
        /// returns a fresh wrapper around the same subject.
        /// </summary>
        internal static Solution Wrap(ISpecialResultsSolution subject)
        {
            return new Solution(subject);
        }

        internal static ICollection<Solution> Wrap(ICollection<ISpecialResultsSolution> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<Solution> Wrap(IList<ISpecialResultsSolution> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static ISpecialResultsSolution Unwrap(string argName, Solution wrapper)
        {
            return (ISpecialResultsSolution)Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<ISpecialResultsSolution> Unwrap(string argName, ICollection<Solution> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<ISpecialResultsSolution> Unwrap(string argName, IList<Solution> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Created on first use and then shared by all static Solution calls.
        /// </summary>
        private static SolutionStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<SolutionStatic>()); }
        }

        public static Solution Create(SolutionType type, TimeIntegrationType timeIntegrationType, string solutionName, ICollection<IDesignBody> bodies)
        {
            return Static.Create(type, timeIntegrationType, solutionName, bodies);
        }

        public static ICollection<Solution> GetAllSolutions()
        {
            return Static.GetAllSolutions();
        }

        /// <summary>
        /// The lookup returns null when the application's current solution is missing or is not an
        /// ISpecialResultsSolution. This method turns that case into an InvalidOperationException.
        /// </summary>
        public static Solution GetCurrentSolution()
        {
            Solution solution = Static.GetCurrentSolution();

            if (solution == null)
            {
                throw new InvalidOperationException("Current solution does not exist.");
            }

            return solution;
        }

        /// <summary>
        /// Merges the given objects into the solution's current bodies and meshes, then writes the
        /// whole set back with SetBodies in one write task. The HashSet drops duplicates, and
        /// objects that are neither IDesignMesh nor IDesignBody are skipped. For example, current
        /// bodies {A}, meshes {M} and input {A, B, a curve} give {A, M, B}. Each element must be a
        /// DocObject, or the Cast fails.
        /// </summary>
        public void AddBodies(ICollection<IDocObject> docObjects)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, new Task(() =>
            {
                HashSet<IDocObject> bodyList = new HashSet<IDocObject>();
                bodyList.AddRange(Bodies);
                bodyList.AddRange(DesignMeshes);

                foreach (IDocObject obj in docObjects)
                {
                    if (obj is IDesignMesh mesh)
                    {
                        if (!bodyList.Contains(mesh))
                        {
                            bodyList.Add(mesh);
                        }
                    }
                    else if (obj is IDesignBody body)
                    {
                        if (!bodyList.Contains(body))
                        {
                            bodyList.Add(body);
                        }
                    }
                }

                // SetBodies is skipped when the solution had nothing and no usable object was
                // given, which leaves the solution untouched.
                if (bodyList.Any())
                    Subject.SetBodies(DocObject.Unwrap("", bodyList.Cast<DocObject>().ToList()).Cast<IEvaluation>().ToList());
            }));
        }

        /// <summary>
        /// Like the other getters, this reads the subject on the main thread under read access and
        /// returns the value.
        /// </summary>
        public bool IsActive
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<bool>(() => Subject.IsActive)); }
        }

        /// <summary>
        /// Makes this solution the application's current one on the main thread, after which
        /// GetCurrentSolution returns a wrapper of the same subject.
        /// </summary>
        public void SetAsCurrent()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                ApplicationHelper.Instance.SetCurrentSolution(this.Subject);
            }));
        }

        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<string>(() => this.Subject.Name)); }
        }

        public SolutionType SolutionType
        {
            // Converted with SolutionTypeHelper.ToExternal, so an unset or unmapped internal type
            // reads as ElectricConduction.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<SolutionType>(() => SolutionTypeHelper.ToExternal(this.Subject.SolutionType))); }
        }

        public TimeIntegrationType TimeIntegrationType
        {
            // An unset or unmapped internal time integration reads as Static.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<TimeIntegrationType>(() => SolutionTimeIntegrationTypeHelper.ToExternal(this.Subject.TimeIntegrationType))); }
        }

        /// <summary>
        /// The getter keeps only INominalBody subjects, and DesignMeshes filters the same subject
        /// list for IMesh instead.
        /// </summary>
        public ICollection<IDesignBody> Bodies
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Main,
                    new GetValue<List<IDesignBody>>(
                        () => DocObjectGeneral.Wrap(this.Subject.Bodies.Where(b => b is INominalBody).ToList()).Cast<IDesignBody>().ToList()));
            }

            // The setter passes only the given bodies to SetBodies. AddBodies is the path that
            // merges new objects with the existing bodies and meshes.
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    new Task(() => this.Subject.SetBodies(DesignBodyGeneral.Unwrap("", value).Cast<IEvaluation>().ToList())));
            }
        }

        public ICollection<IDesignMesh> DesignMeshes
        {
            get
            {
                return RemoteObject.Result(
                    RemoteObject.Access.Read,
                    RemoteObject.UseThread.Main,
                    new GetValue<List<IDesignMesh>>(
                        () => DocObjectGeneral.Wrap(this.Subject.Bodies.Where(b => b is IMesh).ToList()).Cast<IDesignMesh>().ToList()));
            }

            // Like the Bodies setter, this hands only the given meshes to SetBodies, without
            // merging in the current bodies.
            set
            {
                RemoteObject.Execute(
                    RemoteObject.Access.Write,
                    RemoteObject.UseThread.Any,
                    new Task(() => this.Subject.SetBodies(DesignMeshGeneral.Unwrap("", value).Cast<IEvaluation>().ToList())));
            }
        }

        /// <summary>
        /// Calculators are the ISpecialResultsCalculation children of the solution, wrapped on the
        /// main thread.
        /// </summary>
        public ICollection<Calculator> Calculators
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<IList<Calculator>>(() => Calculator.Wrap(this.Subject.GetChildren<ISpecialResultsCalculation>()))); }
        }

        /// <summary>
        /// Boundary conditions are taken from the children of the active window's root part and
        /// kept only when their ParentSolution equals this solution's subject. When there is no
        /// root part the result is an empty collection.
        /// </summary>
        public ICollection<BoundaryCondition> BoundaryConditions
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<ICollection<BoundaryCondition>>(() =>
                {
                    OblaLio.IPart activePart = CurrentPartHelper.GetRootPart(Window.Unwrap("window", Window.ActiveWindow));
                    if (activePart == null)
                        return EmptyCollection<BoundaryCondition>.Default;

                    var tempList = activePart.GetChildren<INominalBoundaryCondition>().Where(t => t.ParentSolution.Equals(Subject)).ToList();
                    return BoundaryCondition.Wrap(tempList);
                }));
            }
        }

        /// <summary>
        /// Produces one tuple for each non-null material assignment, pairing the material name with
        /// the set of bodies it is assigned to. The set is added to the list before it is filled,
        /// which works because the tuple holds that same set object. Only INominalBody locations
        /// are kept, and two assignments with the same material name give two separate tuples.
        /// </summary>
        public ICollection<Tuple<string, ICollection<IDesignBody>>> MaterialAssignmentsAsTuples
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<ICollection<Tuple<string, ICollection<IDesignBody>>>>(() =>
                {
                    if (CurrentPartHelper.GetRootPart(Window.Unwrap("window", Window.ActiveWindow)) == null)
                        return EmptyCollection<Tuple<string, ICollection<IDesignBody>>>.Default;

                    var materialBodyTupleList = new List<Tuple<string, ICollection<IDesignBody>>>();

                    var materialAssignments = OblaLio.SpecialResultsFoundation.ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(Subject);
                    foreach (var materialAssignment in materialAssignments)
                    {
                        if (materialAssignment != null)
                        {
                            var designBodies = new HashSet<IDesignBody>();
                            var materialBodyTuple = new Tuple<string, ICollection<IDesignBody>>(materialAssignment.MaterialName, designBodies);
                            materialBodyTupleList.Add(materialBodyTuple);

                            var assignedMaterialMarkingLocations = OblaLio.SpecialResultsFoundation.ApolloSolutionDefinitionContextHelper.GetMaterialAssignmentLocations(materialAssignment, this.Subject);
                            foreach (var bodyAssigned in assignedMaterialMarkingLocations)
                            {
                                var designBody = bodyAssigned as INominalBody;
                                if (designBody != null)
                                    designBodies.Add(DesignBodyGeneral.Wrap(designBody));
                            }
                        }
                    }

                    return materialBodyTupleList;
                }));
            }
        }

        /// <summary>
        /// Returns an empty dictionary when the active window has no root part; otherwise the
        /// material helper builds the property dictionary for this solution.
        /// </summary>
        public IDictionary<string, Dictionary<string, Tuple<double, string>>> MaterialPropertiesAsDictionary
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<IDictionary<string, Dictionary<string, Tuple<double, string>>>>(() =>
                {
                    return (CurrentPartHelper.GetRootPart(Window.Unwrap("window", Window.ActiveWindow)) == null) ?
                        EmptyDictionary<string, Dictionary<string, Tuple<double, string>>>.Default :
                        OblaLio.SpecialResultsFoundation.ApolloMaterialHelper.GetMaterialPropertiesAsDictionary(Subject);
                }));
            }
        }

        /// <summary>
        /// The wrapper is removed only after TryDeleteSolution succeeds. On failure the
        /// InvalidOperationException is thrown inside the write task and RemoveWrapper is not
        /// called.
        /// </summary>
        public override void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
            {
                ISpecialResultsSolution solution = this.Subject;
                if (!ApplicationHelper.Instance.TryDeleteSolution(solution))
                {
                    throw new InvalidOperationException("Unable to delete the solution.");
                }

                RemoveWrapper(solution);
            }));
        }

        /// <summary>
        /// Registers the wrapper factory for ISpecialResultsSolution, so generic wrapping of such
        /// evaluations yields a Solution.
        /// </summary>
        [Extension(typeof(ISpecialResultsSolution))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Solution((ISpecialResultsSolution)subject);
            }
        }
    }
}

namespace OblaLio.Api.V19.Unsupported.Live
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Extensibility;
    using OblaLio.Api.V19.Geometry;
    using OblaLio.Collections;
    using OblaLio.SpecialResultsFoundation.Commands;
    using GraphicsWindow = OblaLio.UserInterface.IHostWindow;

    internal class SolutionStatic : RemoteStatic
    {
        /// <summary>
        /// Before creation, the active root part is given a body table and a face table if it has
        /// none, each demanded from the document of the active interaction window. The public types
        /// are then converted to internal ones, the create command runs, and the new solution is
        /// made current before it is wrapped. With no root part the table checks are skipped and
        /// creation still proceeds.
        /// </summary>
        public Solution Create(SolutionType type, TimeIntegrationType timeIntegrationType, string solutionName, ICollection<IDesignBody> bodies)
        {
            Argument.ObjectIsNotNull("bodies", bodies);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new GetValue<Solution>(() =>
            {
                var window = Window.Unwrap("window", Window.ActiveWindow);
                var activePart = CurrentPartHelper.GetRootPart(window);
                if (activePart != null)
                {
                    if (!activePart.GetChildren<ISpecialResultsBodyTable>().Any())
                    {
                        var nearestViewerHost = (GraphicsWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                        OblaLio.SpecialResultsBodyTable.DemandTable(nearestViewerHost.Document);
                    }

                    if (!activePart.GetChildren<ISpecialResultsFaceTable>().Any())
                    {
                        var nearestViewerHost = (GraphicsWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                        OblaLio.SpecialResultsFaceTable.DemandTable(nearestViewerHost.Document);
                    }
                }

                // Each body must be a DocObject for the Cast to succeed; a null collection was
                // already rejected by the argument check above.
                IList<IEvaluation> bodiesToAdd = DocObject.Unwrap("bodies", bodies.Cast<DocObject>().ToList());
                var solType = type.ToInternal();
                var timeIntType = timeIntegrationType.ToInternal();
                var createdSolution = OblaLio.SpecialResultsFoundation.Commands.SpecialResultsCreateSolutionCommand.Execute(window, solType, timeIntType, solutionName, bodiesToAdd, true);

                // Making it current here means GetCurrentSolution returns the new solution right
                // after Create.
                ApplicationHelper.Instance.SetCurrentSolution(createdSolution);
                return Solution.Wrap(createdSolution);
            }));
        }

        /// <summary>
        /// Returns null rather than an empty collection when the active window has no root part,
        /// unlike the empty results of the Solution properties.
        /// </summary>
        public ICollection<Solution> GetAllSolutions()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<IList<Solution>>(() =>
            {
                OblaLio.IPart activePart = CurrentPartHelper.GetRootPart(Window.Unwrap("window", Window.ActiveWindow));
                if (activePart != null)
                {
                    return Solution.Wrap(activePart.GetChildren<ISpecialResultsSolution>());
                }
                return null;
            }));
        }

        public Solution GetCurrentSolution()
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, new GetValue<Solution>(() => ApplicationHelper.Instance.CurrentSolution is ISpecialResultsSolution current ? Solution.Wrap(current) : null));
        }
    }
}

namespace OblaLio.Api.V19.Unsupported.Live
{
    using OblaLio.SpecialResultsFoundation;

    internal static class SolutionTypeHelper
    {
        /// <summary>
        /// Null and any value without a case map to ElectricConduction, so the internal electric
        /// type comes back through the default branch. For example, ElectricConduction becomes
        /// ElectricSolutionType in ToInternal and returns here as ElectricConduction.
        /// </summary>
        public static SolutionType ToExternal(this SrSolutionType? srSolutionType)
        {
            if (srSolutionType == null)
                return SolutionType.ElectricConduction;

            switch (srSolutionType)
            {
                case SrSolutionType.Undefined:
                    return SolutionType.Undefined;
                case SrSolutionType.StructuralSolutionType:
                    return SolutionType.Structural;
                case SrSolutionType.ThermalSolutionType:
                    return SolutionType.Thermal;
                case SrSolutionType.FluidSolutionType:
                    return SolutionType.Fluid;
                case SrSolutionType.ModalSolutionType:
                    return SolutionType.Modal;
                default:
                    return SolutionType.ElectricConduction;
            }
        }

        /// <summary>
        /// Undefined and any value without a case map to SrSolutionType.Undefined.
        /// </summary>
        public static SrSolutionType ToInternal(this SolutionType solutionType)
        {
            switch (solutionType)
            {
                case SolutionType.Structural:
                    return SrSolutionType.StructuralSolutionType;
                case SolutionType.Thermal:
                    return SrSolutionType.ThermalSolutionType;
                case SolutionType.Fluid:
                    return SrSolutionType.FluidSolutionType;
                case SolutionType.Modal:
                    return SrSolutionType.ModalSolutionType;
                case SolutionType.ElectricConduction:
                    return SrSolutionType.ElectricSolutionType;
                default:
                    return SrSolutionType.Undefined;
            }
        }
    }
}

namespace OblaLio.Api.V19.Unsupported.Live
{
    using OblaLio.SpecialResultsFoundation;

    internal static class SolutionTimeIntegrationTypeHelper
    {
        /// <summary>
        /// Null and any value without a case read as Static.
        /// </summary>
        public static TimeIntegrationType ToExternal(this SrTimeIntegrationType? srTimeIntegrationType)
        {
            if (srTimeIntegrationType == null)
                return TimeIntegrationType.Static;

            switch (srTimeIntegrationType)
            {
                case SrTimeIntegrationType.Undefined:
                    return TimeIntegrationType.Undefined;
                case SrTimeIntegrationType.Static:
                    return TimeIntegrationType.Static;
                case SrTimeIntegrationType.Transient:
                    return TimeIntegrationType.Transient;
                default:
                    return TimeIntegrationType.Static;
            }
        }

        /// <summary>
        /// Values without a case also fall back to Static, while Undefined maps explicitly to
        /// Undefined.
        /// </summary>
        public static SrTimeIntegrationType ToInternal(this TimeIntegrationType timeIntegrationType)
        {
            switch (timeIntegrationType)
            {
                case TimeIntegrationType.Static:
                    return SrTimeIntegrationType.Static;
                case TimeIntegrationType.Transient:
                    return SrTimeIntegrationType.Transient;
                case TimeIntegrationType.Undefined:
                    return SrTimeIntegrationType.Undefined;
                default:
                    return SrTimeIntegrationType.Static;
            }
        }
    }
}
