/*
 * Tracks which simulation solution is current in each open document, switches between solutions,
 * and creates, duplicates, renames and deletes them. CurrentSolution is resolved from a
 * per-document dictionary keyed by currentSolutionDocument. SetCurrentSolutionImpl updates that
 * dictionary, saves the outgoing solution's body visibility into its named view, restores the
 * incoming one's, and then calls ApolloDocumentHelper.InitializeSolver. The handlers for the
 * document helper's before- and after-change notifications forward to OnBeforeSwitchingSolution
 * and OnSwitchingSolutions. Creation runs through AddNewSolution inside a modify command, with the
 * isCreatingSolution flag telling ProcessAnalysisBodies to hide unrelated bodies. Load cases and
 * topology optimization can redirect which solution is shown, and helpers convert between volume
 * targets and reduction fractions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using RalvoLio.ViewModels;
using ApolloAdapter;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using System.Diagnostics;
using System.Globalization;
using UnitsNet.Units;
using OblaLio.Journal;
using UnitsNet;

namespace OblaLio
{
    /// <summary>
    /// Most members read InteractionWindow.ActiveWindow, so their results depend on which window is
    /// active at call time. The exceptions are members that take a document or solution explicitly.
    /// </summary>
    internal class SpecialResultsSolutionManager : ISpecialResultsSolutionManager
    {
        /// <summary>
        /// Raised by OnBeforeFirstSolution. AddNewSolution calls it when the active window's root
        /// part has no solutions yet, before the new solution's command runs.
        /// </summary>
        public event EventHandler BeforeFirstSolution;
        /// <summary>
        /// Raised from OnBeforeSwitchingSolution after the solver call and the display shutdown,
        /// but before ProcessAnalysisBodies runs for the event's document.
        /// </summary>
        public event EventHandler<ActiveSolutionChangeEventArgs> BeforeSwitchingSolution;
        /// <summary>
        /// Raised from OnSwitchingSolutions only when a current solution resolves after the change.
        /// It fires after other solutions' calculations are hidden and the material check has run.
        /// </summary>
        public event EventHandler SwitchingSolutions;
        /// <summary>
        /// Raised on the main thread right after DoPostDocumentLoad returns, whichever early exit
        /// it took.
        /// </summary>
        public event EventHandler DocumentPostComplete;
        /// <summary>
        /// Raised by ToggleTransient each time it flips the current solution's time integration
        /// type.
        /// </summary>
        public event EventHandler SolutionTimeIntegrationTypeChanged;

        /// <summary>
        /// Set only for the duration of ApolloDocumentHelper.InitializeSolver inside
        /// SetCurrentSolutionImpl. Code reacting to that call can therefore tell that a solution
        /// switch is in progress.
        /// </summary>
        public Flag IsSwitchingSolution { get; }

        /// <summary>
        /// Flips the current solution between Steady and Transient, then notifies subscribers. A
        /// current solution is required: with none, reading TimeIntegrationType on null throws.
        /// </summary>
        public void ToggleTransient()
        {
            // The loop body executes once, as in most methods here: every path returns or reaches
            // the break.
            while (true)
            {
                if (CurrentSolution.TimeIntegrationType == SrTimeIntegrationType.Steady)
                {
                    CurrentSolution.TimeIntegrationType = SrTimeIntegrationType.Transient;
                }
                else
                {
                    // Any type other than Steady, not just Transient, becomes Steady.
                    CurrentSolution.TimeIntegrationType = SrTimeIntegrationType.Steady;
                }

                SolutionTimeIntegrationTypeChanged?.Invoke(this, EventArgs.Empty);
                break;
            }
        }

        /// <summary>
        /// Prepares for a solution switch. It calls StartSolver(true) when the solver is running,
        /// then turns off the result display and every tool instance display. Next it notifies
        /// BeforeSwitchingSolution subscribers, and finally reconciles body visibility and the body
        /// manager for the document carried in the event args.
        /// </summary>
        protected void OnBeforeSwitchingSolution(ActiveSolutionChangeEventArgs eventArgs)
        {
            if (SpecialResults.IsSolverRunning)
            {
                SpecialResults.StartSolver(true);
            }

            SpecialResults.ResultDisp.ResultShown = false;
            SpecialResults.DisabledAllToolInstanceDisplay();
           
            BeforeSwitchingSolution?.Invoke(this, eventArgs);
            // ProcessAnalysisBodies returns at once when CurrentSolution is null, so before any
            // solution exists this step does nothing.
            ProcessAnalysisBodies(eventArgs.Document);
        }

        /// <summary>
        /// Finishes a switch for the active window. It hides the floating panels, optionally shows
        /// the ring control, hides the calculations of every other solution under the root part and
        /// refreshes monitor properties on the current one's. It then checks materials for missing
        /// electrical properties, raises SwitchingSolutions, and finally replaces a non-template
        /// special-results tool with the selection tool.
        /// </summary>
        protected void OnSwitchingSolutions(ActiveSolutionChangeEventArgs eventArgs)
        {
            // eventargs.Eval may not be the current solution yet, so only use for the Doc

            IDocument activeSolutionDoc = eventArgs.Document;
            LookupDocumentCurrentSolutionEval(activeSolutionDoc);
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // When no current solution resolves, all panel, calculation and event work is skipped,
            // but the tool reset further down still runs.
            if (CurrentSolution is object)
            {
                SrPanelManager panelManager = MainForm.Instance.SrPanelManager;
                if (panelManager is object)
                {
                    panelManager.HideAll();
                }

                if (IncubatorOptions.ShowSrRingControl)
                {
                    _viewModels.SpecialResults.ShowArc = true;
                }

                // Calculation visibility is only touched when the active window is a
                // GraphicsWindow, because monitor updates need its view rectangle. Other window
                // kinds skip the whole loop.
                Rectangle? viewRect = null;
                if (window is GraphicsWindow gw)
                {
                    viewRect = gw.ActiveView.ViewRect;
                }

                if (viewRect != null)
                {
                    IPart rootPart = CurrentPartHelper.GetRootPart(window);
                    foreach (ISpecialResultsSolution solutionEval in rootPart.GetChildren<ISpecialResultsSolution>())
                    {
                        foreach (ISpecialResultsCalculation calc in solutionEval.GetChildren<ISpecialResultsCalculation>())
                        {
                            // Compares by reference. Calculations of every solution instance other
                            // than CurrentSolution are hidden, and those of the current one
                            // receive the view rectangle.
                            if (!ReferenceEquals(solutionEval, CurrentSolution))
                            {
                                calc.Definition.Hide();
                            }
                            else
                            {
                                calc.Definition.UpdateMonitorProperties(viewRect.Value);
                            }
                        }
                    }
                }

                // Runs for every switch, including switches to non-electrical solutions; the
                // helper decides what to check.
                ApolloMaterialHelper.CheckSolutionMaterialsForMissingElectricalProperties(CurrentSolution);

                if (SwitchingSolutions != null)
                {
                    SwitchingSolutions.Invoke(this, new EventArgs());
                }

                Trace.WriteLine(
                    $"Resolution Multiplier after solution change: {InputManagerHelper.ResolutionMultiplier}");
            }

            // We still need to protect against previews not being properly removed
            if (window is object)
            {
                // Only a special-results tool outside template mode is swapped for a
                // SelectionTool. Template-mode tools and tools of any other kind are left active.
                ISpecialResultsTool currentTool = window.ActiveTool as ISpecialResultsTool;
                if (currentTool is object && !currentTool.IsTemplateMode)
                {
                    OblaLio.Commands.SetToolCommand.Execute(window, new SelectionTool(window), null);
                }
            }
        }

        /// <summary>
        /// Called only from AddNewSolution, before the first solution of the active root part is
        /// created.
        /// </summary>
        protected void OnBeforeFirstSolution()
        {
            if (BeforeFirstSolution is object)
            {
                BeforeFirstSolution.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Used here only to turn on the ring control during a switch when the incubator option is
        /// set.
        /// </summary>
        private readonly IViewModelsInstance _viewModels;
        /// <summary>
        /// The solution that was current before the last switch made with setLastActiveSolution
        /// true. It is the fallback after deleting the active solution and after an undo-manager
        /// roll, and it is the "from" side of the switch undo action.
        /// </summary>
        private ISpecialResultsSolution lastActiveSolutionEval;

        /// <summary>
        /// While set, ExecuteSetCurrentSolutionCommand and SetCurrentSolution go ahead even when
        /// the target is already current or already flagged IsActive.
        /// </summary>
        public Flag ForceSetActiveSolution { get; set; }

        /// <summary>
        /// While set, SetCurrentSolutionImpl keeps the given solution instead of redirecting a load
        /// case to its primary or active family member.
        /// </summary>
        public Flag BeforeTopoEnabledChange { get; set; }

        /// <summary>
        /// Reacts to topology optimization being switched on or off while the current solution
        /// belongs to a load case. Enabling activates the primary load case and shows its solution.
        /// Disabling reactivates this load case and shows its own solution. Each switch is one
        /// modify command. Both flags are set around the Execute call so the switch isn't skipped
        /// as already active and isn't redirected again by SetCurrentSolutionImpl.
        /// </summary>
        private void ApolloTopologyOptimizationInstance_EnabledChanging(
            object sender,
            TopologyOptimizationEnableChangeEventArgs e)
        {
            while (true)
            {
                // Nothing is redirected when the current solution is no longer alive or its
                // document has been removed.
                if (!NominalHelper.IsAlive(CurrentSolution) || CurrentSolution.Context.Document.IsRemoved) { return; }

                // Solutions that aren't part of a load case fall through to the final break
                // unchanged.
                if (SpecialResultsLoadCase.IsLoadCase(
                        CurrentSolution.Parent,
                        CurrentSolution,
                        out ISpecialResultsLoadCase loadCase))
                {
                    using (new SetFlag(ForceSetActiveSolution))
                    {
                        using (new SetFlag(BeforeTopoEnabledChange))
                        {
                            // Ensure the Primary Load case is being displayed
                            if (e.NewValue)
                            {
                                SpecialResultsModifyCommand.Execute(
                                    new ModifyCommandTask(
                                        delegate
                                        {
                                            loadCase.GetPrimaryLoadCase().IsActive = true;
                                            ExecuteSetCurrentSolutionCommand(loadCase.GetPrimaryLoadCaseSolution());
                                        }),
                                    Resources.SrActivateSolution);
                                break;
                            }

                            // Topology has been disabled, return to displaying the corresponding load case solution
                            SpecialResultsModifyCommand.Execute(
                                new ModifyCommandTask(
                                    delegate
                                    {
                                        loadCase.IsActive = true;
                                        ExecuteSetCurrentSolutionCommand(loadCase.LoadCaseSolution);
                                    }),
                                Resources.SrActivateSolution);
                            break;
                        }
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Passes the document helper's pre-change notification through unchanged; the document
        /// parameter isn't used because the args carry their own document.
        /// </summary>
        private void ApolloDocumentHelper_BeforeActiveSolutionChange(
            IApolloDocument document,
            ActiveSolutionChangeEventArgs args)
        {
            OnBeforeSwitchingSolution(args);
        }

        /// <summary>
        /// Passes the post-change notification through; OnSwitchingSolutions takes only the
        /// document from the args.
        /// </summary>
        private void ApolloDocumentHelper_ActiveSolutionChanged(
            IApolloDocument document,
            ActiveSolutionChangeEventArgs args)
        {
            OnSwitchingSolutions(args);
        }

        /// <summary>
        /// Looked up through MainForm on each access, so it always follows the module instance
        /// MainForm currently holds.
        /// </summary>
        private SpecialResultsModule SpecialResults => MainForm.Instance.SpecialResults;

        /// <summary>
        /// True only for a non-fluid, transient current solution whose solution type lists
        /// InitialTemperature among its creatable boundary conditions. Example: a steady thermal
        /// solution returns false before any lookup. A transient thermal one returns true only if
        /// GetCreatableTypes includes InitialTemperature.
        /// </summary>
        public bool EnableInitialTemperatureBcCreation
        {
            get
            {
                while (true)
                {
                    if (SpecialResultsUpdateInfo.Instance.IsFluidSolution) { return false; }

                    if (!SpecialResultsUpdateInfo.Instance.HasCurrentSolution
                        || !SpecialResultsUpdateInfo.Instance.IsTransientSolution)
                    {
                        return false;
                    }

                    // The creatable types are copied into a HashSet just for the Contains check.
                    HashSet<BoundaryConditionType> creatableTypes =
                        new HashSet<BoundaryConditionType>(ApolloSolutionHelper.GetCreatableTypes(CurrentSolution.SolutionType));
                    return creatableTypes.Contains(BoundaryConditionType.InitialTemperature);
                }
            }
        }

        /// <summary>
        /// Registers a new document with a null entry so later lookups find its key. An entry that
        /// already exists, possibly holding a solution, is kept.
        /// </summary>
        private void DocManager_DocumentAdded(object sender, SubjectEventArgs<IDocument> e)
        {
            if (!activeSolutionsPerDocument.ContainsKey(e.Subject))
            {
                activeSolutionsPerDocument.Add(e.Subject, null);
            }
        }

        /// <summary>
        /// Forgets the document's remembered solution. currentSolutionDocument isn't cleared here,
        /// so CurrentSolution then falls through to ApolloSolutionHelper.GetActiveSolution for that
        /// document.
        /// </summary>
        private void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            if (activeSolutionsPerDocument.ContainsKey(e.Subject))
            {
                activeSolutionsPerDocument.Remove(e.Subject);
            }
        }

        /// <summary>
        /// Resolves the document's path through DocManager and tests it with
        /// SpecialResultsModule.IsSampleModel. docPath is returned either way so callers can log
        /// it.
        /// </summary>
        public bool IsSampleModel(IDocument doc, out string docPath)
        {
            Argument.IsNotNull("doc", doc);
            docPath = DocManager.Instance.GetDocumentPath(doc);
            return SpecialResultsModule.IsSampleModel(docPath);
        }

        /// <summary>
        /// Wraps the post-load work and the DocumentPostComplete event in one Task run through
        /// InvokeHelper.ExecuteOnMainThread, so the event always follows the load work.
        /// </summary>
        private void DocumentCompleted(object sender, SubjectEventArgs<IDocument> e)
        {
            Task mainThreadTask = new Task(
                                                 delegate {
                                                              DoPostDocumentLoad(e.Subject);
                                                              DocumentPostComplete?.Invoke(this, EventArgs.Empty);
                                                          });

            InvokeHelper.ExecuteOnMainThread(
                         mainThreadTask);
        }

        /// <summary>
        /// Set while DoPostDocumentLoad runs, including the solution activation and any solver
        /// start it triggers.
        /// </summary>
        public Flag IsInPostDocumentLoad { get; private set; }

        /// <summary>
        /// Chooses and activates a solution for a freshly loaded document. It exits early for an
        /// inactive archiver load, when a current solution already resolves, or when the document
        /// has no solutions. Otherwise it connects and sets units if needed and picks the solution
        /// saved as active, else the first one. It then applies queued visualization defaults,
        /// activates the choice, and for sample models either enables topology optimization or
        /// starts the solver.
        /// </summary>
        private void DoPostDocumentLoad(IDocument doc)
        {
            while (true)
            {
                using (new SetFlag(IsInPostDocumentLoad))
                {
                    bool isSampleModel = IsSampleModel(doc, out string docPath);
                    Trace.WriteLine(
                        isSampleModel
                            ? "Loaded Sample Model: " + docPath
                            : "Loaded Model: " + docPath);

                    // The model is logged before this check, so archiver loads are still traced.
                    if (ApplicationHelper.Instance.IsInactiveSrArchiverLoad)
                    {
                        break;
                    }

                    // CurrentSolution reads currentSolutionDocument, which may be another open
                    // document. If that yields a solution, none of this document's solutions are
                    // activated here.
                    if (CurrentSolution is object) { break; }

                    SpecialResults.ResetResultDisplay();

                    IList<ISpecialResultsSolution> solutions = GetAllSolutions(doc);
                    if (!solutions.Any()) { break; }

                    if (SpecialResultsSetupHelper.ConnectToSpecialResultsIfNecessary(doc))
                    {
                        SpecialResultsSetupHelper.SetUnits();
                    }

                    // Example: for children A and B with B flagged IsActiveWhenSaved, B is used;
                    // with neither flagged, A is used. Both lists come from the same root part's
                    // children.
                    ISpecialResultsSolution solution = solutions.First();
                    IPart root = ApolloHelper.GetDocRootPart(doc);
                    if (root is object)
                    {
                        ISpecialResultsSolution savedSolution = 
                            root.GetChildren<ISpecialResultsSolution>().FirstOrDefault(s => s.IsActiveWhenSaved);
                        if (savedSolution is object) { solution = savedSolution; }
                    }

                    // Runs before activation and empties the static pending list afterwards,
                    // unless no eval context exists for the document.
                    SetDefaultVisToolData(doc);

                    // The force flag matters because a loaded solution may already have IsActive
                    // set. SetCurrentSolution would then return early and leave no per-document
                    // entry.
                    using (new SetFlag(ForceSetActiveSolution))
                    {
                        SetCurrentSolution(solution);
                    }

                    if (isSampleModel)
                    {
                        // If Docname is == SampleModel 6 then it is a topoloty optimization sample and
                        // we'll attempt to enable the TopoOpt before beginning calculation
                        if (DocManager.Instance.GetDocumentName(doc).ToLower() == "samplemodel6")
                        {
                            SpecialResults.EnableTopologyOptimization(true);
                        }
                        else
                        {
                            SpecialResults.StartSolver(true);
                        }
                    }

                    // Update the active window
                    IInteractionWindow window = InteractionWindow.ActiveWindow;
                    // The window's object scenes and the boundary-condition tree are refreshed
                    // only after a solution has been activated on this path.
                    window?.UpdateScenes(UpdateSceneType.Objects, true);

                    MainForm.Instance.BoundaryConditionsFloatingPanel.UpdateTree();
                    break;
                }
            }
        }

        /// <summary>
        /// Applies initial visualization settings to the solutions queued in
        /// SpecialResultsSolution.SolutionsToSetDefaultVisToolData, using this document's eval
        /// context, then empties the queue. Every result-data tool gets the proxy's initial frame.
        /// For a fluid solution whose bodies include an enclosure, cut plane and render method are
        /// also taken from the external-fluid defaults.
        /// </summary>
        private void SetDefaultVisToolData(IDocument document)
        {
            while (true)
            {
                IEvalContext evalContext = DocManager.GetEvalContext(document);
                // Without an eval context the method returns before the clear, so the queue
                // survives for a later call.
                if (evalContext is null) { return; }

                foreach (ISpecialResultsSolutionDef solDef in SpecialResultsSolution
                                                         .SolutionsToSetDefaultVisToolData)
                {
                    ISpecialResultsSolution eval = solDef.GetEvaluation(evalContext);
                    foreach (ISrVisualizationToolDataDef visToolData in
                             solDef.GetChildren<ISrVisualizationToolDataDef>())
                    {
                        // Only visualization data defs that are also ISrResultDataDef are changed;
                        // the rest keep their settings.
                        if (visToolData is ISrResultDataDef toolData)
                        {
                            visToolData.Frame = SpecialResultsModule.ResultProxy.GetInitialFrame();
                            // Because HasNoEnclosure is negated, the external-fluid defaults apply
                            // only when the solution's bodies do include an enclosure.
                            if (IsFluidSolution(eval) && !BodyManagerHelper.HasNoEnclosure(eval.Bodies))
                            {
                                SrResultsDataOptions resultsDataOptions = SrResultsDataOptions.DefaultExternalFluid;
                                toolData.CutPlaneOn = resultsDataOptions.CutPlaneOn;
                                toolData.RenderMethod = resultsDataOptions.RenderMethod;
                            }
                        }
                    }
                }

                // The whole static list is cleared once every queued entry has been processed with
                // this context.
                SpecialResultsSolution.SolutionsToSetDefaultVisToolData.Clear();
                break;
            }
        }

        /// <summary>
        /// Last material chosen for each solution type. GetLastUsedMaterial falls back to the
        /// type's default material when a type has no entry.
        /// </summary>
        private readonly IDictionary<SrSolutionType, string> lastUsedMaterials;

        /// <summary>
        /// Body-manager update deferred by ProcessAnalysisBodies while the undo manager is rolling.
        /// Session_Rolled runs it once and then clears it.
        /// </summary>
        private System.Action bodyManagerUpdateOnRoll;

        private WatchActiveTool watchActiveTool;
        /// <summary>
        /// Set by CreateSolution(results) after it hides results and boundary conditions.
        /// ResetDisplay restores only while it is true, and AddNewSolution clears it once a
        /// solution is created.
        /// </summary>
        private bool shouldResetDisplay;
        /// <summary>
        /// The window's DrawBoundaryConditions value from before creation hid it; null when nothing
        /// is waiting to be restored.
        /// </summary>
        private bool? drawBcBackup;
        /// <summary>
        /// A one-shot skip: the next SaveVisibility call returns without saving and clears it.
        /// OnToolChange also clears it when the create-solution tool is left.
        /// </summary>
        private bool skipSaveVisibility;
        /// <summary>
        /// Set while solutions are created, duplicated or built for topology validation.
        /// ProcessAnalysisBodies hides bodies outside the new solution only while it is set.
        /// </summary>
        private Flag isCreatingSolution;

        /// <summary>
        /// The solution last made current in each document. A null value means the document is
        /// known but has no chosen solution yet.
        /// </summary>
        private IDictionary<IDocument, ISpecialResultsSolution> activeSolutionsPerDocument;
        /// <summary>
        /// The document whose entry CurrentSolution reads. Every switch sets it, and only
        /// ClearCurrentSolutionDocument resets it.
        /// </summary>
        private IDocument currentSolutionDocument;

        /// <summary>
        /// Static and public. TryDeleteSolution sets it to true on every deletion, and no member
        /// here sets it back to false.
        /// </summary>
        public static bool PurgeUndoSteps = false;

        /// <summary>
        /// When the active tool changes from a create-solution tool to any other tool, this
        /// restores the display hidden by CreateSolution(results) and drops a pending
        /// visibility-save skip. It does nothing without an active window.
        /// </summary>
        private void OnToolChange(object sender, ToolChangedEventArgs args)
        {
            while (true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is object)
                {
                    if (SpecialResults.IsCreateSolutionTool(args.OldValue)
                        && !SpecialResults.IsCreateSolutionTool(args.NewValue))
                    {
                        ResetDisplay(window);
                        skipSaveVisibility = false;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// After a command that added an undo step, this appends a "Save Visibility" step when the
        /// committed command changed object visibility. That way the current solution's named view
        /// records the new visibility. Commands without an undo step, and sessions with no current
        /// solution, are ignored.
        /// </summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            while (true)
            {
                if (!e.UndoStepAdded) { return; }

                if (CurrentSolution is null) { return; }

                ISession currentSession = Session.Current;

                if (currentSession is null) { return; }

                ICommand cmd = currentSession.CommittedCommand;
                bool isVisChangeCmd = cmd is ChangeObjectVisibilityCommand;
                // Example: a CommandArrayCommand holding exactly one ChangeObjectVisibilityCommand
                // counts. An array of two commands doesn't count, even if both change visibility.
                if (cmd is CommandArrayCommand arrCmd
                    && arrCmd.Commands.Count == 1)
                {
                    isVisChangeCmd = arrCmd.Commands.FirstOrDefault() is ChangeObjectVisibilityCommand;
                }

                // The append is made while BodyManagerBase.IgnoreSessionCommandCompleted is set;
                // the flag is released when the using block ends.
                using (new SetFlag(BodyManagerBase.IgnoreSessionCommandCompleted))
                {
                    if (isVisChangeCmd)
                    {
                        currentSession.AppendCommand(
                            "Save Visibility",
                            new Task(delegate { SaveVisibility(CurrentSolution); }));
                    }
                }

                break;
            }
        }

        /// <summary>
        /// After an undo-manager roll, this first runs any body-manager update that
        /// ProcessAnalysisBodies deferred. If the current solution didn't survive the roll, it
        /// picks a replacement for the active window's document: the previous solution if it is
        /// alive and shares that document's context, otherwise the last solution under the design's
        /// root part.
        /// </summary>
        private void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            while (true)
            {
                // Need to manually update BodyManagerBase.NokIdToBodyDisplay to ensure consistency with
                // new solution being made after rolling (SR-9697)
                if (bodyManagerUpdateOnRoll != null)
                {
                    // Cleared right after running, so each deferral fires exactly once.
                    bodyManagerUpdateOnRoll();
                    bodyManagerUpdateOnRoll = null;
                }

                // A current solution that is still alive ends the handler; only the deferred
                // update ran.
                if (NominalHelper.IsAlive(CurrentSolution)) { break; }

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is null) { return; }

                IEvalContext context = DocManager.Instance.GetContext(window.Document);

                ISpecialResultsSolution newSolution = null;
                // The ReferenceEquals check on Context stops a previous solution from another
                // document from being chosen.
                if (NominalHelper.IsAlive(lastActiveSolutionEval)
                    && ReferenceEquals(lastActiveSolutionEval.Context, context))
                {
                    newSolution = lastActiveSolutionEval;
                }
                else
                {
                    newSolution = Design.GetDesign(context).RootPart
                                        .GetChildren<ISpecialResultsSolution>().LastOrDefault();
                }

                // If no alive candidate exists, the current solution is left unresolved.
                if (NominalHelper.IsAlive(newSolution))
                {
                    SetCurrentSolution(newSolution);
                }

                break;
            }
        }

        /// <summary>
        /// Returns the empty string rather than null when there is no current solution.
        /// </summary>
        public string CurrentSolutionName => CurrentSolution is null ? string.Empty : CurrentSolution.Name;

        /// <summary>
        /// Returns the solution remembered for the document, or null when the document has no entry
        /// or the stored solution fails NominalHelper.IsAlive.
        /// </summary>
        private ISpecialResultsSolution LookupDocumentCurrentSolutionEval(IDocument doc)
        {
            if (!activeSolutionsPerDocument.TryGetValue(doc, out ISpecialResultsSolution currentSolutionEval))
            {
                return null;
            }

            if (!NominalHelper.IsAlive(currentSolutionEval))
            {
                return null;
            }

            return currentSolutionEval;
        }

        /// <summary>
        /// Resolution order: null while the main form is closing, otherwise the remembered solution
        /// of currentSolutionDocument. With topology optimization on, a load-case replacement wins,
        /// and the remembered solution is returned only if it is active. When nothing qualifies,
        /// ApolloSolutionHelper.GetActiveSolution decides, and is called with null if no current
        /// document is set. Example: optimization on, remembered solution inactive, no replacement,
        /// so the helper decides.
        /// </summary>
        public ISpecialResultsSolution CurrentSolution
        {
            get
            {
                while (true)
                {
                    if (MainForm.IsClosing) { return null; }

                    ISpecialResultsSolution solution = null;
                    if (currentSolutionDocument is object)
                    {
                        solution = LookupDocumentCurrentSolutionEval(currentSolutionDocument);
                    }

                    if (ApolloTopologyOptimizationInstance.IsEnabled)
                    {
                        if (solution is object)
                        {
                            ISpecialResultsSolution eval = SpecialResultsLoadCase.GetReplacementCurrentSolution(solution);
                            if (eval is object) { return eval; }

                            if (solution.IsActive) { return solution; }
                        }
                    }
                    else if (solution is object) { return solution; }

                    return ApolloSolutionHelper.GetActiveSolution(currentSolutionDocument);
                }
            }
        }

        /// <summary>
        /// Makes the document current and stores the solution as its entry, adding the key first if
        /// it is missing. Both arguments are checked as non-null before any state changes.
        /// </summary>
        private void SetCurrentSolutionEval(IDocument document, ISpecialResultsSolution solution)
        {
            while (true)
            {
                Argument.IsNotNull("solution", solution);
                Argument.IsNotNull("document", document);
                currentSolutionDocument = document;
                if (!activeSolutionsPerDocument.TryGetValue(document, out ISpecialResultsSolution _))
                {
                    activeSolutionsPerDocument.Add(document, null);
                }

                if (solution is object)
                {
                    activeSolutionsPerDocument[document] = solution;
                }

                break;
            }
        }

        /// <summary>
        /// Only SetCurrentSolutionEval assigns this, to the document of the solution being switched
        /// to.
        /// </summary>
        public IDocument CurrentSolutionDocument => currentSolutionDocument;

        /// <summary>
        /// Afterwards CurrentSolution skips the per-document lookup and asks
        /// ApolloSolutionHelper.GetActiveSolution with a null document.
        /// </summary>
        public void ClearCurrentSolutionDocument() { currentSolutionDocument = null; }

        /// <summary>
        /// False when no window is active; otherwise reports whether that window's document is the
        /// current solution document.
        /// </summary>
        public bool IsActiveWindowSolutionDoc => InteractionWindow.ActiveWindow is null
                                                     ? false
                                                     : IsSolutionDoc(InteractionWindow.ActiveWindow.Document);

        /// <summary>
        /// A null doc is rejected by Argument.IsNotNull; otherwise doc.Equals compares it with the
        /// current solution document.
        /// </summary>
        public bool IsSolutionDoc(IDocument doc)
        {
            Argument.IsNotNull("doc", doc);
            return doc.Equals(CurrentSolutionDocument);
        }

        /// <summary>
        /// Lists the non-null solution children of the document's root part. A null root part gives
        /// an empty list rather than null.
        /// </summary>
        public IList<ISpecialResultsSolution> GetAllSolutions(IDocument doc)
        {
            while (true)
            {
                IList<ISpecialResultsSolution> solutions = new List<ISpecialResultsSolution>();
                IPart part = ApolloHelper.GetDocRootPart(doc);

                if (part != null)
                {
                    solutions = part.GetChildren<ISpecialResultsSolution>().Where(s => (s is object))
                                    .ToList();
                }

                return solutions;
            }
        }

        /// <summary>
        /// Solutions of the active window's document, rebuilt on every access. With no active
        /// window a new empty list is returned.
        /// </summary>
        public IList<ISpecialResultsSolution> AllSolutions
        {
            get
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                return window is null ? CollectionHelper.ToList(EmptyCollection<ISpecialResultsSolution>.Default)
                                      : GetAllSolutions(window.Document);
            }
        }

        /// <summary>
        /// False when there is no current solution or the boundary condition's implementor isn't
        /// set. Otherwise the current solution is compared with bc.ParentSolution using Equals.
        /// </summary>
        public bool IsCurrentSolution(INominalBoundaryCondition bc)
        {
            if (CurrentSolution is null || !bc.IsImplementorSet) { return false; }

            return CurrentSolution.Equals(bc.ParentSolution);
        }

        public bool CanChangeTimeIntegrationType => GetCanChangeTimeIntegrationType(CurrentSolution);

        /// <summary>
        /// Only the plain fluid and thermal types compare equal here; a null solution returns
        /// false.
        /// </summary>
        public bool GetCanChangeTimeIntegrationType(ISpecialResultsSolution solution)
        {
            if (solution is null) { return false; }

            return (solution.SolutionType == SrSolutionType.FluidSolutionType) || (solution.SolutionType == SrSolutionType.ThermalSolutionType);
        }

        /// <summary>
        /// Entry point for the new-solution form. It calls StartSolver(true) if the solver is
        /// running, turns off results, hides boundary conditions after saving their setting, and
        /// marks the display for reset. A fluid volume request then starts the wind-tunnel tool
        /// (index 0) or, inside a command, hides volume and enclosure bodies and starts the volume
        /// tool (index 1). Otherwise a usable body set creates the solution at once, and without
        /// one the new-solution tool is started.
        /// </summary>
        public bool CreateSolution(INewSolutionFormResults results)
        {
            while (true)
            {
                // Ensure that the Graphics Window has focus when there is a single solution manager active.
                var window = InteractionWindow.ActiveWindow;
                // Without an active window nothing is changed and false is returned.
                if (window is null) { return false; }

                MainForm.Instance.Focus();
                if (SpecialResults.IsSolverRunning)
                {
                    SpecialResults.StartSolver(true);
                }

                // SCR-71530
                MainForm.Instance.SpecialResults.TurnOffAllResultsDisplay();

                // The saved value lets ResetDisplay or AddNewSolution restore boundary-condition
                // drawing later.
                drawBcBackup = window.DrawBoundaryConditions;
                window.DrawBoundaryConditions = false;
                shouldResetDisplay = true;
                if (results.CreateFluidVolume)
                {
                    switch (results.FluidBodyTypeIndex)
                    {
                        case 0:
                            {
                                string materialName = results.MaterialName;

                                OblaLio.Commands.SetToolCommand.Execute(
                                    window,
                                    new SpecialResultsWindTunnelTool(window, Resources.SrExternalFlow, materialName),
                                    null);

                                break;
                            }

                        case 1:
                            {
                                const SetToolOperation toolOp = SetToolOperation.NextCommandPassThrough;
                                Session.Current.ExecuteCommand(
                                    Resources.SrCreateInternalVolume,
                                    new Task(
                                        delegate
                                        {
                                            string materialName = results.MaterialName;
                                            IPart part = CurrentPartHelper.GetRootPart(window);

                                            // Duplicated from DesignVolumeTool.OnInitialize
                                            // Make external solid bodies unselectable
                                            skipSaveVisibility = true; // Set to true temporarily because ultimately we
                                            // want to save the visibility in the next-next command after the Fluid becomes visible
                                            foreach (IDesignBody designBody in
                                                     InteractionWindow.ActiveWindow.WalkVisibleBodies(part))
                                            {
                                                // A body is hidden if it is a volume body or carries
                                                // an enclosure aspect; the remaining visible bodies
                                                // stay visible.
                                                if (designBody is INominalVolumeBody  // We can't check Body.BodyKind because a Peel body will say that it is a Volume but return a null NominalVolumeBody
                                                    || designBody.GetChildren<IEnclosureBodyAspect>().Any())
                                                {
                                                    AppearanceHelper.SetVisible(
                                                        designBody,
                                                        false,
                                                        ((IHasVisualOverrideProvider)InteractionWindow.ActiveWindow)
                                                            .VisualOverrides);
                                                }
                                            }

                                            OblaLio.Commands.SetToolCommand.Execute(
                                                window,
                                                new SpecialResultsVolumeTool(window, materialName),
                                                Resources.SrCreateInternalVolume,
                                                toolOp);
                                        }));

                                break;
                            }

                        // Any other fluid body index undoes the display changes made above and
                        // reports failure.
                        default:
                            ResetDisplay(window);
                            return false;
                    }

                    // Fluid paths return true once the tool is started, without creating a
                    // solution here. shouldResetDisplay stays set until ResetDisplay or
                    // AddNewSolution clears it.
                    return true;
                }

                // With a usable body set the solution is created directly and the selection tool
                // is restored. If the physics type isn't supported, the display is restored and
                // false is returned.
                if (CanCreateSolution(out ICollection<IEvaluation> bodies))
                {
                    SpecialResultsSetupHelper.ConnectToSpecialResults();
                    if (CreateSolution(results.PhysicsType, results.MaterialName, bodies))
                    {
                        OblaLio.Commands.SetToolCommand.Execute(
                            window,
                            new SelectionTool(window),
                            null);

                        return true;
                    }

                    ResetDisplay(window);
                    return false;
                }

                // With no usable body set, the result is whether the new-solution tool could be
                // set, and the display stays hidden for now.
                return OblaLio.Commands.SetToolCommand.Execute(
                    window,
                    new SpecialResultsNewSolutionTool(window, results),
                    string.Empty);
            }
        }

        /// <summary>
        /// Undoes the display changes made by CreateSolution(results): result display comes back
        /// and, if a backup exists, so does the window's boundary-condition drawing. It acts only
        /// while shouldResetDisplay is set, so a second call restores nothing.
        /// </summary>
        private void ResetDisplay(IInteractionWindow window)
        {
            while (true)
            {
                if (!shouldResetDisplay || window is null) { return; }

                MainForm.Instance.SpecialResults.RestoreAllResultsDisplay();
                if (drawBcBackup.HasValue)
                {
                    window.DrawBoundaryConditions = drawBcBackup.Value;
                    drawBcBackup = null;
                }

                shouldResetDisplay = false;
                break;
            }
        }

        /// <summary>
        /// Names the solution from the count of same-type solutions and creates it through the
        /// matching Add method. The five single-physics types have their own Add methods.
        /// Thermal-stress, electro-thermal-stress and electro-thermal go through AddNewSolution as
        /// Steady. Any other type returns false without creating anything, and a supported type
        /// returns true whatever the Add method produced.
        /// </summary>
        public bool CreateSolution(
            SrSolutionType physicsType,
            string materialString,
            ICollection<IEvaluation> bodies,
            bool setActive = true)
        {
            while (true)
            {
                string solutionName = GetNewSolutionName(physicsType);
                switch (physicsType)
                {
                    case SrSolutionType.ThermalSolutionType:
                    {
                        AddThermalSolution(solutionName, materialString, bodies, setActive);
                        return true;
                    }

                    case SrSolutionType.FluidSolutionType:
                    {
                        AddFluidSolution(solutionName, materialString, bodies, setActive);
                        return true;
                    }

                    case SrSolutionType.StructuralSolutionType:
                    {
                        AddStructuralSolution(solutionName, materialString, bodies, setActive);
                        return true;
                    }

                    case SrSolutionType.ModalSolutionType:
                    {
                        AddModalSolution(solutionName, materialString, bodies, setActive);
                        return true;
                    }

                    case SrSolutionType.ElectricSolutionType:
                    {
                        AddElectricalConductionSolution(solutionName, materialString, bodies, setActive);
                        return true;
                    }

                    default:
                    {
                        if (physicsType
                            == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                                ThermalStress)
                            || physicsType
                            == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                                ElectroThermalStress)
                            || physicsType
                            == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                                ElectroThermal))
                        {
                            AddNewSolution(
                                physicsType,
                                SrTimeIntegrationType.Steady,
                                solutionName,
                                materialString,
                                bodies,
                                setActive);
                            return true;
                        }

                        break;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Decides which bodies a direct creation would use. A selection with at least one
        /// allowable body wins and returns true. Otherwise all evaluations under the root part are
        /// filtered, components are removed, and the result is true only when exactly one remains.
        /// Example: nothing selected and two allowable bodies gives false, with bodies holding
        /// both.
        /// </summary>
        public bool CanCreateSolution(out ICollection<IEvaluation> bodies)
        {
            while (true)
            {
                // bodies is always assigned; it stays an empty set when there is no active window.
                bodies = new HashSet<IEvaluation>();
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is null) { return false; }

                ICollection<IEvaluation> selection = window.RootContext.Selection;
                if (selection.Any())
                {
                    bodies = BodyManagerHelper.FilterAllowableSolutionBodies(selection);
                    if (bodies.Count > 0) { return true; }
                }

                IEnumerable<IEvaluation> children = CurrentPartHelper.GetRootPart(window)
                                                                     .WalkChildren<IEvaluation>();
                bodies = BodyManagerHelper.FilterAllowableSolutionBodies(children);
                // The IComponent filter applies only to this fallback list, not to a filtered
                // selection.
                bodies = bodies.Where(e => !(e is IComponent)).ToList();
                return bodies.Count == 1;
            }
        }

        /// <summary>
        /// Renames the solution in one modify command: it sets the name, syncs it across the
        /// load-case family and records a rename undo action. No command runs when the new name
        /// equals the current one under ordinal, case-sensitive comparison.
        /// </summary>
        public void RenameSolution(ISpecialResultsSolution solution, string name)
        {
            while (true)
            {
                if (solution.Name == name) { return; }

                SpecialResultsModifyCommand.Execute(
                    new ModifyCommandTask(
                        delegate
                        {
                            solution.Name = name;
                            SpecialResultsLoadCase.SyncNameWithFamily(solution);
                            SrEditUndoAction.AddUndoAction(solution, UndoActionType.Rename);
                        }),
                    Resources.RenameSolutionCommand);
                break;
            }
        }

        /// <summary>
        /// Delegates to whichever body manager BodyManagerHelper reports as active.
        /// </summary>
        public bool IsBodyEnclosedByFluid(IEvaluation body)
        {
            return BodyManagerHelper.ActiveBodyManager.IsBodyEnclosedByFluid(body);
        }

        /// <summary>
        /// True as soon as any body under the active window's root part has exactly one enclosure
        /// aspect or is a volume body; the loop stops at the first match. A body with two enclosure
        /// aspects counts only if it is also a volume body. False without an active window.
        /// </summary>
        public bool AnyFluidVolumes
        {
            get
            {
                while (true)
                {
                    IInteractionWindow window = InteractionWindow.ActiveWindow;
                    if (window is null) { return false; }

                    bool cutBodies = false;
                    bool externalVolumes = false;
                    foreach (INominalBody body in CurrentPartHelper.GetRootPart(window).WalkAllBodies)
                    {
                        if (body.GetChildren<IEnclosureBodyAspect>().Count == 1)
                        {
                            cutBodies = true;
                            break;
                        }

                        if (body is INominalVolumeBody)
                        {
                            externalVolumes = true;
                            break;
                        }
                    }

                    return cutBodies || externalVolumes;
                }
            }
        }

        /// <summary>
        /// Shared creation path. It raises BeforeFirstSolution if the active root part has no
        /// solutions yet. Then, with isCreatingSolution set and inside one modify command, it
        /// creates the solution, sets its default material, and builds the default visualization
        /// tools and a named view. Afterwards it restores boundary-condition drawing and clears
        /// shouldResetDisplay so a later ResetDisplay restores nothing again.
        /// </summary>
        private ISpecialResultsSolution AddNewSolution(
            SrSolutionType type,
            SrTimeIntegrationType solutionBehavior,
            string name,
            string materialName,
            ICollection<IEvaluation> bodies,
            bool setActive)
        {
            while (true)
            {
                ISpecialResultsSolution solutionEval = null;
                if (!CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow)
                                      .WalkChildren<ISpecialResultsSolution>().Any())
                {
                    OnBeforeFirstSolution();
                }

                using (new SetFlag(isCreatingSolution))
                {
                    // Null or empty names are generated. Example: a blank name for a modal
                    // solution when one modal solution exists gives the modal resource name
                    // followed by 2.
                    name = !string.IsNullOrEmpty(name) ? name : GetNewSolutionName(type);

                    SpecialResultsModifyCommand.Execute(
                        new ModifyCommandTask(
                            delegate
                            {
                                solutionEval = SpecialResultsCreateSolutionCommand.Execute(
                                    InteractionWindow.ActiveWindow,
                                    type,
                                    solutionBehavior,
                                    name,
                                    bodies,
                                    setActive);
                                SpecialResultsMaterialHelper.SetDefaultSolutionMaterial(
                                    solutionEval,
                                    materialName);

                                // Both are built inside the same modify command as the solution,
                                // after its default material is set.
                                CreateDefaultVisTools(solutionEval);
                                CreateNameView(solutionEval);
                            }),
                        Resources.SrCreateNewSolution);
                }

                // Uses the backup taken by CreateSolution(results); when creation didn't start
                // there, the backup is null and drawing is left as is.
                if (drawBcBackup.HasValue)
                {
                    InteractionWindow.ActiveWindow.DrawBoundaryConditions = drawBcBackup.Value;
                    drawBcBackup = null;
                }

                shouldResetDisplay = false;
                return solutionEval;
            }
        }

        /// <summary>
        /// Keeps only the bodies and meshes among the root part's visibility objects. These are the
        /// entities a solution's named view records and restores.
        /// </summary>
        private IList<IHasVisibility> GetHasVisibilities(IPart rootPart)
        {
            while (true)
            {
                IList<IHasVisibility> hasVisibilities = new List<IHasVisibility>();
                foreach (IHasVisibility hasVisibility in NamedProjectionView.GetVisibilityObjects(rootPart))
                {
                    if (hasVisibility is INominalBody || hasVisibility is IMesh)
                    {
                        hasVisibilities.Add(hasVisibility);
                    }
                }

                return hasVisibilities;
            }
        }

        /// <summary>
        /// Creates a named view under the solution, named after it, using the identity matrix and
        /// the RestoreToOrigionalVisibility behavior over the current bodies and meshes.
        /// SaveVisibility also calls it when a solution has no view yet.
        /// </summary>
        private INamedView CreateNameView(ISpecialResultsSolution solutionEval)
        {
            IList<IHasVisibility> hasVisibilities = GetHasVisibilities(solutionEval.Parent);

            return NamedView.Create(
                solutionEval,
                solutionEval.Name,
                Matrix.Identity,
                true,
                false,
                true,
                false,
                RestoreVisibilityBehavior.RestoreToOrigionalVisibility,
                hasVisibilities);
        }

        /// <summary>
        /// Builds the default result tool data from the initial frame and an empty box, adds
        /// mode-shape tool data for structural and modal solutions, then refreshes all proxies.
        /// </summary>
        private void CreateDefaultVisTools(ISpecialResultsSolution solutionEval)
        {
            while (true)
            {
                // We are in a command, so we can call SpecialResultsProxyDataDef.UpdateProxyAndRecord.
                // Only do this if this is the first time creating a result visualization tool. Otherwise, a brand new frame (generic)
                // will override the frame set in the tool data. REPAPPS-3596
                SpecialResults.CreateToolDataEval(
                    solutionEval,
                    SpecialResultsModule.ResultProxy.GetInitialFrame(),
                    Box.Empty);

                // Create Mode Shape Proxy on Structural and Modal result create
                if (solutionEval.SolutionType == SrSolutionType.StructuralSolutionType
                    || solutionEval.SolutionType == SrSolutionType.ModalSolutionType)
                {
                    // The mode-shape tool data is created with a null frame.
                    SpecialResults.CreateToolDataEval(solutionEval, null, Box.Empty, VisualizationToolType.ModeShape);
                }

                // UpdateProxies is the correct function call to ensure that the tool gets the most up to date information and displays the results,
                // not the above function calls. (REPAPPS-3596)
                SpecialResults.UpdateProxies();
                break;
            }
        }

        /// <summary>
        /// Fluid solutions start as Transient; each other Add method here starts its solution as
        /// Steady.
        /// </summary>
        public ISpecialResultsSolution AddFluidSolution(string name, string material,
                                                         ICollection<IEvaluation> bodies, bool setActive = true)
        {
            return AddNewSolution(
                SrSolutionType.FluidSolutionType,
                SrTimeIntegrationType.Transient,
                name,
                material,
                bodies,
                setActive);
        }

        /// <summary>
        /// Thermal solutions start as Steady and can later be flipped with ToggleTransient.
        /// </summary>
        public ISpecialResultsSolution AddThermalSolution(string name, string material,
                                                           ICollection<IEvaluation> bodies, bool setActive = true)
        {
            return AddNewSolution(
                SrSolutionType.ThermalSolutionType,
                SrTimeIntegrationType.Steady,
                name,
                material,
                bodies,
                setActive);
        }

        public ISpecialResultsSolution AddStructuralSolution(string name, string material,
                                                              ICollection<IEvaluation> bodies, bool setActive = true)
        {
            return AddNewSolution(
                SrSolutionType.StructuralSolutionType,
                SrTimeIntegrationType.Steady,
                name,
                material,
                bodies,
                setActive);
        }

        public ISpecialResultsSolution AddModalSolution(string name, string material,
                                                         ICollection<IEvaluation> bodies, bool setActive = true)
        {
            return AddNewSolution(
                SrSolutionType.ModalSolutionType,
                SrTimeIntegrationType.Steady,
                name,
                material,
                bodies,
                setActive);
        }

        public ISpecialResultsSolution AddElectricalConductionSolution(string name, string material,
                                                                        ICollection<IEvaluation> bodies,
                                                                        bool setActive = true)
        {
            return AddNewSolution(
                SrSolutionType.ElectricSolutionType,
                SrTimeIntegrationType.Steady,
                name,
                material,
                bodies,
                setActive);
        }

        /// <summary>
        /// Builds the default name from a resource name plus a one-based index: the number of the
        /// active window's solutions of this type, plus one. Example: with two thermal solutions
        /// present, the name gets 3. Names in use aren't checked, so after deleting the first of
        /// two, the next one is numbered 2 again. Types outside the known set keep the word
        /// Unknown.
        /// </summary>
        public string GetNewSolutionName(SrSolutionType type)
        {
            int newCount = AllSolutions.Count(s => s.SolutionType == type);
            var typeName = "Unknown";

            switch (type)
            {
                case SrSolutionType.ThermalSolutionType:
                {
                    typeName = Resources.SrSolutionNodeThermal;
                    break;
                }

                case SrSolutionType.FluidSolutionType:
                {
                    typeName = Resources.SrSolutionNodeFluid;
                    break;
                }

                case SrSolutionType.StructuralSolutionType:
                {
                    typeName = Resources.SrSolutionNodeStructural;
                    break;
                }

                case SrSolutionType.ModalSolutionType:
                {
                    typeName = Resources.SrSolutionNodeModal;
                    break;
                }

                case SrSolutionType.ElectricSolutionType:
                {
                    typeName = Resources.SrSolutionNodeElectricalConduction;
                    break;
                }

                default:
                {
                    if (type == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(ThermalStress))
                    {
                        typeName = Resources.SrSolutionNodeThermalStress;
                    }
                    else if (type == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                                 ElectroThermalStress))
                    {
                        typeName = Resources.SrSolutionNodeElectroThermalStress;
                    }
                    else if (type
                             == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                                 ElectroThermal))
                    {
                        typeName = Resources.SrSolutionNodeElectroThermal;
                    }

                    break;
                }
            }

            // The index is added through a format placeholder and formatted with the current
            // culture.
            typeName += " {0}";
            return string.Format(CultureInfo.CurrentCulture, typeName, (newCount + 1));
        }

        /// <summary>
        /// Duplicates the solution through SpecialResultsDuplicateSolutionCommand with both flags
        /// true while isCreatingSolution is set. Returns null when no window is active.
        /// </summary>
        public ISpecialResultsSolution DuplicateSolution(ISpecialResultsSolution solutionEval)
        {
            while (true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is null) { return null; }

                ISpecialResultsSolution duplicateSolutionEval = null;
                using (new SetFlag(isCreatingSolution))
                {
                    duplicateSolutionEval = SpecialResultsDuplicateSolutionCommand.Execute(
                        window,
                        solutionEval,
                        true,
                        true);
                }

                return duplicateSolutionEval;
            }
        }

        /// <summary>
        /// Builds validation solutions from topology-optimization output. Optimization is switched
        /// off first. Then, in one command, each given solution is duplicated, given the same name,
        /// the output geometry as bodies and default settings, and its boundary conditions are
        /// remapped. The last duplicate is made current and the original solutions' bodies are
        /// hidden.
        /// </summary>
        public ICollection<ISpecialResultsSolution> CreateTopoOptValidationSolution(
            ICollection<ISpecialResultsSolution> solutionEvals,
            ICollection<IEvaluation> topoOptOutputGeom,
            IDictionary<IEvaluation, IEvaluation> bcRefsToNewRefs)
        {
            // Create a new solution type based on selected type and mesh it
            while (true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is null) { return null; }

                // Do Nothing if there isn't any outputgeom
                if (topoOptOutputGeom is null || !topoOptOutputGeom.Any()) { return null; }

                // Disable TopoOpt if it is enabled
                if (ApolloTopologyOptimizationInstance.IsEnabled)
                {
                    // Optimization is disabled before any duplication, outside the command that
                    // follows.
                    SpecialResults.EnableTopologyOptimization(false);
                }

                ICollection<ISpecialResultsSolution> newSolutions = null;

                using (new SetFlag(isCreatingSolution))
                {
                    Session.Current.ExecuteCommand(
                        Resources.CreateTopoValidationSolutionCommandName,
                        new Task(
                            delegate
                            {
                                // Duplicates are made with both flags false, unlike
                                // DuplicateSolution.
                                foreach (ISpecialResultsSolution solutionEval in solutionEvals)
                                {
                                    ISpecialResultsSolution newSolution = SpecialResultsDuplicateSolutionCommand
                                                                          .Execute(
                                                                              window,
                                                                              solutionEval,
                                                                              false,
                                                                              false);
                                    if (newSolution is object)
                                    {
                                        // The set is created on the first successful duplicate, so
                                        // the method returns null when every duplication fails.
                                        if (newSolutions is null) { newSolutions = new HashSet<ISpecialResultsSolution>(); }

                                        newSolutions.Add(newSolution);

                                        // Set the Input Geom to visible
                                        foreach (IEvaluation input in topoOptOutputGeom)
                                        {
                                            // Output geometry that is currently hidden is made
                                            // visible in the window's overrides for each
                                            // successful duplicate.
                                            if (input is IHasVisibility v
                                                && !AppearanceHelper.IsVisible(v, window.VisualOverrides))
                                            {
                                                AppearanceHelper.SetVisible(v, null, window.VisualOverrides);
                                            }
                                        }

                                        // Name it the same as the solutionEVal
                                        newSolution.Name = solutionEval.Name;

                                        // Set the Output Geometry
                                        newSolution.SetBodies(topoOptOutputGeom);

                                        // Set the SolutionType to Settings to Normal
                                        newSolution.Definition.Settings = SrSolutionSettings.Default;

                                        // Update BC references due to duplicating the original solution
                                        foreach (INominalBoundaryCondition bc in
                                                 ApolloHelper.GetDocRootPart(newSolution.Context.Document)
                                                             .GetChildren<INominalBoundaryCondition>().Where(
                                                                 b => b.ParentSolution == newSolution))
                                        {
                                            // Each boundary-condition reference is looked up in
                                            // bcRefsToNewRefs. Unmapped references are dropped,
                                            // and if none map, the boundary condition keeps its
                                            // old faces. Example: references f1 and f2 with only
                                            // f1 mapped to g1 gives faces {g1}.
                                            ICollection<IEvaluation> newRefEvals = new HashSet<IEvaluation>();
                                            foreach (IEvaluation evalRef in bc.Evals)
                                            {
                                                if (bcRefsToNewRefs.TryGetValue(evalRef, out IEvaluation newRef))
                                                {
                                                    newRefEvals.Add(newRef);
                                                }
                                            }

                                            if (newRefEvals.Any())
                                            {
                                                bc.Definition.UpdateFaces(newRefEvals);
                                            }
                                        }
                                    }
                                }

                                if (newSolutions is object && newSolutions.Any())
                                {
                                    // The member the HashSet enumerates last becomes current;
                                    // HashSet order isn't guaranteed to follow insertion order.
                                    ExecuteSetCurrentSolutionCommand(newSolutions.Last());
                                    // Set the SolutionType input body to not visible
                                    foreach (ISpecialResultsSolution newSolution in solutionEvals)
                                    {
                                        ChangeObjectVisibilityCommand.Execute(
                                            window,
                                            false,
                                            newSolution.Bodies);
                                    }
                                }
                            }));
                }

                // The collection is filled inside the command's delegate and stays null if nothing
                // was duplicated.
                return newSolutions;
            }
        }

        /// <summary>
        /// Reconciles body visibility and the body manager for a document around a switch. While a
        /// solution is being created, visible cut targets, enclosures and volume bodies that fall
        /// outside the selection or the active solution bodies are hidden. Afterwards the body
        /// manager is updated, or the update is deferred to Session_Rolled when the undo manager is
        /// rolling.
        /// </summary>
        private void ProcessAnalysisBodies(IDocument document)
        {
            while (true)
            {
                if (CurrentSolution is null) { return; }

                bool isFluid = IsFluidSolution();
                List<IEvaluation> analysisBodies = BodyManagerHelper.GetAllBodyEvals(document, isFluid).ToList();

                // With no analysis bodies in the document there is nothing to hide or update.
                if (!analysisBodies.Any()) { return; }

                var bodyManager = BodyManagerHelper.GetBodyManager(document) as SrBodyManager;
                ICollection<IEvaluation> solBodies = bodyManager.ActiveSolutionBodies;

                ICollection<IEvaluation> selection = BodyManagerHelper.GetSelectionForAddRemoveBodies();

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                // These are the only candidates for hiding; other analysis bodies are never hidden
                // here.
                ICollection<IEvaluation> enclosureAndInternalBodies = analysisBodies.Where(
                                                                                         b =>
                                                                                             SrBodyAttributeHelper
                                                                                                 .IsCutTarget(b)
                                                                                             || b.GetChildren<
                                                                                                     IEnclosureBodyAspect>()
                                                                                                 .Any()
                                                                                             || b is INominalVolumeBody)
                                                                                     .ToList();

                bool isRolling = UndoManagerBase.Instance.IsRolling;
                // Hiding needs all four conditions: creation in progress, an active window, no
                // roll, and more than one analysis body. A visible candidate is hidden when a
                // non-empty selection excludes it or a non-empty set of active solution bodies
                // excludes it. Example: selection {A} with A and an enclosure E visible hides E
                // and keeps A.
                if (isCreatingSolution
                    && window is object
                    && !isRolling
                    && analysisBodies.Count > 1)
                {
                    foreach (IEvaluation body in enclosureAndInternalBodies)
                    {
                        if (AppearanceHelper.IsVisible((IHasVisibility)body, window.VisualOverrides))
                        {
                            if ((selection.Any() && !selection.Contains(body))
                                || (solBodies.Any() && !solBodies.Contains(body)))
                            {
                                ChangeObjectVisibilityCommand.Execute(
                                    window,
                                    false,
                                    CollectionHelper.Create(new IEvaluation[] { body }));
                            }
                        }
                    }
                }

                // Without active solution bodies no update is run or scheduled.
                if (solBodies.Any())
                {
                    if (!isRolling)
                    {
                        bodyManager.Update();
                    }
                    else
                    {
                        // The update is stored rather than run, and Session_Rolled invokes it once
                        // the roll completes.
                        bodyManagerUpdateOnRoll = bodyManager.Update;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Deletes a solution inside one modify command and picks what becomes current. A load-case
        /// solution takes its whole family with it, and the primary load case's solution is the one
        /// deleted. Returns false without a window, without any solutions, or for a solution that
        /// isn't alive; otherwise it returns the command's result.
        /// </summary>
        public bool TryDeleteSolution(ISpecialResultsSolution solution)
        {
            while (true)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window is null) { return false; }

                if (!AllSolutions.Any()) { return false; }

                if (!NominalHelper.IsAlive(solution)) { return false; }

                return SpecialResultsModifyCommand.Execute(
                    new ModifyCommandTask(
                        delegate
                        {
                            // Read before deletion because the deleted solution's flag can't be
                            // read afterwards.
                            bool wasActive = solution.IsActive;

                            if (SpecialResultsLoadCase.IsLoadCase(
                                    solution.Parent,
                                    solution,
                                    out ISpecialResultsLoadCase loadCase))
                            {
                                // The whole family is deleted first, then the primary load case's
                                // solution is deleted below.
                                solution = loadCase.GetPrimaryLoadCaseSolution();
                                foreach (ISpecialResultsLoadCase l in loadCase.GetLoadCaseFamily())
                                {
                                    l.Delete();
                                }
                            }

                            solution.Delete();
                            PurgeUndoSteps = true;
                            bool setTool = false;
                            // With solutions left, deleting an inactive solution only refreshes
                            // the boundary-condition tree. Deleting the active one switches to the
                            // previous solution if it is alive, otherwise to the first remaining
                            // one.
                            if (AllSolutions.Any())
                            {
                                if (!wasActive)
                                {
                                    MainForm.Instance.BoundaryConditionsFloatingPanel.UpdateTree();
                                }
                                else
                                {
                                    if (NominalHelper.IsAlive(lastActiveSolutionEval))
                                    {
                                        ExecuteSetCurrentSolutionCommand(lastActiveSolutionEval);
                                    }
                                    else
                                    {
                                        ExecuteSetCurrentSolutionCommand(AllSolutions.FirstOrDefault());
                                    }

                                    setTool = true;
                                }
                            }
                            else
                            {
                                // Removing the solution and the bc's will trigger the legend to update
                                // so we need to make sure to kill all results, reset the current
                                // selected solution and then make sure that the legend is disabled
                                // Otherwise it may stick around sometimes due to an update of all the results
                                // in the backend.
                                SpecialResults.TurnOffAllResultsDisplay();

                                // With no solutions left, the active solution bodies are cleared
                                // and the legend is hidden.
                                if (SrBodyManagerHelper.ActiveSolutionBodies.Any())
                                {
                                    SrBodyManagerHelper.ClearBodies();
                                }

                                MainForm.Instance.SpecialResults.ShowLegend(false);
                                setTool = true;
                            }

                            // The selection tool is forced only when the current solution changed
                            // or no solutions remain.
                            if (setTool)
                            {
                                if (!(window.ActiveTool is SelectionTool))
                                {
                                    OblaLio.Commands.SetToolCommand.Execute(
                                        window,
                                        new SelectionTool(window),
                                        null);
                                }
                            }
                        }),
                    Resources.SrDeleteSolution);
            }
        }

        /// <summary>
        /// Deletes the first solution of the active window whose name equals solutionName under
        /// ordinal, case-sensitive comparison. Returns false when no name matches.
        /// </summary>
        public bool TryDeleteSolution(string solutionName)
        {
            while (true)
            {
                if (!AllSolutions.Any()) { return false; }

                bool deletedSolution = false;
                foreach (ISpecialResultsSolution solEval in AllSolutions)
                {
                    if (solEval.Name.Equals(solutionName))
                    {
                        deletedSolution = TryDeleteSolution(solEval);
                        break;
                    }
                }

                return deletedSolution;
            }
        }

        /// <summary>
        /// Switches to a solution as one undoable modify command. Null targets are ignored. A
        /// target that already equals CurrentSolution is ignored unless ForceSetActiveSolution is
        /// set.
        /// </summary>
        public void ExecuteSetCurrentSolutionCommand(ISpecialResultsSolution solutionEval)
        {
            while (true)
            {
                if (solutionEval is null) { return; }

                // If the solution we are trying to switch to is already the current solution then no need to do anything.
                if (CurrentSolution is object
                    && solutionEval.Equals(CurrentSolution)
                    && !ForceSetActiveSolution)
                {
                    return;
                }

                SpecialResultsModifyCommand.Execute(
                    new ModifyCommandTask(
                        () =>
                        {
                            SetCurrentSolution(solutionEval);
                            // When the switch went through, SetCurrentSolutionImpl has just stored
                            // the outgoing solution in lastActiveSolutionEval, so the undo action
                            // records the pair from and to.
                            SpecialResultSwitchSolutionUndoAction.AddUndoAction(
                                lastActiveSolutionEval,
                                CurrentSolution);
                        }),
                    Resources.SrActivateSolution);
                break;
            }
        }

        private void SetCurrentSolution(ISpecialResultsSolution solutionEval)
        {
            // The document comes from the solution's own context, not from the active window.
            SetCurrentSolution(solutionEval.Context.Document, solutionEval);
        }

        private void SetCurrentSolution(
            IDocument document,
            ISpecialResultsSolution solution,
            bool setLastActiveSolution = true)
        {
            // Skips null targets and targets already flagged IsActive unless
            // ForceSetActiveSolution is set.
            if (solution is null || (solution.IsActive && !ForceSetActiveSolution)) { return; }

            SetCurrentSolutionImpl(document, solution, setLastActiveSolution);
        }

        /// <summary>
        /// Performs the switch in a fixed order. It remembers the outgoing solution, saves that
        /// solution's visibility, redirects a load case to the right family member, records the new
        /// per-document entry, restores the new solution's visibility, and initializes the solver
        /// with IsSwitchingSolution set.
        /// </summary>
        private void SetCurrentSolutionImpl(IDocument document, ISpecialResultsSolution solution, bool setLastActiveSolution)
        {
            while (true)
            {
                if (setLastActiveSolution)
                {
                    lastActiveSolutionEval = CurrentSolution;
                }

                // Must come before SetCurrentSolutionEval: after that call CurrentSolution already
                // returns the new solution, and its view would be overwritten instead.
                SaveVisibility(CurrentSolution);

                if (!BeforeTopoEnabledChange
                    && SpecialResultsLoadCase.IsLoadCase(solution.Parent, solution, out ISpecialResultsLoadCase loadCase))
                {
                    // With optimization on, any member of a load-case family resolves to the
                    // primary load case's solution.
                    if (ApolloTopologyOptimizationInstance.IsEnabled)
                    {
                        solution = loadCase.GetPrimaryLoadCaseSolution();
                    }
                    else
                    {
                        // With optimization off, the family member flagged IsActive supplies the
                        // solution, so activating a sibling's solution shows the active case
                        // instead.
                        solution = loadCase.GetLoadCaseFamily().FirstOrDefault(l => l.IsActive).LoadCaseSolution;
                    }
                }

                SetCurrentSolutionEval(document, solution);
                // Restores from the final solution, after any load-case redirection.
                RestoreVisibility(solution);

                using (new SetFlag(IsSwitchingSolution))
                {
                    // The event args carry the document, the final solution and
                    // setLastActiveSolution.
                    ApolloDocumentHelper.InitializeSolver(
                        solution,
                        new ActiveSolutionChangeEventArgs(document, solution, setLastActiveSolution));
                }

                break;
            }
        }

        /// <summary>
        /// Writes the current visibility of bodies and meshes into the solution's first named view,
        /// or creates a view when there is none.
        /// </summary>
        private void SaveVisibility(ISpecialResultsSolution solution)
        {
            while (true)
            {
                // The skip is used up before the other checks, so even a call that would have
                // saved nothing clears it.
                if (skipSaveVisibility)
                {
                    skipSaveVisibility = false;
                    return;
                }

                // Nothing is saved outside a command or while the undo manager is rolling.
                if (solution is null || !Session.Current.InCommand || UndoManagerBase.Instance.IsRolling)
                {
                    return;
                }

                INamedView view = solution.GetChildren<INamedView>().FirstOrDefault();
                if (view is object)
                {
                    IPresentation presentation = Presentation.GetPresentation(solution.Parent);
                    // Without a presentation for the parent, the existing view is left unchanged.
                    if (presentation is null) { return; }

                    IList<IHasVisibility> hasVisibilities = GetHasVisibilities(solution.Parent);
                    view.EntityVisibilityTable = NamedView.GetEntityVisibilityTable(presentation, hasVisibilities);
                }
                else
                {
                    CreateNameView(solution);
                }

                break;
            }
        }

        /// <summary>
        /// Applies the solution's first named view to its parent, under the same command and roll
        /// conditions as SaveVisibility. The view's RestoreBehavior has to hold a value, since
        /// .Value is read directly.
        /// </summary>
        private void RestoreVisibility(ISpecialResultsSolution solution)
        {
            while (true)
            {
                if (solution is null || !Session.Current.InCommand || UndoManagerBase.Instance.IsRolling) { return; }

                INamedView view = solution.GetChildren<INamedView>().FirstOrDefault();
                if (view is object)
                {
                    NamedProjectionView.RestoreVisibility(solution.Parent, view, view.RestoreBehavior.Value);
                }

                break;
            }
        }

        /// <summary>
        /// Each parameterless predicate tests CurrentSolution and returns false when there is none.
        /// </summary>
        public bool IsFluidSolution()
        {
            return IsFluidSolution(CurrentSolution);
        }

        public bool IsFluidSolution(ISpecialResultsSolution solution)
        {
            return solution is object && IsFluidSolution(solution.SolutionType);
        }

        public bool IsFluidSolution(SrSolutionType solutionType)
        {
            return solutionType == SrSolutionType.FluidSolutionType;
        }

        public bool IsThermalSolution()
        {
            return IsThermalSolution(CurrentSolution);
        }

        public bool IsThermalSolution(ISpecialResultsSolution solution)
        {
            return solution is object && IsThermalSolution(solution.SolutionType);
        }

        /// <summary>
        /// Thermal also covers the three multiphysics kinds that involve heat: ThermalStress,
        /// ElectroThermalStress and ElectroThermal.
        /// </summary>
        public bool IsThermalSolution(SrSolutionType solutionType)
        {
            return solutionType == SrSolutionType.ThermalSolutionType ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ThermalStress) ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ElectroThermalStress) ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ElectroThermal);
        }

        public bool IsStructuralSolution()
        {
            return IsStructuralSolution(CurrentSolution);
        }

        public bool IsStructuralSolution(ISpecialResultsSolution solution)
        {
            return solution is object && IsStructuralSolution(solution.SolutionType);
        }

        public bool IsStructuralSolution(SrSolutionType solutionType)
        {
            // Structural also covers ThermalStress and ElectroThermalStress, so an
            // ElectroThermalStress solution is thermal, structural and electrical at once.
            return solutionType == SrSolutionType.StructuralSolutionType ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ThermalStress) ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ElectroThermalStress);
        }

        public bool IsModalSolution()
        {
            return IsModalSolution(CurrentSolution);
        }

        public bool IsModalSolution(ISpecialResultsSolution solution)
        {
            return solution is object && IsModalSolution(solution.SolutionType);
        }

        public bool IsModalSolution(SrSolutionType solutionType)
        {
            return solutionType == SrSolutionType.ModalSolutionType;
        }

        public bool IsElectricalConductionSolution()
        {
            return IsElectricalConductionSolution(CurrentSolution);
        }

        public bool IsElectricalConductionSolution(ISpecialResultsSolution solution)
        {
            return solution is object && IsElectricalConductionSolution(solution.SolutionType);
        }

        public bool IsElectricalConductionSolution(SrSolutionType solutionType)
        {
            // Electrical conduction also covers ElectroThermalStress and ElectroThermal.
            return solutionType == SrSolutionType.ElectricSolutionType ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ElectroThermalStress) ||
                   solutionType == SpecialResultsFoundation.Commands.MultiPhysicsHelper.GetSolutionType(
                       ElectroThermal);
        }

        public bool IsMultiPhysics()
        {
            return IsMultiPhysics(CurrentSolution);
        }

        public bool IsMultiPhysics(ISpecialResultsSolution solution)
        {
            return solution is object && IsMultiPhysics(solution.SolutionType);
        }

        public bool IsMultiPhysics(SrSolutionType solutionType)
        {
            return SpecialResultsFoundation.Commands.MultiPhysicsHelper.IsMultiPhysics(solutionType);
        }

        /// <summary>
        /// Adds or overwrites the entry for the solution's type; only the type is used, not the
        /// solution itself.
        /// </summary>
        public void SetLastUsedMaterial(ISpecialResultsSolution solution, string materialName)
        {
            while (true)
            {
                if (!lastUsedMaterials.TryGetValue(solution.SolutionType, out string _))
                {
                    lastUsedMaterials.Add(solution.SolutionType, materialName);
                    break;
                }

                lastUsedMaterials[solution.SolutionType] = materialName;
                break;
            }
        }

        /// <summary>
        /// A type without a remembered material gets SpecialResultsMaterialHelper's default for
        /// that type.
        /// </summary>
        public string GetLastUsedMaterial(SrSolutionType solutionType)
        {
            if (lastUsedMaterials.TryGetValue(solutionType, out string materialName)) { return materialName; }

            return SpecialResultsMaterialHelper.DefaultMaterialName(solutionType);
        }

        /// <summary>
        /// Exposes the live dictionary, so callers' changes affect later GetLastUsedMaterial
        /// results.
        /// </summary>
        public IDictionary<SrSolutionType, string> LastUsedMaterials => lastUsedMaterials;

        /// <summary>
        /// Nominal bodies report their own volume. Meshes go through their display's connected
        /// mesh, and the first entry of the mass-properties array is taken as the volume. Any other
        /// evaluation, a mesh without a display or connected mesh, or a failed mass-property call
        /// returns false with vol left at 0.
        /// </summary>
        private bool TryGetVolume(IEvaluation body, out double vol)
        {
            while (true)
            {
                vol = 0;
                if (body is INominalBody nb) { return nb.TryGetVolume(out vol); }

                if (body is IMesh meshBody)
                {
                    BodyDisplay display = GraphicsSceneContext.GetMeshDisplay(meshBody);
                    if (display is null) { return false; }
                    ConnectedMesh connectedMesh = display.ConnectedMesh;

                    if (connectedMesh is null) { return false; }

                    double[] properties = new double[17];
                    if (connectedMesh.TryGetMassProperties(properties, false, false))
                    {
                        vol = properties[0];
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Sums the volumes of the active body manager's solution bodies and silently skips bodies
        /// whose volume can't be read; no bodies gives 0.
        /// </summary>
        private double GetCurrentTotalVolume()
        {
            while (true)
            {
                var activeBodies = BodyManagerHelper.ActiveBodyManager.ActiveSolutionBodies;

                double volume = 0;
                foreach (IEvaluation body in activeBodies)
                {
                    if (TryGetVolume(body, out double v))
                    {
                        volume += v;
                    }
                }

                return volume;
            }
        }

        /// <summary>
        /// Target volume = (1 − reduction) × current volume in cubic metres, rounded to 10
        /// decimals. Example: 0.002 m³ with 0.25 gives 0.0015 m³. The reduction is a fraction: 25
        /// would give a negative volume.
        /// </summary>
        public Volume ConvertPercentReductionToTargetVolume(double percentReduction)
        {
            double currVol = GetCurrentTotalVolume();
            return new Volume(Math.Round((1 - percentReduction) * currVol, 10), VolumeUnit.CubicMeter);
        }

        /// <summary>
        /// The plain double is taken to be in cubic metres.
        /// </summary>
        public double ConvertTargetVolumeToPercentReduction(double targetVol)
        {
            return ConvertTargetVolumeToPercentReduction(new Volume(targetVol, VolumeUnit.CubicMeter));
        }

        /// <summary>
        /// Inverse of the target conversion: 1 − target / current, rounded to 10 decimals. Example:
        /// 0.0015 of 0.002 gives 0.25. With zero current volume the double division yields infinity
        /// or NaN instead of throwing.
        /// </summary>
        public double ConvertTargetVolumeToPercentReduction(Volume targetVolQty)
        {
            double currVol = GetCurrentTotalVolume();
            return Math.Round(1 - targetVolQty.CubicMeters / currVol, 10);
        }

        /// <summary>
        /// Default inflation distance is 2% of the diameter of the active bodies' cached bounding
        /// box, or 0.005 m when the box is empty, rounded to 6 decimals. Example: a diameter of 0.5
        /// gives 0.01.
        /// </summary>
        public double GetDefaultBCInflation()
        {
            while (true)
            {
                Box boundingBox = SrBodyManagerHelper.ActiveBodyManager.CachedTotalBoundingBox;
                const double defaultPercentBccInflation = 2 / 100d;
                double inflationDist = .005; // m
                const int decimals = 6;
                if (!boundingBox.IsEmpty)
                {
                    double diameter = boundingBox.Diameter;
                    inflationDist = diameter * defaultPercentBccInflation;
                }

                return Math.Round(inflationDist, decimals);
            }
        }

        /// <summary>
        /// These three multiphysics kinds are mapped through MultiPhysicsHelper.GetSolutionType
        /// wherever creation, naming and the type predicates compare solution types.
        /// </summary>
        public static ApolloAdapter.MultiPhysics ThermalStress = ApolloAdapter.MultiPhysics.ThermalStress;
        public static ApolloAdapter.MultiPhysics ElectroThermalStress = ApolloAdapter.MultiPhysics.ElectroThermalStress;
        public static ApolloAdapter.MultiPhysics ElectroThermal = ApolloAdapter.MultiPhysics.ElectroThermal;
    }
}
