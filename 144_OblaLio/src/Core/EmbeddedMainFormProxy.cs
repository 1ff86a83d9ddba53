/*
 * Acts as the main form when the application is embedded. It implements IMainForm and
 * IMainFormManager and throws NotImplementedException for most features, including scripts, most
 * replay calls, special-results solving, mesh metrics, topology optimization and ribbon queries. A
 * smaller set works. Status text goes through GraphicsSceneContext.StatusTextView and
 * StatusBarHelper, window creation and body error reports go to static MainForm members, and the
 * docking manager is an EmbeddedDockingManager created lazily. Many members are plain
 * auto-properties or no-ops that return defaults with no side effects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Status;
using DialogResult = System.Windows.Forms.DialogResult;
using Point = System.Drawing.Point;

namespace OblaLio.Core
{
    internal class EmbeddedMainFormProxy : IMainForm, IMainFormManager
    {
        /// <summary>
        /// Created on first access through IMainFormManager.DockingManager and reused after that.
        /// </summary>
        private IDockingManager dockingManager;

        #region Not implemented methods
        /// <summary>
        /// Calling any throwing member fails at run time, so embedded callers must not reach these
        /// paths.
        /// </summary>
        public void OpenScript(string path) => throw new NotImplementedException();

        public void OpenReplay(string path, bool openWindow = false) => throw new NotImplementedException();

        public void OpenReplay(string path) => throw new NotImplementedException();

        public void OpenReplayPanel() => throw new NotImplementedException();

        public void HideReplayPanel() => throw new NotImplementedException();

        public void CloseAllScriptWindows() => throw new NotImplementedException();

        /// <summary>
        /// Works despite its region, by delegating to MainForm's static thumbnail implementation.
        /// </summary>
        public Image GetDocThumbnail(IDocument doc)
        {
            return MainForm.GetDocThumbnailImplementation(doc);
        }

        /// <summary>
        /// These settable auto-properties keep whatever callers assign; no member of this class
        /// reads them.
        /// </summary>
        public UserInterface.IStructureView IStructureView { get; set; }

        public bool IsClosing { get; set; }

        public void UpdateEnhancedProperties() => throw new NotImplementedException();

        // This method is valid in both Standalone and AddInDisco modes, but the
        // actual refresh only happens in AddInDisco mode. Calling it in an
        // attempt to force a refresh in Standalone mode should throw the exception.
        public void ForceRefreshRibbon(object sender)
        {
            if (!ApplicationHelper.Instance.IsDisco)
                throw new NotImplementedException();
        }
        // This method is valid in both Standalone and AddInDisco modes, but the
        // actual refresh only happens in AddInDisco mode. Calling it in an
        // attempt to force a refresh in Standalone mode should throw the exception.
        public void ForceRefreshToolOptionsPanel(object sender)
        {
            if (!ApplicationHelper.Instance.IsDisco)
                throw new NotImplementedException();
        }

        public void RecordAutoLoadAddIn(string triggerCommandName, string manifestInfo) => throw new NotImplementedException();

        public void RecordAddInSettingsCommand(string triggerCommandName, string settingsCommandName, string data) => throw new NotImplementedException();

        public void WriteAddInSettingsCommand(string settingsCommandName, string data) => throw new NotImplementedException();

        /// <summary>
        /// Forwards to JournalRunner, while the similar ReplayJournalFile throws.
        /// </summary>
        public void ReplayJournalFileFromApi(string journalFile, int breakpointStepNumber, int delay)
        {
            JournalRunner.Instance.ReplayJournalFileFromApi(journalFile, breakpointStepNumber, delay);
        }

        public void ReplayJournalFile(string journalFile, int breakpointStepNumber) => throw new NotImplementedException();

        public void OpenNewHeadlessReplayEditor() => throw new NotImplementedException();

        public void ExecuteCustomColorPicked(int a, int r, int g, int b, FaceColorTarget faceColorTarget = FaceColorTarget.Undefined, EdgeColorTarget edgeColorTarget = EdgeColorTarget.Undefined) => throw new NotImplementedException();

        public void ExecuteChangeVisibility(IEnumerable<IEvaluation> evals, bool? visible) => throw new NotImplementedException();

        public void ExecuteSetSelectTool() => throw new NotImplementedException();

        public void ExecuteSetMarkupMeasureTool() => throw new NotImplementedException();

        public void ExecuteSetMarkupPenTool() => throw new NotImplementedException();

        public void ExecuteSetMarkupLineTool() => throw new NotImplementedException();

        public void ExecuteSetMarkupTextTool() => throw new NotImplementedException();

        public bool TryGetParticipantColor(string id, out Color color) => throw new NotImplementedException();

        public bool Headless { get; set; }

        public void WriteKeyPressToJournal(int modifiedKey) => throw new NotImplementedException();

        public bool IsMelmedexMeshTabVisible { get; set; }

        public void UpdateMeshMetrics() => throw new NotImplementedException();

        public void ClearMeshMetrics() => throw new NotImplementedException();

        public void UpdateBlockingMeshMetrics() => throw new NotImplementedException();

        public void ClearBlockingMeshMetrics() => throw new NotImplementedException();

        /// <summary>
        /// The window is cast to IHasRootContext and the context to IHasSelection, so a window or
        /// context lacking those interfaces throws InvalidCastException. Because the lambda reads
        /// Preselection only when it runs, the tooltip shows the preselection at that time, not at
        /// the time of this call.
        /// </summary>
        public void OnPreselectionChanged()
        {
            var window = InteractionWindow.ActiveWindow;
            // With no active window or no root context, no tooltip is shown and nothing is thrown.
            if (window == null)
                return;

            var context = ((IHasRootContext)window).RootContext;
            if (context == null)
                return;

            InvokeHelper.BeginInvoke(new MethodInvoker(() => ObjectTooltip.Instance.ShowTooltip(((IHasSelection)context).Preselection)));
        }

        /// <summary>
        /// Null means no mini toolbar is offered for any selection.
        /// </summary>
        public MiniToolbarBase GetMiniToolbarForObject(ICollection<IEvaluation> evals)
        {
            return null;
        }

        public bool LocalChmFileExists() => throw new NotImplementedException();

        public IDictionary<string, string> GetAllCommandsInRibbon() => throw new NotImplementedException();

        public ICollection<string> GetRibbonTabs() => throw new NotImplementedException();

        public ICollection<Tuple<string, ICollection<string>>> GetRibbonControls(string ribbonTabCommandName) => throw new NotImplementedException();

        /// <summary>
        /// A no-op rather than a throw, so callers can invoke it without failing.
        /// </summary>
        public void ShowSuppressPopup(bool drawPointer) { }

        public bool IsCurrentSolution(object bc) => throw new NotImplementedException();

        public void UpdateMeshingGraphics(object amiBodyMesh, object bodies) => throw new NotImplementedException();

        /// <summary>
        /// Get-only auto-properties like this one are never assigned here, so they always report
        /// their defaults: false, 0 or null.
        /// </summary>
        public bool MelmedexAddinsLoaded { get; }

        public bool SpecialResultsActive { get; }

        public void ShowSrLegend(bool on) => throw new NotImplementedException();

        public void CleanupSrDocument(IDocument document) => throw new NotImplementedException();

        public object GetCurrentSolution() => throw new NotImplementedException();

        public void SetCurrentSolution(object solutionEval) => throw new NotImplementedException();

        public void UpdateSrGeometry() => throw new NotImplementedException();

        public bool TryDeleteSolution(object solutionEval) => throw new NotImplementedException();

        public bool TryDeleteSrEval(IEvaluation eval) => throw new NotImplementedException();

        public int CurrentSrDisplayMode { get; }

        public bool SrResultsShown { get; set; }

        public bool SrResultsShowMaxMin { get; set; }

        public bool SrCutPlaneOn { get; set; }

        public IDictionary<Tuple<string, int>, ICollection<Tuple<string, double, string>>> GetSrMaterialsForCache() => throw new NotImplementedException();

        /// <summary>
        /// AddSrUndoAction and ResetSrUndoCount are no-ops, but IncrementSrUndoCount throws.
        /// </summary>
        public void AddSrUndoAction() { }

        public void IncrementSrUndoCount() => throw new NotImplementedException();

        public void ResetSrUndoCount() { }

        public bool SrStreamlinesOn { get; set; }

        public bool SrParticlesOn { get; set; }

        public bool SrDeformationOn { get; set; }

        public bool SrVectorToolOn { get; }

        public bool SrLICOn { get; }

        public bool AnySrVisualizationToolsOn { get; }

        public bool AnySrResultsShown { get; }

        public bool SrAnimationOn { get; }

        public bool SrSolverConverged { get; }

        public bool SrCanConverge { get; }

        public bool SrSolverPausedOrNotStarted { get; }

        public bool SrIsTransientSolver { get; }

        public bool IsInactiveSrArchiverLoad { get; }

        /// <summary>
        /// Always null, so callers enumerating it must check for null.
        /// </summary>
        public ICollection<IEvaluation> ActiveSolutionBodies { get; }

        public float? SrCurrentFluidSolverTime { get; }

        public float? SrCurrentTransientSolverTime { get; }

        public double SrCompositeBandwidth { get; set; }

        public double SrCompositeCenter { get; set; }

        public double SrIsoSurfaceValue { get; set; }

        public void ExportSurfaceResultsAsGltf(string filePath, int resultType) => throw new NotImplementedException();

        public void ExportDeformedSurfaceResultsAsGltf(string filePath, int resultType, float deformationScale = 1.0f) => throw new NotImplementedException();

        public void StartSolver() => throw new NotImplementedException();

        public void PauseSolver() => throw new NotImplementedException();

        public void ResetSolver() => throw new NotImplementedException();

        public float SolverFidelity { get; set; }

        public void SetSolverTestingResolution(uint value) => throw new NotImplementedException();

        public void SetTransientSolverEndTime(float value) => throw new NotImplementedException();

        public bool SrExportActiveStreamlines(string filePath) => throw new NotImplementedException();

        public void EnableTopologyOptimization(bool on) => throw new NotImplementedException();

        /// <summary>
        /// Always false, while EnableTopologyOptimization throws, so the feature can be queried but
        /// never switched on.
        /// </summary>
        public bool IsTopologyOptimizationEnabled => false;

        public void SetTopoOptTargetReduction(double percentReduction) => throw new NotImplementedException();

        public void SetTopoOptInflation(double inflation) => throw new NotImplementedException();

        public void SetTopoOptMaxIterations(int maxIterations) => throw new NotImplementedException();

        public void SrSetLocationForCurrentStreamlines(IFrame frame) => throw new NotImplementedException();

        public void SrSetSizeForCurrentStreamlines(double xRadius, double yRadius) => throw new NotImplementedException();
        #endregion

        /// <summary>
        /// These three members also throw, although they sit outside the region.
        /// </summary>
        public bool IsActiveWindowDocument(IDocument doc) => throw new NotImplementedException();

        public string BuildJournalOptionsString(params object[] parameters) => throw new NotImplementedException();

        public void ForceMruUpdate() => throw new NotImplementedException();


        #region Used methods
        /// <summary>
        /// While a view projection preview is active the update is skipped entirely. Otherwise null
        /// or empty text is replaced by MainForm.DefaultStatusText before the status bar is
        /// refreshed; for example, SetStatusText("") shows the default text.
        /// </summary>
        public void SetStatusText(string text, bool updateActiveView = true)
        {
            if (GraphicsSceneContext.ViewProjPreview != null)
                return;
            GraphicsSceneContext.StatusTextView = string.IsNullOrEmpty(text) ? MainForm.DefaultStatusText : text;
            StatusBarHelper.UpdateStatusText(this);
        }

        /// <summary>
        /// Anything that is not an INominalBody, including null, is ignored without error.
        /// </summary>
        void IMainForm.ReportBodyErrors(object body, IList<string> contentStrings)
        {
            var iNominalBody = body as INominalBody;
            if (iNominalBody == null)
            {
                return;
            }

            MainForm.ReportBodyErrors(iNominalBody, contentStrings);
        }
        /// <summary>
        /// Passes through MainForm's static debug dump.
        /// </summary>
        IDebugDump IMainForm.DebugDump => MainForm.DebugDump;

        public bool RestoreDesignWindow(object part) => throw new NotImplementedException();

        /// <summary>
        /// The order matters. The undo action is recorded while the window is still live, the
        /// active window is cleared so it never points to a disposed window, and disposal comes
        /// last.
        /// </summary>
        public void CloseWindow(IInteractionWindow window)
        {
            MainForm.AddCloseWindowUndoAction(window);
            if (InteractionWindow.ActiveWindow == window)
                InteractionWindow.ActiveWindow = null;
            var gw = (GraphicsWindow)window;
            Disposable.DisposeIfPossible(window);
        }

        public void CompleteDesignWindowTitle(IInteractionWindow window)
        {

        }

        /// <summary>
        /// Passes a null persistent id, and takes the id, visibility, embedded handler and root
        /// part from info.
        /// </summary>
        public DesignWindow CreateDesignWindow(CreateDesignWindowInfo info, bool isAutoCAD = false)
        {
            return MainForm.CreateDesignWindow(info.RootPart.Moniker, info.RootPart.Context, null, info.Id, info.IsVisible, info.EmbeddedWindowHandler, isAutoCAD);
        }

        public DesignWindow CreateDesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, PersistentId? pid)
        {
            // Uses id 0, visible, no embedded handler and not AutoCAD.
            return MainForm.CreateDesignWindow(rootPartMoniker, context, pid, 0, true, (ICustomEmbeddedWindowHandler)null, false);
        }

        public DrawingWindow CreateDrawingWindow(CreateDrawingWindowInfo info)
        {
            // Passes a null persistent id with the given info; the moniker overload below passes
            // its pid with a new default CreateDrawingWindowInfo.
            return MainForm.CreateDrawingWindow(info.Sheet.Moniker, info.Sheet.Context, null, info);
        }

        public DrawingWindow CreateDrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IEvalContext context, PersistentId? pid)
        {
            return MainForm.CreateDrawingWindow(sheetMoniker, context, pid, new CreateDrawingWindowInfo());
        }

        /// <summary>
        /// The null-coalescing assignment creates the manager once and returns the same instance on
        /// later reads.
        /// </summary>
        IDockingManager IMainFormManager.DockingManager => dockingManager ?? (dockingManager = new EmbeddedDockingManager());

        /// <summary>
        /// Recent files are not tracked when embedded.
        /// </summary>
        public void AddMruFile(string file, bool notIfApi = true)
        {
        }

        /// <summary>
        /// With showInView false nothing happens, not even the timer. Unlike SetStatusText, this
        /// ignores an active preview, and null becomes an empty string rather than the default
        /// text. The timer starts before the text is set.
        /// </summary>
        public void SetOverrideStatusText(string text, int delay, bool showInView = true)
        {
            if (!showInView)
            {
                return;
            }

            StatusBarHelper.SetupStatusBarTimer(delay, showInView);
            GraphicsSceneContext.StatusTextView = text ?? string.Empty;
            StatusBarHelper.UpdateStatusText(this);
        }

        public void SetWindowTitle()
        {
        }

        /// <summary>
        /// Always reports false; assigned values are discarded.
        /// </summary>
        public bool CameraOptionsDockItemVisible
        {
            get => false;
            set { }
        }

        /// <summary>
        /// Full-screen mode does nothing when embedded.
        /// </summary>
        public void SetFullScreen()
        {
        }
        #endregion
    }
}
