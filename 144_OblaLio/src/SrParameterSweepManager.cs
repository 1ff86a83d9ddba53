/*
 * Runs a parameter sweep over a special-results solution. It keeps one active study that matches
 * the current solution and window, turns each numbered design point into parameter step values
 * applied inside undoable commands, and moves through the points as solves finish. Solver and
 * topology-optimization events lead into HandleSolveComplete, which caches calculator readings for
 * the current step, captures a viewport thumbnail and calls IncrementAll to apply the next point
 * until the last key is passed. The single instance holds the current step, the sweep flags, a
 * one-shot caching delegate and a thumbnail cache, and clears them when the active study changes
 * or the sweep is reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
// ReSharper disable once CheckNamespace

namespace OblaLio
{
    /// <summary>
    /// All sweep state lives on the one instance returned by Instance, so every window and event
    /// handler shares the same current step, flags and caches.
    /// </summary>
    public class SrParameterSweepManager
    {
        static SrParameterSweepManager instance = null;
        public static SrParameterSweepManager Instance
        {
            get
            {
                // The instance is created on the first read and reused afterwards.
                instance = instance ?? new SrParameterSweepManager();
                
                return instance;
            }
        }

        /// <summary>
        /// May be null or refer to a deleted object, so members test it with NominalHelper.IsAlive
        /// before using it.
        /// </summary>
        ISrParameterStudy activeStudy = null;
        /// <summary>
        /// Cached result of DesignPoints.Any(). Null means not yet computed; RebuildDesignPoints
        /// sets it back to null so the next read recounts.
        /// </summary>
        bool? anyDesignPoints = null;
        /// <summary>
        /// Design point key being applied or solved. It starts at 1 and returns to 1 whenever the
        /// study changes or the sweep is reset.
        /// </summary>
        int currentStep = 1;
        /// <summary>
        /// Held true only while StartSweep applies the first point, so
        /// ResetTopoOptMaxIterationCount leaves the iteration limit alone during that step.
        /// </summary>
        Flag startingSweep = new Flag();
        /// <summary>
        /// Makes sure the design point chart pops up at most once between resets.
        /// </summary>
        private bool chartShownOnce = false;
        /// <summary>
        /// Set by SetDesignPoint when the trigger point of a two-parameter multi-dimensional sweep
        /// is applied; CacheCalculatorValues(int) consumes it to begin a new calculator series.
        /// </summary>
        private bool startNewSeries = false;
        /// <summary>
        /// Created lazily in HandleSolveComplete to hold the meshes exported at each
        /// topology-optimization point; dropped whenever SweepStarted becomes false.
        /// </summary>
        private IComponent topoExportContainerComponent;
        /// <summary>
        /// True once a design point has been applied and not yet handled. HandleSolveComplete acts
        /// only when it is true and then clears it, so a solve not caused by a design point neither
        /// caches results nor advances the sweep.
        /// </summary>
        private bool designPointSet;
        private bool sweepStarted;
        /// <summary>
        /// One-shot action that caches calculator readings for the point just applied;
        /// CacheCalculatorValues() runs it once and then clears it.
        /// </summary>
        private Action cacheCalculatorValuesDelegate;
        /// <summary>
        /// Images keyed by design point number. This cache owns them and disposes an image when it
        /// is replaced or when the cache is cleared.
        /// </summary>
        IDictionary<int, System.Drawing.Image> thumbnails = new Dictionary<int, System.Drawing.Image>();

        /// <summary>
        /// Resolved from the main form on every access rather than stored.
        /// </summary>
        private SpecialResultsModule SrModule { get { return MainForm.Instance.SpecialResults; } }

        public static void ShowDesignPoints()
        {
            // No form is opened when there is no interaction window.
            if (InteractionWindow.ActiveWindow == null)
                return;

            DesignPointsForm.ShowForm();
        }

        /// <summary>
        /// Recomputed in OnActiveStudyChanged from whether a live study is set; most event handlers
        /// return early while it is false.
        /// </summary>
        public bool IsActive { get; set; }

        void ResetTopoIterations()
        {
            SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.ResetToDefaultMaxNumIterations();
        }

        void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Only commands that added an undo step cause the active study to be looked up again.
            if (!IsActive)
                return;

            if (!e.UndoStepAdded)
                return;

            SetActiveStudy();
        }

        void ApplicationExitAgreed(object sender, EventArgs e)
        {
            // Releases the cached images before the application exits.
            ClearCachedThumbnails();
        }

        void SolutionManager_SolutionTimeIntegrationTypeChanged(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // A change of time integration type throws away the whole sweep's progress and
            // results.
            ResetAll();
        }

        void SolutionManager_SwitchingSolutions(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            SetActiveStudy();
        }

        void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            // Ignores notifications where the window did not actually change, and skips work while
            // the main form is closing.
            if (!e.WindowChanged)
                return;

            if (MainForm.IsClosing)
                return;
            if (!IsActive)
                return;

            SetActiveStudy();
        }

        /// <summary>
        /// Decides which completion event drives the sweep: SolveComplete when topology
        /// optimization is off, OptimizationFinished when it is on, so each finished run reaches
        /// HandleSolveComplete through one of the two.
        /// </summary>
        bool IsTopoOptEnabled
        {
            get { return SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled; }
        }

        /// <summary>
        /// Set when the solver reports it is updating inputs. It is cleared by a step change,
        /// StartSweep and a reset. While it is set, SetDesignPoint skips ResetSolver unless the
        /// solver is transient.
        /// </summary>
        public bool SolverInputsUpdating { get; private set; }

        void SolverUpdatingInputs(object sender, EventArgs e)
        {
            // The flag is set before the iteration count is checked.
            SolverInputsUpdating = true;
            ResetTopoOptMaxIterationCount();
        }

        void ResetTopoOptMaxIterationCount()
        {
            // Restores the default maximum iteration count unless a sweep is in progress. For
            // example, while a sweep is starting or running on an active study nothing is reset;
            // once the sweep completes and SweepRunning is false, the next solver state change
            // resets it.
            if (!IsActive || (!(bool)startingSweep && !SweepRunning))
                ResetTopoIterations();
        }

        void SrModule_SolverStateChanging(object sender, SpecialResultsModule.UISolverState args)
        {
            ResetTopoOptMaxIterationCount();
        }

        void SrModule_ResetingSolver(object sender, EventArgs e)
        {
            ResetTopoOptMaxIterationCount();
        }

        void SolveComplete(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            if (IsTopoOptEnabled)
                return;

            HandleSolveComplete();
        }

        void ApolloTopologyOptimizationInstance_EnabledChanging(object sender, SpecialResultsFoundation.TopologyOptimization.TopologyOptimizationEnableChangeEventArgs args)
        {
            // Calculators are hidden only when optimization is about to be turned off; they are
            // shown again by EnabledChanged after it has been turned on.
            if (args.NewValue)
                return;

            SetCalculatorVisibility(false);
        }

        void ApolloTopologyOptimizationInstance_EnabledChanged(object sender, EventArgs e)
        {
            if (!SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled)
                return;

            SetCalculatorVisibility(true);
        }

        void SetCalculatorVisibility(bool show)
        {
            var solution = SrModule.SolutionManager.CurrentSolution;
            // Does nothing without a current solution or without an active topology session that
            // has solution settings.
            if (solution == null)
                return;

            var doc = solution.Context.Document;
            var sessionData = SpecialResultsFoundation.TopologyOptimization.TopologyOptimizationSessionManager.Instance.GetActive(doc);
            if (sessionData == null || !sessionData.SolutionSettings.Any())
                return;

            SpecialResultsCalculatorHelper.ShowAllTopoOptCalcs(doc, show);
        }

        void ApolloTopologyOptimizationInstance_OptimizationFinished(object sender, EventArgs args)
        {
            if (!IsActive)
                return;

            if (!IsTopoOptEnabled)
                return;

            HandleSolveComplete();
        }

        void HandleSolveComplete()
        {
            // Queued on the main thread. The order matters: the finished point's readings and
            // thumbnail are recorded while CurrentStep still names that point, and only then does
            // IncrementAll move to the next one.
            InvokeHelper.ExecuteOnMainThread(new Task(() =>
            {
                // Completions that were not preceded by SetDesignPoint or StartSweep are ignored.
                if (!designPointSet)
                    return;

                // Set to false here for parameter sweep
                designPointSet = false;

                // The pending delegate reads the point number now, before IncrementAll changes
                // CurrentStep.
                CacheCalculatorValues();
                SetThumbnail(CurrentStep);

                // A single point applied through Run or SetDesignPoint outside a running sweep
                // stops here, after its readings and thumbnail are stored.
                if (!SweepRunning)
                    return;

                if (IsTopoOptEnabled)
                {
                    SpecialResultsCalculatorHelper.StartNewSeriesInActiveSolutionCalculators(false);

                    var window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                    if (window != null)
                    {
                        var cmdText = CoreCommandContainer.Instance.topoOptConvertWithSmoothingCommand.Text;
                        // The optimized shape is converted to a mesh inside its own command,
                        // labelled with the design point text plus the step number, for example
                        // "<label> 3".
                        Session.Current.ExecuteCommand(cmdText, new Task(() =>
                        {
                            // One container per sweep: a part named after the study is created
                            // under the root's parent and placed as a component under the root. It
                            // is reused for later points until SweepStarted is cleared.
                            if (topoExportContainerComponent == null)
                            {
                                var root = SpecialResultsFoundation.ApolloHelper.GetDocRootPart(window.Document);
                                var part = OblaLio.Part.Create(root.Parent, activeStudy.Name);
                                this.topoExportContainerComponent = OblaLio.Component.Create(root, part);
                            }
                            SrModule.ConvertApolloResultsToMesh(window, true, false, true,
                                $"{Properties.Resources.DesignPointFormDpLabel} {CurrentStep}", cmdText,
                                topoExportContainerComponent.SourceOccurrence);
                        }));
                    }
                }
                else
                    SpecialResultsCalculatorHelper.StartNewSeriesInActiveSolutionCalculators();

                // Advances for both the topology and the ordinary branch.
                IncrementAll();
            }));
        }

        public bool AddStudy()
        {
            // Returns false without a current solution; otherwise the study is created in a
            // command under that solution, or under the first topology-optimization solution when
            // one is active.
            var solution = SrModule.SolutionManager.CurrentSolution;
            if (solution == null)
                return false;

            ISpecialResultsSolution topoOptSolution;
            if (TryGetActiveTopoOptSolution(out topoOptSolution))
                solution = topoOptSolution;

            return Session.Current.ExecuteCommand(Properties.Resources.AddParameterStudyCommand, new Task(() =>
            {
                var paramStudy = SrParameterStudy.Create(solution, Properties.NameResources.SrParameterStudy);
                SetActiveStudy(paramStudy);
            }));
        }
        
        public void ClearActiveStudy()
        {
            // Passing null runs the usual change handling, which resets the flags and the step
            // before the image cache is emptied.
            SetActiveStudy((ISrParameterStudy)null);
            ClearCachedThumbnails();
        }

        public ISrParameterStudy ActiveStudy { get { return activeStudy; } }
        public event EventHandler ActiveStudyChanged;
        /// <summary>
        /// Resets the flags and the step before rebuilding design points. Because SweepStarted is
        /// already false, RebuildDesignPoints does not trigger ResetAll here. Listeners are
        /// notified last, so they see the new study's state.
        /// </summary>
        void OnActiveStudyChanged()
        {
            IsActive = NominalHelper.IsAlive(activeStudy);

            SweepStarted = false;
            SweepRunning = false;
            SweepComplete = false;
            designPointSet = false;
            CurrentStep = 1;

            RebuildDesignPoints();
            LoadSavedThumbnails(activeStudy);
            if (ActiveStudyChanged != null)
                ActiveStudyChanged(this, EventArgs.Empty);
        }

        public event EventHandler ParameterChanged;
        internal void OnParameterChanged()
        {
            // The event is raised only while a live study is set.
            if (!NominalHelper.IsAlive(activeStudy))
                return;

            ParameterChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Chooses the study for the active window and solution. The current study is kept if it is
        /// alive, belongs to the resolved solution and lives in the window's document; otherwise
        /// the first live child study of that solution is used, or null if there is none.
        /// </summary>
        public void SetActiveStudy()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                SetActiveStudy((ISrParameterStudy)null);
                return;
            }

            var solution = SrModule.SolutionManager.CurrentSolution;
            if (solution == null)
            {
                SetActiveStudy((ISrParameterStudy)null);
                return;
            }

            ISpecialResultsSolution topoOptSolution;
            if (TryGetActiveTopoOptSolution(out topoOptSolution))
                solution = topoOptSolution;

            if (!NominalHelper.IsAlive(activeStudy)
                || activeStudy.Parent != solution
                || activeStudy.Context.Document != window.Document)
                SetActiveStudy(solution.GetChildren<ISrParameterStudy>().FirstOrDefault(s => NominalHelper.IsAlive(s)));
        }

        public void SetActiveStudy(ISrParameterStudy paramStudy)
        {
            // Assigning the same study does nothing, so the change handling and its event run only
            // on a real change.
            if (activeStudy == paramStudy)
                return;

            activeStudy = paramStudy;
            OnActiveStudyChanged();
        }

        /// <summary>
        /// True only when there is a window and a solution, a live study belongs to the resolved
        /// solution, and the evaluation shares the study's context.
        /// </summary>
        public bool IsInActiveStudyContext(IEvaluation eval)
        {
            if (InteractionWindow.ActiveWindow == null)
                return false;

            var solution = SrModule.SolutionManager.CurrentSolution;
            if (solution == null)
                return false;

            ISpecialResultsSolution topoOptSolution;
            if (TryGetActiveTopoOptSolution(out topoOptSolution))
                solution = topoOptSolution;
                
            if (!NominalHelper.IsAlive(activeStudy) || activeStudy.Parent != solution)
                return false;

            return activeStudy.Context == eval.Context;
        }

        /// <summary>
        /// Returns the first key enumerated from the active topology session's solution settings.
        /// It gives false and null when optimization is disabled, there is no current solution, no
        /// session exists or the session has no settings.
        /// </summary>
        bool TryGetActiveTopoOptSolution(out ISpecialResultsSolution firstTopoOptSolution)
        {
            firstTopoOptSolution = null;

            if (!SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsEnabled)
                return false;

            var curSolution = SrModule.SolutionManager.CurrentSolution;
            if (curSolution == null)
                return false;

            var sessionData = SpecialResultsFoundation.TopologyOptimization.TopologyOptimizationSessionManager.Instance.GetActive(curSolution.Context.Document);
            if (sessionData == null || !sessionData.SolutionSettings.Any())
                return false;

            firstTopoOptSolution = sessionData.SolutionSettings.Keys.First();
            return true;
        }

        public bool AnyDesignPoints
        {
            get
            {
                // The count is computed once and kept until RebuildDesignPoints clears the cache.
                if (!anyDesignPoints.HasValue)
                    anyDesignPoints = DesignPoints.Any();
                
                return anyDesignPoints.Value;
            }
        }

        /// <summary>
        /// Maps each design point number to its parameter and step-index pairs. The code treats key
        /// 1 as the first point and the last enumerated key as the final one. Without a study it
        /// returns a new empty dictionary, so writes to it are lost.
        /// </summary>
        public IDictionary<int, ICollection<Collections.Pair<ISrDesignParameter, int>>> DesignPoints
        {
            get 
            {
                if (!NominalHelper.IsAlive(activeStudy))
                    return new Dictionary<int, ICollection<Collections.Pair<ISrDesignParameter, int>>>();

                return activeStudy.DesignPoints;
            }
        }

        /// <summary>
        /// A point is removed from this set each time its values are applied. Without a study a
        /// shared empty collection is returned.
        /// </summary>
        public ICollection<int> DirtyDesignPoints
        {
            get
            {
                if (!NominalHelper.IsAlive(activeStudy))
                    return Collections.EmptyCollection<int>.Default;

                return activeStudy.DirtyDesignPoints;
            }
        }

        /// <summary>
        /// Optional point to start from. Run always consumes it; StartSweep consumes it only for a
        /// non-transient solver.
        /// </summary>
        public int? NextStep { get; set; }
        public event EventHandler CurrentStepChanged;
        public int CurrentStep
        {
            get { return currentStep; }
            set
            {
                // Assigning the current value does nothing; a real change clears
                // SolverInputsUpdating and raises CurrentStepChanged.
                if (currentStep == value)
                    return;
                currentStep = value;
                SolverInputsUpdating = false;
                if (null != CurrentStepChanged)
                {
                    CurrentStepChanged(this, EventArgs.Empty);
                }
            }
        }

        public ISrDesignParameter Add(IEvaluation eval, double startValue, double endValue, int steps, DimensionValueType? valueType, SrDesignParameterValueId valueId)
        {
            ISrDesignParameter parameter = null;
            
            // A study is created first if none is alive. The returned parameter is whatever the
            // command task assigned by the time ExecuteCommand returns, and null otherwise.
            Session.Current.ExecuteCommand(Properties.Resources.ParameterSweepAddParameter, new Task(() => 
            {
                if (!NominalHelper.IsAlive(activeStudy))
                    AddStudy();

                parameter = SrDesignParameter.Create(activeStudy, eval, steps, startValue, endValue, valueType, valueId);
                Parameters.Add(parameter);
                // Fills the parameter's step values from start, end and step count before design
                // points are rebuilt from them.
                parameter.Definition.PopulateValues();
                RebuildDesignPoints();
            }));
            
            return parameter;
        }

        public void Update(ISrDesignParameter parameter, double startValue, double endValue, int steps, DimensionValueType? valueType, SrDesignParameterValueId valueId)
        {
            // All definition fields are set before values are repopulated, so PopulateValues sees
            // a consistent range and step count.
            Session.Current.ExecuteCommand(Properties.Resources.ParameterSweepUpdateParameter, new Task(() =>
            {
                parameter.Definition.StartValue = startValue;
                parameter.Definition.EndValue = endValue;
                parameter.Definition.Steps = steps;
                parameter.Definition.ValueId = valueId;
                parameter.Definition.ValueType = valueType;
                parameter.Definition.PopulateValues();
                RebuildDesignPoints();
            }));
        }

        public void RebuildDesignPoints()
        {
            // The cache is cleared even when no study is alive.
            anyDesignPoints = null;

            if (!NominalHelper.IsAlive(activeStudy))
                return;

            activeStudy.RebuildDesignPoints();

            // A started sweep is reset if the rebuild left it with no parameters or no design
            // points.
            if (sweepStarted)
            {
                if (!activeStudy.Parameters.Any() || !activeStudy.DesignPoints.Any())
                    ResetAll();
            }
        }

        public void StartSweep()
        {
            // These two flags are cleared even when the method returns early.
            SweepComplete = false;
            SolverInputsUpdating = false;

            if (InteractionWindow.ActiveWindow == null)
                return;

            if (!Parameters.Any() || !DesignPoints.Any() || !IsActive)
                return;

            // START WITH FIRST DESIGNPOINT UNLESS A NEXT STEP IS SET
            if (NextStep.HasValue && !ApolloDocumentHelper.IsTransientSolver())
            {
                // For example, NextStep = 3 with a steady solver starts at point 3 and clears
                // NextStep. With a transient solver the sweep starts at 1 and NextStep stays 3.
                CurrentStep = NextStep.Value;
                NextStep = null;
            }
            else
                CurrentStep = 1;
            
            if (!DesignPoints.Any())
                return;

            InvokeHelper.ExecuteOnMainThread(new Task(() => 
            {
                Session.Current.ExecuteCommand(Properties.Resources.ParameterSweepSetFirstDp, new Task(() =>
                {
                    // Dropping the flag at the end of the using block ends the suppression of
                    // iteration resets once the first point is applied and the solver is started.
                    using (new SetFlag(startingSweep, true, true)) 
                    {
                        // CACHE VALUES AFTER SOLVER STARTED
                        cacheCalculatorValuesDelegate = new Action(() => 
                            { CacheCalculatorValues(CurrentStep); });

                        DirtyDesignPoints.Remove(CurrentStep);
                        foreach (var pair in DesignPoints[CurrentStep])
                            SrDesignParameterHelper.SetStepValue(pair.First, pair.Second);
                        designPointSet=  true;

                        // Evaluated before SweepRunning is set, so a paused or stopped solver is
                        // started, while a solver that is already running is not.
                        if (ShouldSweepStartSolver())
                            SrModule.StartSolver(true);

                        SweepStarted = true;
                        SweepRunning = true;
                    }
                }));
            }));
        }

        /// <summary>
        /// True in two cases: the solver is running and a sweep is running, or the solver is paused
        /// or stopped and no sweep is running.
        /// </summary>
        internal bool ShouldSweepStartSolver()
        {
            var srModule = SrModule; // Prevent locking warnings on Manager
            var solverState = srModule.CurrentSolverUIState;
            return (solverState == SpecialResultsModule.UISolverState.Running && SweepRunning)
                || ((solverState == SpecialResultsModule.UISolverState.Paused ||
                     solverState == SpecialResultsModule.UISolverState.Stopped) && !SweepRunning);
        }

        public bool SweepStarted
        {
            get { return sweepStarted; }
            set
            {
                // Clearing the flag also drops the export container, so the next sweep creates a
                // new one.
                sweepStarted = value;
                if (!sweepStarted)
                    topoExportContainerComponent = null;
            }
        }

        public bool SweepRunning { get; set; }
        public bool SweepComplete { get; set; }

        public event EventHandler SweepCompleted;
        void OnSweepCompleted()
        {
            // Completion clears the running and started flags but keeps CurrentStep past the last
            // key.
            SweepComplete = true;
            SweepRunning = false;
            SweepStarted = false;

            if (!chartShownOnce)
            {
                DesignPointsForm.ShowChart();
                chartShownOnce = true;
            }
            
            if (SweepCompleted != null)
                SweepCompleted(this, EventArgs.Empty);
        }

        public void IncrementAll()
        {
            if (InteractionWindow.ActiveWindow == null)
                return;

            if (!Parameters.Any() || !DesignPoints.Any() || !IsActive)
                return;

            // Advancing happens on the main thread. For example, with keys 1 to 4 and CurrentStep
            // 4, the step becomes 5, which is past 4, so the sweep completes instead of applying
            // another point.
            InvokeHelper.ExecuteOnMainThread(new Task(() => 
            {
                ++CurrentStep;
                if (CurrentStep > DesignPoints.Keys.Last())
                    OnSweepCompleted();

                else
                {
                    // The chart is shown the first time a point after the first is reached, if the
                    // sweep has not shown it yet.
                    if (CurrentStep > 1 && !chartShownOnce)
                    {
                        DesignPointsForm.ShowChart();
                        chartShownOnce = true;
                    }

                    SetDesignPoint(CurrentStep);
                }    
            }));
        }

        public void Run()
        {
            // Run consumes NextStep if set, otherwise reapplies the current point. It does not set
            // SweepRunning, so the completion records results without advancing.
            if (NextStep.HasValue)
            {
                CurrentStep = NextStep.Value;
                SetDesignPoint(NextStep.Value);
                NextStep = null;
            }
            else
                SetDesignPoint(CurrentStep);
        }

        public void SetDesignPoint(int designPoint)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;

            if (!Parameters.Any() || !DesignPoints.Any() || !IsActive)
                return;

            // The flag and the step are set right away; the parameter changes themselves are
            // queued on the main thread inside a command named with the point number.
            designPointSet = true;
            CurrentStep = designPoint;
            DesignPointsForm.Instance.HighlightDesignPoint(designPoint, true);
            InvokeHelper.ExecuteOnMainThread(new Task(() => 
            {
                Session.Current.ExecuteCommand($"{Properties.Resources.ParameterSweepSetDp} {designPoint}", new Task(() =>
                {
                    // CACHE VALUES AFTER SOLVER STARTED
                    cacheCalculatorValuesDelegate = new Action(() => 
                        { CacheCalculatorValues(designPoint); });

                    // PERFORM DP CHANGES ON MAIN THREAD
                    DirtyDesignPoints.Remove(designPoint);
                    foreach (var pair in DesignPoints[designPoint])
                    {
                        var parameter = pair.First;
                        var step = pair.Second;

                        // Triggers only in a multi-dimensional sweep with exactly two parameters,
                        // when the pair belongs to the last parameter and its step is that
                        // parameter's last value key. The flag is then consumed after caching,
                        // which splits the calculator history there.
                        if (!startNewSeries && !SweepComplete && activeStudy.MultiDimensionalSweep && Parameters.Count == 2
                            && parameter == Parameters.Last() && step == pair.First.Values.Keys.Last())
                            startNewSeries = true;

                        SrDesignParameterHelper.SetStepValue(parameter, step);
                    }
                }));
            }));

            var srModule = SrModule; // Prevent locking warnings on Manager
            
            // For Apollo, always need to reset solver inputs
            if (ApolloDocumentHelper.IsTransientSolver() || !SolverInputsUpdating)
                srModule.ResetSolver();
        }

        public event EventHandler CalculatorValuesUpdated;
        public void CacheCalculatorValues()
        {
            // Without a pending delegate nothing is cached, so a second completion for the same
            // point does not record twice. The event is raised only after a real cache.
            if (cacheCalculatorValuesDelegate != null)
            {
                cacheCalculatorValuesDelegate();
                cacheCalculatorValuesDelegate = null;
                if (CalculatorValuesUpdated != null)
                    CalculatorValuesUpdated(this, System.EventArgs.Empty);
            }
        }

        public void CacheCalculatorValues(int designPoint)
        {
            // Points past the last key are ignored, which covers CurrentStep after a completed
            // sweep.
            if (!Parameters.Any() || !DesignPoints.Any() || !IsActive ||
                designPoint > DesignPoints.Keys.Last())
                return;

            double existingValue;
            // Each active calculator's reading is added under this point, or overwrites an earlier
            // reading for the same point.
            foreach (var pair in SpecialResultsCalculatorHelper.GetActiveSolutionCalculatorValues())
            {
                IDictionary<int, double> calcValues;
                if (!CalculatorOutputs.TryGetValue(pair.Key, out calcValues))
                    CalculatorOutputs.Add(pair.Key, new Dictionary<int, double>() { { designPoint, pair.Value } });
                else if (!calcValues.TryGetValue(designPoint, out existingValue))
                    calcValues.Add(designPoint, pair.Value);
                else
                    calcValues[designPoint] = pair.Value;
            }
            
            // A transient solver starts a new calculator series after every point; a
            // multi-dimensional sweep does so only when SetDesignPoint has set the flag.
            if (ApolloDocumentHelper.IsTransientSolver() || (activeStudy.MultiDimensionalSweep && startNewSeries))
            {
                SpecialResultsCalculatorHelper.StartNewSeriesInActiveSolutionCalculators(false);
                startNewSeries = false;
            }
        }

        public void ExportCalculatorResults(string filePathIn = null)
        {
            // Nothing is written when there are no calculator outputs.
            if (!CalculatorOutputs.Any())
                return;

            var units = SrDesignParameterHelper.GetDocUnits();

            string filePath;

            // During journal replay the path comes from the argument and its parent folder is
            // created if missing; otherwise a save dialog supplies it, and cancelling aborts the
            // export.
            if (Session.Current.IsJournalRunning)
            {
                filePath = filePathIn;
                var parentDirectory = System.IO.Path.GetDirectoryName(filePath);
                if(!string.IsNullOrEmpty(parentDirectory) && !System.IO.Directory.Exists(parentDirectory))
                    System.IO.Directory.CreateDirectory(parentDirectory);
            }
            else
            {
                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = $"{"CSV"} (*.csv)|*.csv|{Properties.Resources.AllFilesFilter} (*.*)|*.*";
                    saveFileDialog.FileName = "calculator_results.csv";

                    if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
                        return;

                    filePath = saveFileDialog.FileName;
                }
            }

            // The journal step is recorded with the chosen path before the file is written.
            JournalManager.Instance.WriteJournalStepLine("Special Results Export Parameter Sweep Table", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=ParameterSweepSaveResultsCommand", filePath);

            // FileMode.Create overwrites an existing file.
            using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            using (System.IO.TextWriter textWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8))
            {
                var line = new System.Text.StringBuilder();

                // Parameter columns follow the pair order of design point 1, each with its unit in
                // parentheses when one exists.
                foreach (var pair in DesignPoints[1])
                {
                    line.Append(SrDesignParameterHelper.GetString(pair.First));
                    var unit = SrDesignParameterHelper.GetUnitStr(pair.First);
                    if (!string.IsNullOrEmpty(unit))
                        line.Append(" (" + unit + ")");
                    // A separator always follows a parameter column because calculator columns
                    // come after it; calculator columns skip the separator only after the last
                    // key.
                    line.Append(", ");
                }

                foreach (var pair in CalculatorOutputs)
                {
                    var calculator = pair.Key;
                    line.Append(calculator.Name);
                    var unit = SrDesignParameterHelper.GetCalculatorUnitStr(calculator);
                    if (!string.IsNullOrEmpty(unit))
                        line.Append(" (" + unit + ")");
                    if (calculator != CalculatorOutputs.Last().Key)
                        line.Append(", ");
                }

                var header = line.ToString();
                if (!string.IsNullOrEmpty(header))
                    textWriter.WriteLine(header);
                line.Clear();

                foreach (var designRow in DesignPoints)
                {
                    foreach (var pair in designRow.Value)
                    {
                        // Each parameter's step value is converted to document units before it is
                        // written.
                        var amount = SrDesignParameterHelper.ValueConverter(pair.First.Values[pair.Second], pair.First, null, null, units, false);
                        line.Append(amount);
                        line.Append(", ");
                    }

                    foreach (var pair in CalculatorOutputs)
                    {
                        var rowValue = string.Empty;
                        double calcValue, value;
                        // The cell stays empty when the calculator has no reading for this point
                        // or the value cannot be converted to the current unit. For example, two
                        // parameters and one missing reading give a row like "10, 5, ".
                        if (pair.Value.TryGetValue(designRow.Key, out calcValue)
                            && SrDesignParameterHelper.TryGetCalculatorValueInCurrentUnit(pair.Key, calcValue, out value))
                            rowValue = value.ToString();

                        line.Append(rowValue);
                        if (pair.Key != CalculatorOutputs.Last().Key)
                            line.Append(", ");
                    }
                    var row = line.ToString();
                    if (!string.IsNullOrEmpty(row))
                        textWriter.WriteLine(row);
                    line.Clear();
                }
            }
        }

        internal void ExecuteSetMultiDimensionalSweep(bool on)
        {
            // Toggles combinatoric mode in one command. Only with more than one parameter does the
            // set of design points change, so only then are results reset, points rebuilt, the
            // dirty set cleared and the study's stored thumbnails dropped.
            Session.Current.ExecuteCommand(Properties.Resources.DesignPointFormSetCombinatoric, new Task(() =>
            {
                activeStudy.MultiDimensionalSweep = on;
                if (activeStudy.Parameters.Count > 1)
                {
                    ResetAll();
                    RebuildDesignPoints();
                    DirtyDesignPoints.Clear();
                    activeStudy.ClearThumbnails();
                }
            }));
        }

        public event EventHandler SweepReset;
        void OnSweepReset()
        {
            if (SrModule.CurrentSolverUIState == SpecialResultsModule.UISolverState.Running)
                SrModule.StartSolver(true);
            // Every piece of sweep progress is cleared: flags, calculator history and outputs,
            // dirty points, chart state, step, NextStep and any pending caching delegate.
            SolverInputsUpdating = false;

            SweepStarted = false;
            SweepRunning = false;
            SweepComplete = false;
            designPointSet = false;

            SpecialResultsCalculatorHelper.ClearAllCalculatorHistory();
            CalculatorOutputs.Clear();
            DirtyDesignPoints.Clear();
            chartShownOnce = false;

            CurrentStep = 1;
            NextStep = null;
            cacheCalculatorValuesDelegate = null;

            // With topology optimization on, the document is discretized again over the cached
            // total bounding box before the default iteration limit is restored.
            if (IsTopoOptEnabled && NominalHelper.IsAlive(activeStudy))
            {
                var totalBounds = SrBodyManagerHelper.ActiveBodyManager.CachedTotalBoundingBox;
                SpecialResultsAssemblyHelper.Discretize(activeStudy.Context.Document, totalBounds, false);
            }
            ResetTopoIterations();

            if (SweepReset != null)
                SweepReset(this, EventArgs.Empty);
        }

        public void ResetAll()
        {
            // Does nothing when no live study is active.
            if (!IsActive)
                return;

            OnSweepReset();
        }

        public void DeleteParameters(ICollection<ISrDesignParameter> parametersToRemove)
        {
            // Outputs are cleared because their columns no longer match the remaining parameters;
            // design points are rebuilt from what is left.
            foreach (var p in parametersToRemove)
                p.Delete();

            CalculatorOutputs.Clear();
            RebuildDesignPoints();
            CurrentStep = 1;
        }

        public void DeleteAllParameters()
        {
            // All collections are cleared directly rather than rebuilt, and the step returns to 1.
            foreach (var p in Parameters)
                p.Delete();

            CalculatorOutputs.Clear();
            DesignPoints.Clear();
            DirtyDesignPoints.Clear();
            CurrentStep = 1;
        }

        public IList<ISrDesignParameter> Parameters
        {
            get
            {
                // Without a study a new empty list is returned.
                if (!NominalHelper.IsAlive(activeStudy))
                    return Collections.EmptyCollection<ISrDesignParameter>.Default.ToList();

                return activeStudy.GetChildren<ISrDesignParameter>();
            }
        }
        
        public IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> CalculatorOutputs
        {
            get
            {
                // Every read first removes stale calculators. The study's own dictionary is
                // returned, so callers' changes go to the study; without a study a new empty
                // dictionary is returned and writes to it are lost.
                CleanUpCalcOutputs();

                if (!NominalHelper.IsAlive(activeStudy))
                    return new Dictionary<ISpecialResultsCalculation, IDictionary<int, double>>();

                return (activeStudy.Results);
            }
        }

        void CleanUpCalcOutputs()
        {
            if (!NominalHelper.IsAlive(activeStudy))
                return;

            // With no window open, all stored results are dropped.
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                activeStudy.Results.Clear();
                return;
            }

            // Keys are collected first because removing from the dictionary while enumerating it
            // would throw.
            HashSet<ISpecialResultsCalculation> results = new HashSet<ISpecialResultsCalculation>();
            var activeEvalContext = DocManager.Instance.GetContext(window.Document);
            foreach (KeyValuePair<ISpecialResultsCalculation, IDictionary<int, double>> pair in activeStudy.Results)
            {
                // Results are removed for calculators that are deleted or that belong to a
                // document other than the active window's.
                if (!NominalHelper.IsAlive(pair.Key) || pair.Key.Context != activeEvalContext)
                    results.Add(pair.Key);
            }

            foreach (var key in results)
                activeStudy.Results.Remove(key);
        }

        System.Drawing.Image CreateThumbnailImage(IInteractionWindow window)
        {
            if (window == null)
                return null;

            // The inflation preview is turned off before capture so it does not appear in the
            // image.
            SrModule.ShowTopoOptInflationPreview(false);

            const int max = 500;
            // Captures a 500 by 500 image with a transparent background; datums are shown unless
            // IsDisco is true.
            CreateThumbNailOptions options = new CreateThumbNailOptions() { TransparentBack = true };
            if(!ApplicationHelper.Instance.IsDisco)
                options.ShowDatums = true;

            return window.GetThumbNail(new System.Drawing.Size(max, max), window.ActiveView.Projection, ref options);
        }

        void SetThumbnail(int designPoint)
        {
            var image = CreateThumbnailImage(InteractionWindow.ActiveWindow);
            if (image == null)
                return;

            // Add or update image in Dictionary
            System.Drawing.Image existingImage;
            // A replaced image is disposed before the new one takes its slot.
            if (thumbnails.TryGetValue(designPoint, out existingImage))
            {
                existingImage.Dispose();
                thumbnails[designPoint] = image;
            }
            else
                thumbnails.Add(designPoint, image);

            // Save image in active study.
            byte[] bytes;
            // The PNG bytes are also stored in the study, so LoadSavedThumbnails can rebuild the
            // cache later.
            if (ImageToByteArray(image, out bytes))
                activeStudy.SetThumbnail(designPoint, bytes);
        }

        bool ImageToByteArray(System.Drawing.Image image, out byte[] bytes)
        {
            bytes = null;

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                // Encodes as PNG and rewinds the stream so the bytes can be read from the start.
                image.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                int count = (int)memoryStream.Length;
                if (count > 0)
                {
                    bytes = new byte[count];
                    memoryStream.Read(bytes, 0, count);
                }
            }

            // False when encoding produced no bytes.
            return bytes != null;
        }

        internal System.Drawing.Image GetThumbnail(int designPoint)
        {
            System.Drawing.Image image;
            // Returns the cached instance, not a copy. The cache disposes it on replace or clear,
            // so callers should not dispose it.
            if (thumbnails.TryGetValue(designPoint, out image))
                return image;

            return null;
        }

        void ClearCachedThumbnails()
        {
            foreach (var pair in thumbnails)
                pair.Value.Dispose();
            thumbnails.Clear();
        }

        void LoadSavedThumbnails(ISrParameterStudy study)
        {
            // The old cache is emptied even when the new study is null or deleted.
            ClearCachedThumbnails();
            
            if (!NominalHelper.IsAlive(study))
                return;

            foreach (var pair in study.Thumbnails)
            {
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(pair.Value))
                {
                    thumbnails.Add(pair.Key, System.Drawing.Image.FromStream(memoryStream));
                }
            }
        }
    }
}
