/*
 * Exposes the main window's controls, dock items and commands through read-only accessors, and
 * forwards special-results work to the SpecialResultsModule held in srModule: solution selection
 * and deletion, display toggles, solver control, streamline and topology-optimization settings,
 * and glTF export. Most forwarding members test that module first, so with no module loaded the
 * getters fall back to false, 0 or null, and the setters and actions do nothing. The setup helpers
 * are split into PreSetupUI for DPI scaling and the message filter, PostSetupUI for ribbon styling
 * and UI initialization, and PostSetupGeneral for selection watching, commands and autosave. The
 * remaining members save and restore command state per interaction window, switch advanced
 * sketching on or off with matching journal steps, adapt the ribbon for embedded use, and copy the
 * license-specific help file over the generic one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Generic;

using DevComponents.DotNetBar;

using Unity;
using Unity.Resolution;

using OblaLio.AddIns;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.IoC;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.Views;


namespace OblaLio
{
    /// <summary>
	/// Defines the properties of the main application window.
	/// </summary>
	public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Abstracts the creation of Views
        /// </summary>
        public IViews Views
        {
            // Resolved lazily from the root container on first access, with this form passed as
            // the "mainForm" parameter override, and cached in _views so later reads return the
            // same instance.
            get { return _views ?? (_views = IoC.ContainerRepository.RootContainer.Resolve<IViews>(new ParameterOverride("mainForm", this))); }
        }

        /// <summary>
        /// Models metric data in the form of view models
        /// </summary>
        [Dependency]
        public ViewModelsInstance ViewModels { get; set; }

        #region IMENFormManager Implementation
        /// <summary>
        /// Stores a command-state snapshot for the window losing activation, but only if it is
        /// still listed in InteractionWindows. A null window, or one already removed from that
        /// list, gets no snapshot.
        /// </summary>
        private void SaveWindowSpecificCommandStates(IInteractionWindow oldActiveWindow)
        {
            if (oldActiveWindow != null && InteractionWindows.Contains(oldActiveWindow))
                windowSpecificCommandStates.Add(new WindowSpecificCommandState(oldActiveWindow));
        }

        /// <summary>
        /// Looks up the snapshot stored for the newly active window and applies it. A null window
        /// or a null lookup result leaves the current command states as they are.
        /// </summary>
        private void RestoreWindowSpecificCommandStates(IInteractionWindow newActiveWindow)
        {
            if (newActiveWindow != null)
            {
                var state = windowSpecificCommandStates[newActiveWindow];
                if (state != null)
                    state.Apply();
            }
        }

        /// <summary>
        /// Discards the stored snapshot for the window, so a later restore has nothing of its own
        /// to apply for it.
        /// </summary>
        private void RemoveWindowSpecificCommandStates(IInteractionWindow window)
        {
            windowSpecificCommandStates.Remove(window);
        }

        #endregion IMENFormManager Implementation


        #region Singleton Statics / Methods

        /// <summary>
        /// Gets the single instance of this form.
        /// </summary>
        /// <remarks>
        /// The MainForm class only exists as a singleton instance within
        /// the OblaLio process, and is only intended to be used internally
        /// by OblaLio.
        /// </remarks>
        public static MainForm Instance { get { return instance; } }

        /// <summary>
        /// Reads through the Unity-injected ViewModels property, so it needs that dependency to be
        /// injected before it is used.
        /// </summary>
        public IStatusHistoryViewModel StatusHistory { get { return ViewModels.Status.StatusHistory; } }

        /// <summary>
        /// The dock item accessors return static fields, so every caller shares the same dock items
        /// no matter which form reference it holds.
        /// </summary>
        internal static PropertiesDockItem PropertiesDockItem { get { return propertiesDockItem; } }

        internal static NamedGroupDockItem NamedGroupDockItem { get { return namedGroupDockItem; } }

        internal static SelectionDockItem SelectionDockItem { get { return selectionDockItem; } }

        internal static StructureDockItem StructureDockItem { get { return structureDockItem; } }

        internal SuperTabControl BackstageTabControl { get { return backstageTabControl; } }

        /// <summary>
        /// Static access to the same commandContainer that the instance members below use for
        /// commands and ribbon tabs.
        /// </summary>
        static CoreCommandContainer CommandContainer { get { return commandContainer; } }

        /// <summary>
        /// Gets a value indicating whether the GALVONIX dialog is currently displayed.
        /// </summary>
        /// <value><c>true</c> if the GALVONIX dialog is currently displayed; otherwise, <c>false</c>.</value>
        public static bool ShowingGALVONIXDialog { get { return showingGALVONIXDialog; } }

        /// <summary>
        /// Gets a value indicating whether the Wellaria dialog is currently displayed.
        /// </summary>
        /// <value><c>true</c> if the Wellaria dialog is currently displayed; otherwise, <c>false</c>.</value>
        public static bool ShowingWellariaDialog { get { return showingWellariaDialog; } }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets a reference to the main form's super tooltip component.
        /// </summary>
        internal SuperTooltip SuperToolTip { get { return superTooltip1; } }

        /// <summary>
        /// Gets a reference to the main form's status bar.
        /// </summary>
        internal Bar StatusBar { get { return statusBar; } }

        /// <summary>
        /// Gets a reference to the error status container of the main form's status bar.
        /// </summary>
        internal ItemContainer ErrorItemContainer { get { return errorStatusItemContainer; } }

        /// <summary>
        /// Gets a reference to the selection item container of the main form's status bar.
        /// </summary>
        internal ItemContainer SelectionItemContainer { get { return selectionItemContainer; } }

        /// <summary>
        /// Gets a reference to the right status item container of the main form's status bar.
        /// </summary>
        internal ItemContainer RightStatusContainer { get { return rightStatusItemContainer; } }

        /// <summary>
        /// Gets a reference to the next/previous view container of the main form's status bar.
        /// </summary>
        internal ItemContainer PrevNextViewStatusContainer { get { return prevNextViewStatusItemContainer; } }

        /// <summary>
        /// Gets a reference to the pan/zoom container of the main form's status bar.
        /// </summary>
        internal ItemContainer RotatePanZoomStatusContainer { get { return rotatePanZoomStatusItemContainer; } }

        /// <summary>
        /// Gets a reference to the undo button on the quick access toolbar.
        /// </summary>
        internal ButtonItem QatUndoButtonItem { get { return qatUndoButtonItem; } }

        /// <summary>
        /// Gets a reference to the redo button on the quick access toolbar.
        /// </summary>
        internal ButtonItem QatRedoButtonItem { get { return qatRedoButtonItem; } }

        /// <summary>
        /// Gets a reference to the help button on the quick access toolbar.
        /// </summary>
        internal ButtonItem HelpButtonItem { get { return helpButtonItem; } }

        #endregion	// protected properties

        internal UICommand SaveAsCommand { get { return commandContainer.saveAsCommand; } }
        /// <summary>
        /// srModule may be null. Each Sr member below that tests SpecialResults depends on this
        /// accessor to decide between forwarding and its fallback value.
        /// </summary>
        internal SpecialResultsModule SpecialResults { get { return srModule; } }

        /// <summary>
        /// String.Contains is an ordinal, case-sensitive match, so only the exact casing "SyreNor."
        /// marks an assembly as one of these add-ins.
        /// </summary>
        public bool MelmedexAddinsLoaded
        {
            get
            {
                // An Melmedex add-in is recognized by "SyreNor." appearing in its assembly file
                // name, and it counts only while it is connected.
                return AddInManager.Instance.AddIns.Any(a => a.IsConnected && a.AssemblyFileName.Contains("SyreNor."));
            }
        }

        /// <summary>
        /// Returns true only when the argument is an INominalBoundaryCondition, the module is
        /// loaded, and the condition reports IsInActiveSolution. A null argument or any other type
        /// gives false.
        /// </summary>
        public bool IsCurrentSolution(object bc)
        {
            if (!(bc is INominalBoundaryCondition boundaryCondition))
                return false;
            return SpecialResults != null && boundaryCondition.IsInActiveSolution;
        }

        /// <summary>
        /// The flag comes from GraphicsSceneContext, not from the module, so ShowSrLegend checks
        /// both the flag and the module before calling into the module.
        /// </summary>
        public bool SpecialResultsActive { get { return GraphicsSceneContext.SpecialResultsActive; } }
        public void ShowSrLegend(bool on)
        {
            if (!this.SpecialResultsActive || this.SpecialResults == null)
                return;
            this.SpecialResults.ShowLegend(on);
        }

        /// <summary>
        /// Returns null when either the module or its SolutionManager is missing. Otherwise it
        /// returns the manager's current solution as a plain object.
        /// </summary>
        public object GetCurrentSolution()
        {
            if (SpecialResults == null || SpecialResults.SolutionManager == null)
                return null;
            return SpecialResults.SolutionManager.CurrentSolution;
        }

        /// <summary>
        /// Silently ignores a missing module and any argument that is not an
        /// ISpecialResultsSolution. A valid solution is made current through the solution manager's
        /// command method.
        /// </summary>
        public void SetCurrentSolution(object solutionEval)
        {
            if (SpecialResults == null)
                return;
            if (!(solutionEval is ISpecialResultsSolution solution))
                return;
            SpecialResults.SolutionManager.ExecuteSetCurrentSolutionCommand(solution);
        }

        /// <summary>
        /// The body manager comes from the static SrBodyManagerHelper rather than from the module,
        /// so both must be present before Update is called.
        /// </summary>
        public void UpdateSrGeometry()
        {
            if (this.SpecialResults == null)
                return;
            SrBodyManager bm = SrBodyManagerHelper.ActiveBodyManager;
            if (bm == null)
                return;
            bm.Update();
        }


        /// <summary>
        /// Non-solution arguments return false. For a solution, the result is whatever the solution
        /// manager's TryDeleteSolution reports.
        /// </summary>
        public bool TryDeleteSolution(object solutionEval)
        {
            if (!(solutionEval is ISpecialResultsSolution sol))
                return false;

            return SpecialResults.SolutionManager.TryDeleteSolution(sol);
        }

        /// <summary>
        /// Dispatches on the evaluation's runtime type, and the first matching branch wins. An
        /// object that is both a solution and a boundary condition is therefore deleted as a
        /// solution. Unmatched types return false.
        /// </summary>
        public bool TryDeleteSrEval(IEvaluation eval)
        {
            if (eval is ISpecialResultsSolution solEval)
            {
                return this.TryDeleteSolution(solEval);
            }
            else if (eval is INominalBoundaryCondition boundaryCondition)
            {
                // The undo action is registered before Delete is called, and this branch reports
                // success without checking the outcome of the delete.
                SolutionItemDeleteUndoAction.AddUndoAction(boundaryCondition, UndoActionType.Undo);
                boundaryCondition.Delete();
                return true;
            }
            else if (eval is ISpecialResultsCalculation calcEval)
            {
                // Deletes the calculation in the context of the currently active interaction
                // window and returns that command's result.
                return DeleteCalculatorCommand.Execute(UserInterface.InteractionWindow.ActiveWindow, calcEval);
            }
            return false;
        }

        /// <summary>
        /// Passes the arguments through unchanged to the journal helper's options-string builder.
        /// </summary>
        public string BuildJournalOptionsString(params object[] parameters)
        {
            return JournalHelper.BuildOptionsString(parameters);
        }


        /// <summary>
        /// Without a loaded module this returns the fixed value 11 instead of a mode read from the
        /// module.
        /// </summary>
        public int CurrentSrDisplayMode
        {
            get
            {
                if (SpecialResults != null)
                    return SpecialResults.CurrentDisplayMode;
                else
                    return 11;
            }
        }

        public bool SrResultsShown
        {
            get { return SpecialResults != null && SpecialResults.ResultShown; }
            // Writes go through the module's SetResultShown method, while reads use its
            // ResultShown property.
            set { if (SpecialResults != null)SpecialResults.SetResultShown(value); }
        }

        public bool SrResultsShowMaxMin
        {
            get { return SpecialResults != null && SpecialResults.ResultsShowMaxMin; }
            set { if (SpecialResults != null) SpecialResults.ResultsShowMaxMin = value; }
        }

        public bool SrCutPlaneOn
        {
            get
            {
                // The getter and setter tolerate a missing module, as do the composite and
                // isovalue accessors below.
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy == null)
                    return false;
                return proxy.CutPlaneOn;
            }
            set
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy != null)
                    proxy.CutPlaneOn = value;
            }
        }

        /// <summary>
        /// The streamline, particle and deformation toggles share one pattern: false when there is
        /// no module, and writes are dropped in that case.
        /// </summary>
        public bool SrStreamlinesOn
        {
            get { return SpecialResults != null && SpecialResults.StreamlinesOn; }
            set { if (SpecialResults != null) SpecialResults.StreamlinesOn = value; }
        }

        public bool SrParticlesOn
        {
            get { return SpecialResults != null && SpecialResults.ParticlesOn; }
            set { if (SpecialResults != null) SpecialResults.ParticlesOn = value; }
        }

        public bool SrDeformationOn
        {
            get { return SpecialResults != null && SpecialResults.DeformationOn; }
            set { if (SpecialResults != null) SpecialResults.DeformationOn = value; }
        }

        /// <summary>
        /// These three toggles are read-only here; they can only be observed through this form, not
        /// switched.
        /// </summary>
        public bool SrVectorToolOn { get { return SpecialResults != null && SpecialResults.VectorsOn; } }
        public bool SrLICOn { get { return SpecialResults != null && SpecialResults.LICOn; } }
        public bool SrAnimationOn { get { return SpecialResults != null && SpecialResults.AnimationOn; } }

        /// <summary>
        /// The module's ResultDisp aggregates all visualization tools, so this is true if any one
        /// of them is displaying.
        /// </summary>
        public bool AnySrVisualizationToolsOn
        {
            get
            {
                return SpecialResults != null && SpecialResults.ResultDisp.AnyVisToolDisplayOn;
            }
        }

        public bool AnySrResultsShown
        {
            get
            {
                return SpecialResults != null && SpecialResults.ResultDisp.AnyDisplayOn;
            }
        }

        /// <summary>
        /// The module only gates the call; the export itself goes through the ApolloInputManager
        /// singleton. The int is cast to ApolloAdapter.ResultType without validation, so a number
        /// outside the enum's members is passed on as it is.
        /// </summary>
        public void ExportSurfaceResultsAsGltf(string filePath, int resultType)
        {
            if (SpecialResults == null)
                return;

            ApolloAdapter.ApolloInputManager.Instance.ExportSurfaceResultsAsGltf(filePath, (ApolloAdapter.ResultType)resultType);
        }

        /// <summary>
        /// Same gating and cast as the undeformed export. deformationScale defaults to 1 when a
        /// caller omits it.
        /// </summary>
        public void ExportDeformedSurfaceResultsAsGltf(string filePath, int resultType, float deformationScale = 1)
        {
            if (SpecialResults == null)
                return;

            ApolloAdapter.ApolloInputManager.Instance.ExportDeformedSurfaceResultsAsGltf(filePath, (ApolloAdapter.ResultType)resultType, deformationScale);
        }

        /// <summary>
        /// Requires the module, a solver instance and the module's SolveCompleted flag all at once.
        /// </summary>
        public bool SrSolverConverged
        {
            get { return SpecialResults != null && SpecialResults.Solver != null && SpecialResults.SolveCompleted; }
        }

        /// <summary>
        /// A fluid solution run with a transient solver can never converge. For example, fluid plus
        /// transient gives false, while fluid plus a non-transient solver gives true once a solver
        /// exists.
        /// </summary>
        public bool SrCanConverge
        {
            get
            {
                if (SpecialResults == null || SpecialResults.Solver == null)
                    return false;

                if (SpecialResults.SolutionManager.IsFluidSolution() && ApolloDocumentHelper.IsTransientSolver())
                    return false;

                return true;
            }
        }


        public bool SrSolverPausedOrNotStarted
        {
            get { return SpecialResults != null && SpecialResults.Solver != null && SpecialResults.SolverPausedOrNotStarted; }
        }

        public bool SrIsTransientSolver
        {
            // The transient check comes from ApolloDocumentHelper, but it is only consulted once a
            // module and a solver exist.
            get { return SpecialResults != null && SpecialResults.Solver != null && ApolloDocumentHelper.IsTransientSolver(); }
        }

        /// <summary>
        /// The composite band and isovalue accessors read 0 when there is no active result proxy,
        /// and they drop writes in that case.
        /// </summary>
        public double SrCompositeBandwidth
        {
            get
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy == null)
                    return 0;
                return proxy.CompositeBandwidth;
            }
            set
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy != null)
                    proxy.CompositeBandwidth = value;
            }
        }

        public double SrCompositeCenter
        {
            get
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy == null)
                    return 0;
                return proxy.CompositeCenter;
            }
            set
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy != null)
                    proxy.CompositeCenter = value;
            }
        }

        public double SrIsoSurfaceValue
        {
            get
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy == null)
                    return 0;
                return proxy.Isovalue;
            }
            set
            {
                var proxy = SpecialResults?.ActiveResultProxy;
                if (proxy != null)
                    proxy.Isovalue = value;
            }
        }

        /// <summary>
        /// Tests ActiveBodyManager but then reads ActiveSolutionBodies from the same helper.
        /// Without a body manager it returns the shared empty default collection rather than null.
        /// </summary>
        public ICollection<IEvaluation> ActiveSolutionBodies => SrBodyManagerHelper.ActiveBodyManager != null
            ? SrBodyManagerHelper.ActiveSolutionBodies
            : Collections.EmptyCollection<IEvaluation>.Default;

        public float? SrCurrentFluidSolverTime
        {
            get
            {
                // This returns a value only for fluid solutions, and null when special results
                // are not loaded.
                if (this.SpecialResults == null || !this.SpecialResults.SolutionManager.IsFluidSolution())
                    return null;
                // Delegating to the transient time means a fluid solution whose solver is not
                // transient also yields null.
                return SrCurrentTransientSolverTime;
            }
        }

        /// <summary>
        /// Yields a time only when the solver implements IApolloTransientSolver. Any other solver
        /// type, or a missing module or solver, gives null.
        /// </summary>
        public float? SrCurrentTransientSolverTime
        {
            get
            {
                if (SpecialResults == null || SpecialResults.Solver == null)
                    return null;

                if (SpecialResults.Solver is ApolloAdapter.IApolloTransientSolver transSolver)
                    return transSolver.CurrentTime;

                return null;
            }
        }

        /// <summary>
        /// The solver actions share one pattern: each forwards to the module when it is loaded and
        /// otherwise does nothing.
        /// </summary>
        public void StartSolver()
        {
            if (SpecialResults != null)
                SpecialResults.StartSolver(false);
        }

        public void PauseSolver()
        {
            if (SpecialResults != null)
                SpecialResults.PauseSolver();
        }

        public void ResetSolver()
        {
            if (SpecialResults != null)
                SpecialResults.ResetSolver();
        }

        /// <summary>
        /// Reads 0 without a module. Writes go through ChangeSolverFidelity rather than a direct
        /// property set.
        /// </summary>
        public float SolverFidelity
        {
            get { return SpecialResults != null ? SpecialResults.Fidelity : 0; }
            set { if (SpecialResults != null) SpecialResults.ChangeSolverFidelity(value); }
        }

        public void SetSolverTestingResolution(UInt32 value)
        {
            if (SpecialResults != null)
                SpecialResults.SetSolverTestingResolution(value);
        }

        public void SetTransientSolverEndTime(float value)
        {
            if (SpecialResults != null)
                SpecialResults.SetTransientSolverEndTime(value);
        }

        /// <summary>
        /// The streamline placement and size calls are forwarded only when the module is loaded.
        /// </summary>
        public void SrSetLocationForCurrentStreamlines(OblaLio.Geometry.IFrame frame)
        {
            if (this.SpecialResults != null)
                SpecialResults.SetLocationForCurrentStreamlines(frame);
        }
        public void SrSetSizeForCurrentStreamlines(Double xRadius, double yRadius)
        {
            if (this.SpecialResults != null)
                SpecialResults.SetSizeForCurrentStreamlines(xRadius, yRadius);
        }

        /// <summary>
        /// Returns false without a module; otherwise it returns the module's own export result.
        /// </summary>
        public bool SrExportActiveStreamlines(string filePath)
        {
            return SpecialResults != null && SpecialResults.SrExportActiveStreamlines(filePath);
        }

        public void EnableTopologyOptimization(bool on)
        {
            if (SpecialResults != null)
                SpecialResults.EnableTopologyOptimization(on);
        }
        public bool IsTopologyOptimizationEnabled
        {
            get { return SpecialResults != null && SpecialResults.IsTopologyOptimizationEnabled; }
        }

        public void SetTopoOptTargetReduction(Double percentReduction)
        {
            if (SpecialResults != null)
                SpecialResults.SetTopoOptPercentReduction(percentReduction);
        }
        public void SetTopoOptInflation(Double inflation)
        {
            if (SpecialResults != null)
                SpecialResults.SetTopoOptInflationSize(inflation);
        }
        /// <summary>
        /// The Int32 is cast to uint. In the default unchecked context a negative count such as -1
        /// reaches the module as 4294967295.
        /// </summary>
        public void SetTopoOptMaxIterations(Int32 maxIterations)
        {
            if (SpecialResults != null)
                SpecialResults.SetTopoOptMaxIterations((uint)maxIterations);
        }

        /// <summary>
        /// Lets the loaded module release its per-document data. It does nothing when no module is
        /// present.
        /// </summary>
        public void CleanupSrDocument(IDocument document)
        {
            if (this.SpecialResults != null)
                this.SpecialResults.CleanupDocument(document);
        }

        /// <summary>
        /// Hides the track-features button and refreshes the ribbon so the change is drawn at once,
        /// then hides the replay panel.
        /// </summary>
        public void OnHideBlockRecord()
        {
            this.trackFeaturesButtonItem.Visible = false;
            RibbonManager.Instance.RibbonControl.Refresh();
            HideReplayPanel();
        }

        /// <summary>
        /// Reuses an already registered AdvancedSketchingModule, or creates one and adds it to the
        /// module manager, so repeated calls do not register a second module.
        /// </summary>
        public void OnEnableAdvSketchingOptions()
        {
            var advSketching = moduleManager.Modules.OfType<AdvancedSketchingModule>().FirstOrDefault();
            if (advSketching == null)
            {
                advSketching = AdvancedSketchingModule.TryCreate(DesignManager.Instance, commandContainer);
                moduleManager.Add(advSketching);
            }

            // The license flag is switched on before any journal or ribbon work takes place.
            License.Instance.IsSuperSketcherEnabled = true;

            // Journal writes and the switch to current-version options happen only when no journal
            // is replaying, so a replay does not record steps of its own.
            if (!JournalManager.Instance.IsJournalRunning)
            {
                //Ensure replay switches to the Version 1.5 options
                if (!Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes)
                {
                    JournalManager.Instance.WriteJournalStepLine(string.Empty, "ReplayOverrideSuperSketchOptionsVersion", 1.5f);
                }

                // Applies the current-version super-sketch options once the older-version
                // override, if needed, has been journaled.
                Session.ApplicationContext.SuperSketchContext.SetCurrentVersionOptions(true);
            }

            RibbonManager.Instance.InitializeModule(advSketching);
            // The edit-sketch tab is made visible only when both the AdvSketching user setting and
            // the SuperSketcher incubator option are off. For example, false and false gives true,
            // and any true gives false.
            bool visible = !UserSettings.Default.AdvSketching && !IncubatorOptions.SuperSketcher;
            RibbonManager.Instance.SetRibbonTabVisibility(commandContainer.editSketchRibbonTabCommand, visible, true);
            RibbonManager.Instance.RibbonControl.Refresh();
        }

        /// <summary>
        /// Journals the switch-off only when not replaying and the axes are currently shown. Either
        /// way, the axes are then turned off, the edit-sketch tab is hidden and the license flag is
        /// cleared last.
        /// </summary>
        public void OnDisableAdvSketchingOptions()
        {
            if (!JournalManager.Instance.IsJournalRunning &&
                Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes)
            {
                JournalManager.Instance.WriteJournalStepLine(
                    string.Empty,
                    "ReplayOverrideSuperSketchShowAxis",
                    false);
            }

            Session.ApplicationContext.SuperSketchContext.ShouldRenderSuperSketchAxes = false;

            RibbonManager.Instance.SetRibbonTabVisibility(commandContainer.editSketchRibbonTabCommand, false, true);
            RibbonManager.Instance.RibbonControl.Refresh();
            License.Instance.IsSuperSketcherEnabled = false;
        }


        /// <summary>
        /// Uses ApplicationHelper's SpecialResultsActive flag rather than GraphicsSceneContext's,
        /// and needs the inactive archiver's load flag as well.
        /// </summary>
        public bool IsInactiveSrArchiverLoad
        {
            get { return ApplicationHelper.Instance.SpecialResultsActive && SpecialResultsInactiveArchiver.SrInactiveArchiverLoad; }
        }

        #region Private properties

        /// <summary>
        /// Gets a reference to the main application button.
        /// </summary>
        internal Office2007StartButton AppMenuButtonItem { get { return fileButtonItem; } }

        /// <summary>
        /// Gets a reference to the OblaLio options button.
        /// </summary>
        internal ButtonItem OblaLioOptionsButtonItem { get { return fileOptionsButtonItem; } }

        /// <summary>
        /// Gets the OblaLio options command.
        /// </summary>
        internal UICommand OblaLioOptionsCommand { get { return commandContainer.showOptionsCommand; } }

        /// <summary>
        /// Gets a reference to the save documents button.
        /// </summary>
        internal ButtonItem SaveButtonItem { get { return fileSaveButtonItem; } }

        /// <summary>
        /// Gets a reference to the save document as button.
        /// </summary>
        internal ButtonItem SaveAsButtonItem { get { return fileSaveAsButtonItem; } }

        /// <summary>
        /// Gets a reference to the print containter button.
        /// </summary>
        internal ButtonItem FilePrintButtonItem { get { return filePrintButtonItem; } }

        /// <summary>
        /// Gets a reference to the print button.
        /// </summary>
        internal ButtonItem PrintButtonItem { get { return printButtonItem; } }

        /// <summary>
        /// Gets a reference to the print settings button.
        /// </summary>
        internal ButtonItem PrintSettingsButtonItem { get { return printSettingsButtonItem; } }

        /// <summary>
        /// Gets a reference to the print preview button.
        /// </summary>
        internal ButtonItem PrintPreviewButtonItem { get { return filePrintPreviewButtonItem; } }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets whether journalling is running, or is expecting to run.
        /// </summary>
        public static bool IsRunningJournal { get { return CommandLine.Instance.JournalExitWhenDone || CommandLine.Instance.GenerateGoldXML; } }

        #endregion

        #region Private methods

        private void PreSetupUI()
        {
            // The scale is compared exactly with 1.0f. A scale of 1.25, for example, keeps scaling
            // enabled and sets a uniform 1.25 by 1.25 factor.
            Dpi.DisableScaling = ApplicationHelper.Instance.DpiScale.Equals(1.0f);

            if (!Dpi.DisableScaling)
            {
                var scale = ApplicationHelper.Instance.DpiScale;
                Dpi.SetScaling(new SizeF(scale, scale));
            }

            InitializeMessageFilter();
        }

        /// <summary>
        /// A custom ribbon image from the command line or OEM config takes precedence. Only when
        /// none is applied does the saved background style decide the glass setting.
        /// </summary>
        private void PostSetupUI()
        {
            // set the fonts for Minimal
            if (MinimalHelper.Instance.IsMinimalSr)
                this.SetMinimalFonts();

            if (!TrySetRibbonBackgroundImage())
            {
                switch (UserSettings.Default.RibbonBackgroundStyle)
                {
                    // Non-OEM builds show the Minimal or the standard ribbon image on the right.
                    // Both branches turn glass off.
                    case RibbonBackgroundStyle.NoGlass:
                        if (this.ShowRibbonImage)
                        {
                            this.ribbonControl1.BackgroundImage = MinimalHelper.Instance.IsMinimalSr ? Properties.ImageResources.RibbonBackgroundMinimal : Properties.ImageResources.RibbonBackground;
                            this.ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Right;
                            this.EnableGlass = false;
                        }
                        else
                        {
                            this.EnableGlass = false;
                        }
                        break;
                    // LightGray only disables glass, Translucent only enables it, and any other
                    // style value leaves EnableGlass unchanged.
                    case RibbonBackgroundStyle.LightGray:
                        this.EnableGlass = false;
                        break;
                    case RibbonBackgroundStyle.Translucent:
                        this.EnableGlass = true;
                        break;
                }
            }

            InitializeIncubatorOptions();
            InitializeVisualBreakpoints();
            InitializeDebugWindow();

            // Command handlers are attached here during UI setup, while PostSetupGeneral
            // initializes the commands themselves.
            commandContainer.InitializeUICommandHandlers();

            InitializeEditAnalysisUI();

            // The icon depends on the IsTorbeFen license flag, choosing between the two image
            // resources.
            this.Icon = License.Instance.IsTorbeFen ?
                        Properties.ImageResources.DSM_ICON_32to64 :
                        Properties.Resources.OblaLio;

            InitializeStatusBar();
            PrintControl.OnDebugPrint += new EventHandler(OnDebugPrint);
            // Tying GraphicsSceneContext.Destroy to Disposed tears the scene context down together
            // with the form.
            Disposed += delegate { GraphicsSceneContext.Destroy(); };

            SetCustomWindowSize();

            InitializeProgressBar();
            InitializeSoundEvents();

            Text = LicensedProductTitle;
            // Captured right after Text is set, so defaultAppTitle holds the licensed product
            // title.
            defaultAppTitle = Text;

            // The color picker's open-file hook is routed to the application's file dialog helper.
            ColorPicker.OpenUI = FileHelper.GetOpenFileNameFromUser;

            ToolTipsEnabled = OblaLio.UserSettings.Default.ShowTooltips;

            // help video
            InitializeHelpVideos();

            // Ribbon bubble handlers are enabled only when multi-touch is available in the
            // graphics scene context.
            if (GraphicsSceneContext.IsMultiTouchEnabled)
            {
                EnableRibbonBubbleHandlers(true);
            }
        }

        private void PostSetupGeneral()
        {
            // Command-line arguments are examined before selection watching, commands and autosave
            // are set up.
            CheckCommandLineArguments();

            // The WatchSelection callback calls SelectionChanged on each notification it raises.
            watchSelection = new WatchSelection(delegate { SelectionChanged(); });

            commandContainer.InitializeCommands();
            InitializeAutosave();

            // Publishes the incubator option's ToString() text as a process environment variable,
            // which child processes started afterwards inherit.
            Environment.SetEnvironmentVariable("MESHING150", IncubatorOptions.Meshing150.ToString());

            StringHelper.ValidateCurrentCulture();
        }

        /// <summary>
        /// Special results are attempted only when the license allows them and specialresults.dll
        /// sits in the same folder as the executing assembly.
        /// </summary>
        private void CheckSpecialResults()
        {
            if (License.Instance.SpecialResults &&
                File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "specialresults.dll")))
            {
                this.trySpecialResults = true;

                // Each call registers another dispose handler. This is harmless because
                // StopSpecialResults does nothing once the proxy is null.
                this.Disposed += delegate { MainForm.StopSpecialResults(); };
            }
        }

        /// <summary>
        /// Disposing the proxy and then nulling it makes repeated calls no-ops.
        /// </summary>
        private static void StopSpecialResults()
        {
            if (GraphicsSceneContext.SpecialResultsProxy != null)
            {
                GraphicsSceneContext.SpecialResultsProxy.Dispose();
                GraphicsSceneContext.SpecialResultsProxy = null;
            }
        }

        private void DisposeThreadingContext()
        {
            // Resolves the threading context from the root container and disposes it. The
            // null-conditional call skips disposal when the resolve yields null.
            var threadingContext = IoC.ContainerRepository.RootContainer.Resolve<IThreadedUIContext>();
            threadingContext?.Dispose();
        }
        #endregion	// Private methods

        #region Modules

        internal IModuleManager ModuleManager { get { return moduleManager; } }

        #endregion

        /// <summary>
        /// Has an effect only in embedded mode, where it relabels the file button and options
        /// command and adjusts the return-to-model commands.
        /// </summary>
        internal void UpdateRibbonItemsForEmbedded()
        {
            if (!ApplicationHelper.Instance.IsEmbedded)
                return;

            this.fileButtonItem.Text = Properties.Resources.EmbeddedFileButtonLabel;
            commandContainer.showOptionsCommand.Text = commandContainer.showOptionsCommand.ShortText;

            // Commands are looked up by name, and each edit is skipped when that command is not
            // registered.
            var returnToAimModelCommand = UICommandManager.Instance.GetUICommand("ModelMenuReturnToAimButton");
            if (returnToAimModelCommand != null)
            {
                returnToAimModelCommand.Text = Properties.Resources.EmbeddedReturnToAimModelMenuText;
                // Only the model-menu hint is passed through StripHtml; the onscreen button hint
                // is used as stored.
                returnToAimModelCommand.Hint = StringHelper.StripHtml(Properties.Resources.EmbeddedReturnToAimModelMenuHint);
            }

            var returnToAimOnscreenCommand = UICommandManager.Instance.GetUICommand("ReturnToAimButton");
            if (returnToAimOnscreenCommand != null)
            {
                returnToAimOnscreenCommand.Text = Properties.Resources.EmbeddedReturnToAimOnscreenButtonText;
                returnToAimOnscreenCommand.Hint = Properties.Resources.EmbeddedReturnToAimOnscreenButtonHint;
            }

            // remove the standard camera options
            try
            {
                // Any exception from removing or disposing the camera options container is
                // swallowed, so the rest of the embedded setup and startup carry on.
                cameraContainer.SubItems.Remove(this.cameraOptionSubContainer);
                this.cameraOptionSubContainer.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// OEM versions never show the built-in ribbon image.
        /// </summary>
        private bool ShowRibbonImage { get { return License.Instance.IsOEMVersion == false; } }

        /// <summary>
        /// The command-line image path wins over the OEM config path. The method returns false when
        /// neither is set, the file is missing, or the image fails to load, and PostSetupUI then
        /// falls back to the saved background style.
        /// </summary>
        private bool TrySetRibbonBackgroundImage()
        {
            var imagePath = CommandLine.Instance.RibbonImage;

            if (string.IsNullOrEmpty(imagePath))
            {
                imagePath = OEMConfig.Instance.RibbonBackgroundImage;
                if (string.IsNullOrEmpty(imagePath))
                    return false;
            }

            if (!File.Exists(imagePath))
                return false;

            Image image;
            try
            {
                image = Image.FromFile(imagePath);
            }
            catch (Exception)
            {
                return false;
            }
            if (image != null)
            {
                this.ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Right;

                // The position is matched case-insensitively after ToLower, so "Center" selects
                // Center. An unknown or empty value keeps the Right default set just above.
                var imagePosition = CommandLine.Instance.RibbonImageLocation;
                if (string.IsNullOrEmpty(imagePosition))
                    imagePosition = OEMConfig.Instance.RibbonBackgroundImageLocation;

                if (!string.IsNullOrEmpty(imagePosition))
                {
                    switch (imagePosition.ToLower())
                    {
                        case "left":
                            ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Left;
                            break;
                        case "center":
                            ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Center;
                            break;
                        case "right":
                            ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Right;
                            break;
                        case "tile":
                            ribbonControl1.BackgroundImagePosition = eBackgroundImagePosition.Tile;
                            break;
                    }
                }

                // Glass is turned off whenever a custom image is applied, just as in the built-in
                // NoGlass path.
                this.ribbonControl1.BackgroundImage = image;
                this.EnableGlass = false;
                return true;
            }

            return false;
        }

        private static void SwapSupportFilesForLicense()
        {
            // Help file base path
            try
            {
                // The edition-specific help file found here is copied over the generic
                // OblaLioSupport.chm, so only that generic name needs to be opened by the help
                // system. Any failure along the way, such as a missing folder, a read-only file or
                // a locked file, is traced and swallowed, and startup carries on with whatever
                // help file is already there.
                var helpPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\OblaLio\Help\";
                var fromHelpFile = helpPath + "OblaLioSupport.chm";
                string toHelpFile;

                // License flags are checked in this fixed order and the first match wins. With
                // none set, the _Orig file is chosen.
                if (License.Instance.IsPELSAREX)
                {
                    toHelpFile = helpPath + "OblaLioSupport_PELSAREX.chm";
                }
                else if (License.Instance.IsMelmedex)
                {
                    toHelpFile = helpPath + "OblaLioSupport_Melmedex.chm";
                }
                else if (License.Instance.IsOblaVel)
                {
                    toHelpFile = helpPath + "OblaLioSupport_OblaVel.chm";
                }
                else if (License.Instance.IsSyreVex)
                {
                    toHelpFile = helpPath + "OblaLioSupport_Syrevex.chm";
                }
                else if (License.Instance.IsELLEVIA)
                {
                    toHelpFile = helpPath + "OblaLioSupport_ELLEVIA.chm";
                }
                else
                {
                    toHelpFile = helpPath + "OblaLioSupport_Orig.chm";
                }

                // When the name is localized, both paths get the same culture suffix, so the
                // localized edition file replaces the localized generic file. For example, with
                // the culture "de", OblaLioSupport_Melmedex.chm becomes OblaLioSupport_Melmedex.de.chm
                // and is copied over OblaLioSupport.de.chm.
                if (ShouldLocalizeName(toHelpFile))
                {
                    string extension = "." + Application.Instance.UICultureName + ".chm";
                    toHelpFile = toHelpFile.Replace(".chm", extension);
                    fromHelpFile = fromHelpFile.Replace(".chm", extension);
                }

                // The OEM configuration gets the last chance to adjust the source path before the
                // existence check.
                toHelpFile = OEMConfig.Instance.AdjustSupportHelpFile(toHelpFile);

                if (File.Exists(toHelpFile))
                {
                    // The copy overwrites any existing generic help file. When the chosen source
                    // does not exist, nothing is copied.
                    File.Copy(toHelpFile, fromHelpFile, true);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Problem swapping support file: " + ex.Message);
            }
        }
    }
}
