/*
 * Adapts the Apollo topology-optimization session to IApolloTopologyOptimization: Enable(true)
 * builds an OptimizationSessionWrapper from ITopologyOptimizationData and installs it as the
 * current document's active session, and Enable(false) destroys it and re-enters the solution that
 * was active before. Session is not stored; each access asks the input manager again, so most
 * members act on whatever optimization session is active at that moment. Constraint setters copy
 * the session's geometry-constraint list or solution settings, clear it, and re-add every entry,
 * swapping in a new instance only for the matching constraint type, then raise PropertyChanged if
 * a value changed. Value getters cache the last value they read from the session and return it
 * when the constraint is missing or no session exists. The TRACE define keeps this file's
 * Trace.WriteLine diagnostics compiled in.
 */
#define TRACE
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using Apollo.Engine;
using Apollo.Engine.TopologyOptimization;
using Apollo.Engine.TopologyOptimization.Constraints;
using Apollo.Engine.TopologyOptimization.Constraints.Geometry;
using Apollo.Engine.TopologyOptimization.Constraints.Solution;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using UnitsNet;
using ApolloEngineManaged;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    // ReSharper disable once ClassTooBig
    internal class ApolloTopologyOptimization : IApolloTopologyOptimization, IDisposable
    {
        /// <summary>
        /// Applied through ResetToDefaultMaxNumIterations after a session is created and after one
        /// is destroyed; it takes effect only if an optimization session is active at that point.
        /// </summary>
        private const uint DefaultMaxNumberOfIterations = 500;

        /// <summary>
        /// Cleared by OnTopoOptFinished when the session reports completion and by Enable(false);
        /// otherwise changed only through IsInProgress.
        /// </summary>
        private bool isInProgress;
        /// <summary>
        /// This and the next four caches are written only by the matching getters, never by the
        /// setters, so they hold the last value a getter read from the session.
        /// </summary>
        private double? cachedPercentVolReduction;
        /// <summary>
        /// Also seeds the TargetVolume constraint created when GeometryConstraintType switches to
        /// TargetVolume; Volume.Zero is used if no value was ever read.
        /// </summary>
        private Volume? cachedTargetVolume;
        /// <summary>
        /// Also seeds the MaximumThickness constraint created by the GeometryConstraintType setter;
        /// without a cached value that setter uses 0.005 m, while the getter returns Length.Zero.
        /// </summary>
        private Length? cachedMaximumThickness;
        /// <summary>
        /// Used only by the PercentComplianceIncrease getter; it is not used to create new
        /// constraints.
        /// </summary>
        private double? cachedPercentComplianceIncrease;
        /// <summary>
        /// Used only by the TargetFrequency getter; it is filled only from the first
        /// solution-settings entry.
        /// </summary>
        private Frequency? cachedTargetFrequency;
        /// <summary>
        /// Makes Dispose(bool) run its body once; later calls return immediately.
        /// </summary>
        private bool disposedValue;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler<TopologyOptimizationEnableChangeEventArgs> EnabledChanging;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler EnabledChanged;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler ReductionTypeChanged;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler<TopoOptPropertyChangedEventArgs> PropertyChanged;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler OptimizationInProgressStatusChanged;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler OptimizationFinished;

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event EventHandler Disposing;

        #region Properties

        /// <summary>
        /// Resolved again on each access; null when there is no input manager or the manager
        /// instance is disposed. The plugin wrapper holds BCInflationSize and IsThreaded, which
        /// live outside the session.
        /// </summary>
        internal TopologyOptimizerWrapper TopoOptWrapper
        {
            get
            {
                var inputManager = ApolloInputManager.GetInputManager(null);
                if (inputManager == null || ApolloInputManager.Instance.IsDisposed) return null;
                return inputManager.TopologyOptimizationPlugin;
            }
        }

        /// <summary>
        /// Null when there is no input manager or document, or when the active session is not an
        /// OptimizationSession. The getter does not check IsDisposed, but the setter does, and it
        /// silently does nothing when the manager is missing or disposed or no document is open.
        /// </summary>
        internal OptimizationSession Session
        {
            get => ApolloInputManager.GetInputManager(null)?.CurrentDocument?.ActiveSession as OptimizationSession;
            private set
            {
                var inputManager = ApolloInputManager.GetInputManager(null);
                if (inputManager == null || ApolloInputManager.Instance.IsDisposed) return;
                if (inputManager.CurrentDocument == null) return;
                inputManager.CurrentDocument.ActiveSession = (Apollo.Engine.Sessions.ISession)value;
            }
        }

        /// <summary>
        /// Null when there is no session. The Select is deferred, so each constraint is converted
        /// only during enumeration; an entry is null when Create does not produce a
        /// TopologyOptimizationGeometryConstraint for it.
        /// </summary>
        public IEnumerable<TopologyOptimizationGeometryConstraint> GetGeometryConstraints()
        {
            return Session == null ? null : Session.Constraints.Select(s => TopologyOptimizationConstraint.Create(s) as TopologyOptimizationGeometryConstraint);
        }

        private GeometryConstraint GetDefaultContraint()
        {
            return new PercentVolumeReduction(0.6);
        }

        /// <summary>
        /// Uses the same guard as TopoOptWrapper; only the excluded-bodies count in
        /// LogSessionProperties reads it.
        /// </summary>
        private DocumentWrapper CurrentDocument
        {
            get
            {
                var inputManager = ApolloInputManager.GetInputManager(null);
                if (inputManager == null || ApolloInputManager.Instance.IsDisposed) return null;
                return inputManager.CurrentDocument;
            }
        }

        /// <summary>
        /// Re-applies the data to the session that is already active; it never creates one, so it
        /// does nothing while optimization is disabled.
        /// </summary>
        public void UpdateSession(ITopologyOptimizationData topoOpt)
        {
            if (Session == null) return;
            SetSessionProperties(Session, topoOpt);
        }

        /// <summary>
        /// Writes the active session's objective, iteration limit, inflation size, constraints and
        /// solution settings to the trace output, but only when the command line enables the test
        /// utilities.
        /// </summary>
        private void LogSessionProperties()
        {
            if (!CommandLine.Instance.EnableSrTestUtilities) return;

            var session = Session;

            if (Session == null)
            {
                Trace.WriteLine("*************************************************");
                Trace.WriteLine("******* No Topology Optimization Session ********");
                Trace.WriteLine("*************************************************");
                return;
            }

            Trace.WriteLine("*************************************************");
            Trace.WriteLine("******Topology Optimization Session Updated******");
            Trace.WriteLine("*************************************************");

            Trace.WriteLine($"ObjectiveType = {session.ObjectiveType}");
            Trace.WriteLine("---");

            Trace.WriteLine($"Max Iterations = {session.MaxNumberOfIterations}");
            Trace.WriteLine("---");

            Trace.WriteLine($"BC Inflation = {TopoOptWrapper.BCInflationSize}");
            Trace.WriteLine("---");

            Trace.WriteLine($"Geometry Constraints Count = {session.Constraints.Count}");
            foreach (var apolloGeomConstraint in session.Constraints)
            {
                var geomConstrain = TopologyOptimizationConstraint.Create(apolloGeomConstraint);
                // Constraints that carry a direction print that direction, and all others print
                // GetValue().
                var directionGeomConStrain = geomConstrain as IHasDirectionGeometryConstraint;
                if (directionGeomConStrain != null)
                {
                    Trace.WriteLine($"Geometry Constrain: {geomConstrain.GetType()} - Value = {directionGeomConStrain.GetDirection()}");
                    continue;
                }
                Trace.WriteLine($"Geometry Constrain: {geomConstrain.GetType()} - Value = {geomConstrain.GetValue()}");
            }
            Trace.WriteLine("---");

            Trace.WriteLine($"Solution Settings Count = {session.SolutionSettings.Count}");
            foreach (var solutionSetting in session.SolutionSettings)
            {
                Trace.WriteLine($"Solution = {solutionSetting.Solution.Name} ({solutionSetting.Solution.SolutionType}, {solutionSetting.Solution.SolutionBehavior})");
                Trace.WriteLine($"Solution Constraint Count = {solutionSetting.Constraints.Count}");
                Trace.WriteLine("---");
                
                foreach (var item in solutionSetting.Constraints)
                {
                    var solConStrain = TopologyOptimizationConstraint.Create(item);
                }
                Trace.WriteLine("---");
            }
            Trace.WriteLine("---");

            // Collects the TopologyOptimizationScopeWrapper items registered for every solution in
            // the settings; the query is deferred and runs only when Count() enumerates it.
            var excludedBodies = session.SolutionSettings.Select(s => s.Solution).SelectMany(sol => CurrentDocument.SolutionDefinitionContext.SolutionItemRepo.GetSolutionItems(sol).OfType<TopologyOptimizationScopeWrapper>());
            Trace.WriteLine($"ExcludedBodies = {excludedBodies.Count()}");

            Trace.WriteLine("---");
            Trace.WriteLine("*************************************************");
        }

        /// <summary>
        /// Does nothing when the plugin is unavailable. The order matters: properties are filled
        /// before the wrapper becomes the active session, and the iteration reset must follow the
        /// Session assignment because MaxNumberOfIterations writes through the active Session and
        /// would otherwise ignore the value.
        /// </summary>
        public void CreateSession(ITopologyOptimizationData topoOpt)
        {
            if (TopoOptWrapper == null) return;

            var session = new OptimizationSessionWrapper(TopoOptWrapper);
            SetSessionProperties(session, topoOpt);
            Session = session;

            Trace.WriteLine("New Topology Optimization Session Created.");

            ResetToDefaultMaxNumIterations();

            // WeakEventManager holds this listener weakly, so the session's event does not keep
            // this object alive. The event is bound by its name string, so the name must match the
            // OptimizationSession event exactly.
            WeakEventManager<OptimizationSession, EventArgs>.AddHandler(session, "OptimizationFinished", TopoOpt_OptimizationFinished);
            /* Subscribe to optimizationFinished event to determine corresponding topo opt isInProgress property */
        }

        /// <summary>
        /// Replaces the session's objective, geometry constraints and solution settings with those
        /// in topoOpt. Entries that Create does not turn into the expected constraint kind are
        /// dropped without error.
        /// </summary>
        private void SetSessionProperties(OptimizationSession session, ITopologyOptimizationData topoOpt)
        {
            // The enum cast keeps the numeric value, so the two ObjectiveType enums must match
            // member for member.
            session.ObjectiveType = (Apollo.Engine.TopologyOptimization.ObjectiveType)topoOpt.ObjectiveType;

            session.Constraints.Clear(); //HACK CAD-1252: Removing bad Geometry Constraints, enable process to mark session variables as Dirty
            foreach (var constraintData in topoOpt.GeometryConstraints)
            {
                var geomConstraint = TopologyOptimizationConstraint.Create(constraintData) as TopologyOptimizationGeometryConstraint;
                if (geomConstraint != null)
                {
                    session.Constraints.Add(geomConstraint.GetGeometryConstraint());
                }
            }

            session.SolutionSettings.Clear();
            foreach (var kvp in topoOpt.SolutionSettings)
            {
                // Settings are stored against the unwrapped SolutionWrapper, which is also the
                // form ContainsSolution compares against.
                var solution = kvp.Key.SolutionWrapper.GetInternalType<SolutionWrapper>();
                var solutionConstraints = new Set<SolutionConstraint>();
                foreach (var solutionConstraintData in kvp.Value.Constraints)
                {
                    var solutionConstraint = TopologyOptimizationConstraint.Create(solutionConstraintData) as TopologyOptimizationSolutionConstraint;
                    if (null != solutionConstraint)
                    {
                        solutionConstraints.Add(solutionConstraint.GetSolutionConstraint());
                    }
                }

                // A solution with no usable constraints takes the single-argument SolutionSettings
                // constructor instead of an empty set.
                if (!solutionConstraints.Any())
                {
                    session.SolutionSettings.Add(new SolutionSettings(solution));
                }
                else
                {
                    session.SolutionSettings.Add(new SolutionSettings(solution, solutionConstraints));
                }
            }

            // The data value is read as meters, so 0.002 becomes a 2 mm inflation. It is stored on
            // the plugin wrapper, not on the session.
            TopoOptWrapper.BCInflationSize = UnitsNet.Length.FromMeters(topoOpt.BCInflationSize);

            // An empty property name signals that every property may have changed.
            PropertyChanged?.Invoke(this, new TopoOptPropertyChangedEventArgs(string.Empty));

            LogSessionProperties();
        }

        /// <summary>
        /// Tears down the active optimization session and, if a solution was active, re-enters that
        /// solution. It does nothing when no optimization session is active.
        /// </summary>
        private void DestroySession()
        {
            if (Session == null) return;

            // Read before the session is destroyed so the same solution can be re-entered
            // afterwards.
            var currentSolution = ApolloDocumentHelper.CurrentDocument.ActiveSolution;

            // The handler must be removed while Session still returns the session it was added to.
            WeakEventManager<OptimizationSession, EventArgs>.RemoveHandler(Session, "OptimizationFinished",
                                                                           TopoOpt_OptimizationFinished); /* Unsubscribe event */

            ApolloDocumentHelper.DestroySession();
            if (currentSolution != null)
            {
                // Re-enter the session in the same solution context we just left, if any.
                ApolloDocumentHelper.InitializeSession(currentSolution);
            }

            Trace.WriteLine("Topology Optimization Session Destroyed.");

            // Runs after re-initialization, so it touches a session only if the re-entered
            // solution produced an optimization session.
            ResetToDefaultMaxNumIterations();
        }

        #endregion

        #region ctor

        /// <summary>
        /// Holds no state until Enable creates a session.
        /// </summary>
        internal ApolloTopologyOptimization()
        {
        }      

        /* PLTOP-2475 Mechanism to track Topology Optimization Finished Event */

        private void TopoOpt_OptimizationFinished(object sender, EventArgs args)
        {
            // Finish notifications that arrive while the solver is being reset are ignored, so
            // IsInProgress and OptimizationFinished are left untouched.
            if (ApolloTopologyOptimizationInstance.ResettingSolver)
            {
                return;
            }

            OnTopoOptFinished();
        }

        /// <summary>
        /// Sets the field directly rather than through IsInProgress, so only OptimizationFinished
        /// is raised, not OptimizationInProgressStatusChanged.
        /// </summary>
        private void OnTopoOptFinished()
        {
            isInProgress = false;
            OptimizationFinished?.Invoke(this, EventArgs.Empty);
        }

        private void OnOptimizationInProgressStatusChanged()
        {
            OptimizationInProgressStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The setter raises OptimizationInProgressStatusChanged only when the value actually
        /// changes.
        /// </summary>
        public bool IsInProgress
        {
            get { return isInProgress; }
            set
            {
                if(isInProgress == value)
                {
                    return;
                }

                isInProgress = value;
                OnOptimizationInProgressStatusChanged();
            }
        }

        /// <summary>
        /// No effect without a session or when the limit is already the default, because the setter
        /// checks both.
        /// </summary>
        public void ResetToDefaultMaxNumIterations()
        {
            MaxNumberOfIterations = DefaultMaxNumberOfIterations;
        }
        #endregion

        /// <summary>
        /// Looks for the unwrapped internal solution among the solutions of the session's settings,
        /// using the default equality of Contains.
        /// </summary>
        public bool ContainsSolution(ISpecialResultsSolution solution)
        {
            return Session.SolutionSettings.Select(s => s.Solution).Contains(solution.SolutionWrapper.GetInternalType<SolutionWrapper>());
        }        

        #region Objective

        /// <summary>
        /// The getter throws when no session is active instead of returning a default.
        /// </summary>
        public ObjectiveType ObjectiveType
        {
            get
            {
                if (Session != null)
                {
                    return (ObjectiveType)Session.ObjectiveType;
                }

                throw new Exception("Reference Session to check Objective Type");
            }
            set => Session.ObjectiveType = (Apollo.Engine.TopologyOptimization.ObjectiveType)value;
        }

        #endregion

        #region Geometry Constraints

        /// <summary>
        /// When several kinds are present, the first match in this order wins: TargetVolume, then
        /// PercentVolumeReduction, then MaximumThickness. For example, a list holding
        /// MaximumThickness and TargetVolume reports TargetVolume. It defaults to
        /// PercentVolumeReduction when there is no session or no match.
        /// </summary>
        public GeometryConstraintType GeometryConstraintType
        {
            get
            {
                if (Session != null)
                {
                    if (Session.Constraints.Any(c => c is TargetVolume))
                    {
                        return GeometryConstraintType.TargetVolume;
                    }

                    if (Session.Constraints.Any(c => c is PercentVolumeReduction))
                    {
                        return GeometryConstraintType.PercentVolumeReduction;
                    }

                    if (Session.Constraints.Any(c => c is MaximumThickness))
                    {
                        return GeometryConstraintType.MaximumThickness;
                    }
                }

                return GeometryConstraintType.PercentVolumeReduction;
            }
            // Replaces the whole geometry-constraint list with one new constraint of the chosen
            // kind, seeded from the cached value or a default: MaximumThickness with nothing
            // cached becomes 0.005 m. Unrecognized values change nothing, and ReductionTypeChanged
            // fires whenever a constraint is set, even if the kind is unchanged.
            set
            {
                GeometryConstraint newConstraint = null;
                switch (value)
                {
                    case GeometryConstraintType.TargetVolume:
                        newConstraint = new TargetVolume(cachedTargetVolume ?? Volume.Zero);
                        break;
                    case GeometryConstraintType.PercentVolumeReduction:
                        newConstraint = new PercentVolumeReduction(cachedPercentVolReduction ?? 0.6);
                        break;
                    case GeometryConstraintType.MaximumThickness:
                        newConstraint = new MaximumThickness(cachedMaximumThickness ?? Length.FromMeters(.005)); //.005m/5mm first seen on SRF-984
                        break;
                }

                if (newConstraint == null) return;

                Session.Constraints.Clear();
                Session.Constraints.Add(newConstraint);

                ReductionTypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion                

        #region Session/Solution management   

        /// <summary>
        /// True for any active OptimizationSession, including one not created by this class.
        /// </summary>
        public bool IsEnabled => Session != null;

        /// <summary>
        /// EnabledChanging fires before the session changes and EnabledChanged fires after it. Both
        /// fire even when CreateSession returns early because the plugin is unavailable.
        /// </summary>
        public void Enable(bool on, ITopologyOptimizationData topoOpt)
        {
            OnEnabledChanging(on, topoOpt);

            if (on)
            {
                CreateSession(topoOpt);
            }
            else
            {
                DestroySession();
            }

            if (!on)
            {
                // Cleared through the property, so OptimizationInProgressStatusChanged fires only
                // if it was true.
                IsInProgress = false;
            }


            OnEnabledChanged();
        }

        private void OnEnabledChanging(bool pendingValue, ITopologyOptimizationData topoOpt)
        {
            EnabledChanging?.Invoke(this, new TopologyOptimizationEnableChangeEventArgs(pendingValue, topoOpt));
        }

        private void OnEnabledChanged()
        {
            EnabledChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Passes straight through to the plugin wrapper and does not depend on a session.
        /// </summary>
        public bool IsThreaded
        {
            get { return TopoOptWrapper.IsThreaded; }
            set { TopoOptWrapper.IsThreaded = value; }
        }

        /// <summary>
        /// The getter reads the plugin wrapper even without a session. The setter ignores values
        /// while no session exists, and ignores equal values, so PropertyChanged fires only on a
        /// real change.
        /// </summary>
        public Length BCInflationSize
        {
            get { return TopoOptWrapper.BCInflationSize; }
            set
            {
                if (Session == null) return;

                var val = value;
                if (TopoOptWrapper.BCInflationSize == val)
                {
                    return;
                }

                TopoOptWrapper.BCInflationSize = val;
                PropertyChanged?.Invoke(this, new TopoOptPropertyChangedEventArgs(nameof(BCInflationSize)));
            }
        }

        #endregion

        #region Geometry Constraint Properties

        /// <summary>
        /// Returns the first PercentVolumeReduction in the session and caches it. It returns 0 only
        /// if no value was ever read.
        /// </summary>
        public double PercentReduction
        {
            get
            {
                if (Session != null)
                {
                    var k = Session.Constraints.OfType<PercentVolumeReduction>().
                                        FirstOrDefault();
                    if (k != null)
                    {
                        cachedPercentVolReduction = k.PercentReduction;
                    }
                }
                return cachedPercentVolReduction ?? 0;
            }
            // Only replaces an existing PercentVolumeReduction; if the list has none, nothing is
            // added, no event fires and the value is lost. For example, with [MaximumThickness,
            // PercentVolumeReduction 0.6], setting 0.5 yields [MaximumThickness,
            // PercentVolumeReduction 0.5] in the same order and raises PropertyChanged, while
            // setting 0.6 re-adds the same objects without an event.
            set
            {
                if (Session == null) return;

                var val = value;
                var iChanged = false;

                // The loop runs over this copy because the live list is emptied before the entries
                // are re-added.
                var toAdd = Session.Constraints.ToList();
                Session.Constraints.Clear();

                foreach (var c in toAdd)
                {
                    if (c is PercentVolumeReduction)
                    {
                        var solConstraint = c as PercentVolumeReduction;

                        // An equal value keeps the existing constraint, and the remaining snapshot
                        // entries are still re-added.
                        if (solConstraint.PercentReduction == val)
                        {
                            Session.Constraints.Add(c);
                            continue;
                        }

                        Session.Constraints.Add(new PercentVolumeReduction(val));

                        iChanged = true;
                        continue;
                    }
                    //Important that other Constraints are kept 
                    Session.Constraints.Add(c);
                }

                if (iChanged)
                {
                    PropertyChanged?.Invoke(this,
                                            new TopoOptPropertyChangedEventArgs(nameof(PercentReduction)));
                }
            }
        }

        /// <summary>
        /// Returns the first TargetVolume constraint's volume and caches it, or the cached value,
        /// or Volume.Zero.
        /// </summary>
        public Volume TargetVolume
        {
            get
            {
                if (Session != null)
                {
                    var k = Session.Constraints.OfType<TargetVolume>().
                                        FirstOrDefault();
                    if (k != null)
                    {
                        cachedTargetVolume = k.Volume;
                    }
                }
                return cachedTargetVolume ?? Volume.Zero;
            }
            // Works like PercentReduction's setter: every TargetVolume whose volume differs is
            // replaced and the other constraints keep their order. With no TargetVolume present,
            // the value is not stored.
            set
            {
                if (Session == null) return;

                var val = value;
                var iChanged = false;

                var toAdd = Session.Constraints.ToList();
                Session.Constraints.Clear();

                foreach (var c in toAdd)
                {
                    if (c is TargetVolume)
                    {
                        var targetVolumeConstraint = c as TargetVolume;

                        // An equal value keeps the existing constraint, and the remaining snapshot
                        // entries are still re-added.
                        if (targetVolumeConstraint.Volume.Equals(val))
                        {
                            Session.Constraints.Add(c);
                            continue;
                        }

                        Session.Constraints.Add(new TargetVolume(val));

                        iChanged = true;
                        continue;
                    }
                    //Important that other Constraints are kept 
                    Session.Constraints.Add(c);
                }

                if (iChanged)
                {
                    PropertyChanged?.Invoke(this,
                                            new TopoOptPropertyChangedEventArgs(nameof(TargetVolume)));
                }
            }
        }

        /// <summary>
        /// Returns the first MaximumThickness constraint's thickness and caches it; with nothing
        /// cached it returns Length.Zero rather than the 0.005 m used when the kind is switched.
        /// </summary>
        public Length MaximumThickness
        {
            get
            {
                if (Session != null)
                {
                    var k = Session.Constraints.OfType<MaximumThickness>().
                                        FirstOrDefault();
                    if (k != null)
                    {
                        cachedMaximumThickness = k.MaxThickness;
                    }
                }
                return cachedMaximumThickness ?? Length.Zero;
            }
            // Replaces differing MaximumThickness constraints in place in the rebuilt list. It
            // adds none when absent, and PropertyChanged fires only if a replacement happened.
            set
            {
                if (Session == null) return;

                var val = value;
                var iChanged = false;

                var toAdd = Session.Constraints.ToList();
                Session.Constraints.Clear();

                foreach (var c in toAdd)
                {
                    if (c is MaximumThickness)
                    {
                        var targetVolumeConstraint = c as MaximumThickness;

                        // An equal value keeps the existing constraint, and the remaining snapshot
                        // entries are still re-added.
                        if (targetVolumeConstraint.MaxThickness.Equals(val))
                        {
                            Session.Constraints.Add(c);
                            continue;
                        }

                        Session.Constraints.Add(new MaximumThickness(val));

                        iChanged = true;
                        continue;
                    }
                    //Important that other Constraints are kept 
                    Session.Constraints.Add(c);
                }

                if (iChanged)
                {
                    PropertyChanged?.Invoke(this,
                                            new TopoOptPropertyChangedEventArgs(nameof(MaximumThickness)));
                }
            }
        }

        #endregion

        #region Solution Constraint Properties

        /// <summary>
        /// Searches the constraints of all solution settings in order and caches the first
        /// PercentComplianceIncrease found.
        /// </summary>
        public double PercentComplianceIncrease
        {
            get
            {
                if (Session != null)
                {
                    var k = Session.SolutionSettings.SelectMany(s => s.Constraints).OfType<PercentComplianceIncrease>().
                                        FirstOrDefault();
                    if (k != null)
                    {
                        cachedPercentComplianceIncrease = k.PercentIncrease;
                    }
                }
                return cachedPercentComplianceIncrease ?? 0;
            }
            // Rebuilds every solution-settings entry as a new SolutionSettings object, even one
            // with nothing to change. Each differing PercentComplianceIncrease is replaced by one
            // with the new value, and no constraint is added to an entry that lacks one.
            set
            {
                if (Session == null) return;

                var iChanged = false;

                var toAdd = Session.SolutionSettings.ToList();
                Session.SolutionSettings.Clear();

                foreach (var solutionSetting in toAdd)
                {
                    var solutionConstraints = new Set<SolutionConstraint>();
                    foreach (var c in solutionSetting.Constraints)
                    {
                        if (c is PercentComplianceIncrease)
                        {
                            var solConstraint = c as PercentComplianceIncrease;

                            // An equal value falls through and the existing constraint object is
                            // kept.
                            if (solConstraint.PercentIncrease != value)
                            {
                                solutionConstraints.Add(new PercentComplianceIncrease(value));
                                iChanged = true;
                                continue;
                            }
                        }
                        //Important that other Constraints are kept 
                        solutionConstraints.Add(c);
                    }

                    // An empty constraint set maps to the single-argument constructor, as in
                    // SetSessionProperties.
                    if (solutionConstraints.Any())
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(solutionSetting.Solution,
                                                                          solutionConstraints));
                    }
                    else
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(solutionSetting.Solution));
                    }
                }

                if (iChanged)
                {
                    PropertyChanged?.Invoke(this,
                                            new TopoOptPropertyChangedEventArgs(nameof(PercentComplianceIncrease)));
                }
            }
        }

        /// <summary>
        /// Unlike PercentComplianceIncrease, the getter reads only the first settings entry, so a
        /// TargetFrequency held by a later entry is never cached.
        /// </summary>
        public Frequency TargetFrequency
        {
            get
            {
                if (Session != null)
                {
                    // Currently only a single solution setting is supported, which can contain as many constraints as needed.
                    var solutionSetting = Session.SolutionSettings.FirstOrDefault();
                    if (solutionSetting != null)
                    {
                        var k = solutionSetting.Constraints.OfType<TargetFrequency>().FirstOrDefault();
                        if (k != null)
                        {
                            cachedTargetFrequency = k.Frequency;
                        }
                    }
                }
                return cachedTargetFrequency ?? Frequency.Zero;
            }
            // The setter, by contrast, updates a differing TargetFrequency in every settings entry
            // and rebuilds each entry as a new object.
            set
            {
                if (Session == null)
                {
                    return;
                }

                var iChanged = false;

                var toAdd = Session.SolutionSettings.ToList();
                Session.SolutionSettings.Clear();

                foreach (var solutionSetting in toAdd)
                {
                    var solutionConstraints = new Set<SolutionConstraint>();
                    foreach (var c in solutionSetting.Constraints)
                    {
                        if (c is TargetFrequency)
                        {
                            var solConstraint = c as TargetFrequency;

                            if (!solConstraint.Frequency.Equals(value))
                            {
                                solutionConstraints.Add(new TargetFrequency(value));
                                iChanged = true;
                                continue;
                            }
                        }
                        //Important that other Constraints are kept 
                        solutionConstraints.Add(c);
                    }

                    if (solutionConstraints.Any())
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(solutionSetting.Solution,
                                                                          solutionConstraints));
                    }
                    else
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(solutionSetting.Solution));
                    }
                }

                if (iChanged)
                {
                    PropertyChanged?.Invoke(this,
                                            new TopoOptPropertyChangedEventArgs(nameof(TargetFrequency)));
                }
            }
        }

        #endregion

        #region Session Settings

        /// <summary>
        /// Removes constraints whose runtime type equals the given constraint's exact type, so
        /// instances of a subclass are kept. The argument must be a TopologyOptimizationConstraint,
        /// or the cast throws.
        /// </summary>
        public void RemoveConstrain(ITopologyOptimizationConstraint topoOptConstraint)
        {
            if (Session == null) return;

            var constraint = ((TopologyOptimizationConstraint)topoOptConstraint).GetApolloConstraint();

            var objType = constraint.GetType();

            if (constraint is GeometryConstraint)
            {
                // Every geometry constraint of that type is removed, and the rest are re-added in
                // their original order.
                var originalConstraints = Session.Constraints.Where(c => !c.GetType().Equals(objType)).ToList();

                Session.Constraints.Clear();
                foreach (var gemConstraint in originalConstraints)
                {
                    Session.Constraints.Add(gemConstraint);
                }
                PropertyChanged?.Invoke(this, new TopoOptPropertyChangedEventArgs(string.Empty));
                return;
            }

            // Rebuilds the solution-settings list in its original order, mapping an empty
            // constraint set to the single-argument constructor.
            if (constraint is SolutionConstraint)
            {
                var originalSolutionSettings = Session.SolutionSettings.ToList();
                Session.SolutionSettings.Clear();
                var solutionConstraints = default(Set<SolutionConstraint>);
                foreach (var item in originalSolutionSettings)
                {
                    if (solutionConstraints == null)
                    {
                        solutionConstraints = new Set<SolutionConstraint>(item.Constraints.Where(
                                                                              c => !c.GetType().Equals(objType)));
                    }

                    if (solutionConstraints.Any())
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(item.Solution, solutionConstraints));
                    }
                    else
                    {
                        Session.SolutionSettings.Add(new SolutionSettings(item.Solution));
                    }
                }

                PropertyChanged?.Invoke(this, new TopoOptPropertyChangedEventArgs(string.Empty));
            }
        }
        #endregion
        #region Session Settings

        /// <summary>
        /// Reports 0 when no optimization session is active.
        /// </summary>
        public uint CurrentIteration => Session?.CurrentIteration ?? 0;
        /// <summary>
        /// Reads 0 without a session. The setter ignores values while no session exists, and
        /// ignores unchanged values, and it traces the limit read back from the session.
        /// </summary>
        public uint MaxNumberOfIterations
        {
            get => Session?.MaxNumberOfIterations ?? 0;
            set
            {
                if (Session == null)
                {
                    return;
                }

                if (Session.MaxNumberOfIterations == value)
                {
                    return;
                }
                Session.MaxNumberOfIterations = value;

                Trace.WriteLine($"Topology Optimization Max Number of Iterations set to {Session.MaxNumberOfIterations}");
            }
        }
        #endregion

        #region Solution Settings

        /// <summary>
        /// Null without a session. Otherwise it is a deferred projection, so each entry is
        /// converted only when enumerated.
        /// </summary>
        public IEnumerable<TopologyOptimizationSolutionSettings> SolutionSettings
        {
            get { return Session == null ? null : Session.SolutionSettings.Select(s => TopologyOptimizationSolutionSettings.Create(s)); }
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Disposing fires and the session is destroyed only for an explicit dispose while a
        /// session is active. disposedValue is set in every case, so a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue) return;

            if (disposing && Session != null)
            {
                Disposing?.Invoke(this, EventArgs.Empty);
                DestroySession();
            }

            disposedValue = true;
        }

        /// <summary>
        /// Runs the explicit-dispose path, which destroys the active optimization session if there
        /// is one.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
