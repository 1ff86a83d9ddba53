/*
 * Declares what the rest of the application may ask of the main window. It covers opening scripts
 * and replays, journaling add-in and key-press commands, and choosing tools and colors. It also
 * covers refreshing ribbon, mesh and status displays, and driving a solver together with its
 * result display. Several members take or return plain object, so their real argument types are
 * checked only inside the implementation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Primary user interface window of the application.
    /// </summary>
    public interface IMainForm
    {
        void OpenScript(string path);
        void OpenReplay(string path, bool openWindow = false);
        void HideReplayPanel();
        void CloseAllScriptWindows();
        Image GetDocThumbnail(IDocument doc);
        /// <summary>
        /// Exposes the tree view contract declared in IStructureView; the property carries the same
        /// name as its type.
        /// </summary>
        IStructureView IStructureView { get; }
        bool IsClosing { get; }
        void UpdateEnhancedProperties();
        void ForceRefreshRibbon(object sender);
        void ForceRefreshToolOptionsPanel(object sender);
        void RecordAutoLoadAddIn(string triggerCommandName, string manifestInfo);
        void RecordAddInSettingsCommand(string triggerCommandName, string settingsCommandName, string data);
        void WriteAddInSettingsCommand(string settingsCommandName, string data);
        /// <summary>
        /// Takes the same journal file and breakpoint step as ReplayJournalFile, plus a delay.
        /// </summary>
        void ReplayJournalFileFromApi(string journalFile, int breakpointStepNumber, int delay);
        void ReplayJournalFile(string journalFile, int breakpointStepNumber);
        void OpenNewHeadlessReplayEditor();
        /// <summary>
        /// Takes the color as four separate channel ints; both targets default to Undefined, so a
        /// caller may name just one of them.
        /// </summary>
        void ExecuteCustomColorPicked(int a, int r, int g, int b, FaceColorTarget faceColorTarget = FaceColorTarget.Undefined, EdgeColorTarget edgeColorTarget = EdgeColorTarget.Undefined);
        /// <summary>
        /// visible is nullable, so implementations must handle null as well as true and false.
        /// </summary>
        void ExecuteChangeVisibility(IEnumerable<IEvaluation> evals, bool? visible);
        void ExecuteSetSelectTool();
        void ExecuteSetMarkupMeasureTool();
        void ExecuteSetMarkupPenTool();
        void ExecuteSetMarkupLineTool();
        void ExecuteSetMarkupTextTool();
        /// <summary>
        /// Follows the Try pattern: the bool result tells whether color was filled for id.
        /// </summary>
        bool TryGetParticipantColor(string id, out Color color);
        bool Headless { get; }
        void WriteKeyPressToJournal(int modifiedKey);
        bool IsMelmedexMeshTabVisible { get; }
        void UpdateMeshMetrics();
        void ClearMeshMetrics();
        void UpdateBlockingMeshMetrics();
        void ClearBlockingMeshMetrics();
        void OnPreselectionChanged();
        /// <summary>
        /// Returns the same MiniToolbarBase type that IMiniToolbar exposes, chosen here for a
        /// collection of evaluations.
        /// </summary>
        MiniToolbarBase GetMiniToolbarForObject(ICollection<IEvaluation> evals);
        bool LocalChmFileExists();
        IDictionary<string, string> GetAllCommandsInRibbon();
        ICollection<string> GetRibbonTabs();
        /// <summary>
        /// Each tuple pairs one string with a collection of strings, for the tab named by the
        /// argument.
        /// </summary>
        ICollection<Tuple<string, ICollection<string>>> GetRibbonControls(string ribbonTabCommandName);
        void ShowSuppressPopup(bool drawPointer);
        /// <summary>
        /// bc here and amiBodyMesh and bodies below are typed object, so the implementation must
        /// cast them.
        /// </summary>
        bool IsCurrentSolution(object bc);
        void UpdateMeshingGraphics(object amiBodyMesh, object bodies);
        bool MelmedexAddinsLoaded { get; }
        
        #region Special Results API
        bool SpecialResultsActive { get; }
        void ShowSrLegend(bool on);
        void CleanupSrDocument(IDocument document);
        object GetCurrentSolution();
        void SetCurrentSolution(object solutionEval);
        void UpdateSrGeometry();
        bool TryDeleteSolution(object solutionEval);
        bool TryDeleteSrEval(IEvaluation eval);
        int CurrentSrDisplayMode { get; }
        /// <summary>
        /// The six flags from here to SrDeformationOn can be set by callers; the boolean members
        /// after them are read-only.
        /// </summary>
        bool SrResultsShown { get; set; }
        bool SrResultsShowMaxMin { get; set; }
        bool SrCutPlaneOn { get; set; }
        bool SrStreamlinesOn { get; set; }
        bool SrParticlesOn { get; set; }
        bool SrDeformationOn { get; set; }
        bool SrVectorToolOn { get; }
        bool SrLICOn { get; }
        bool AnySrVisualizationToolsOn { get; }
        bool SrAnimationOn { get; }
        bool AnySrResultsShown { get; }
        bool SrSolverConverged { get; }
        bool SrCanConverge { get; }
        bool SrSolverPausedOrNotStarted { get; }
        bool SrIsTransientSolver { get; }
        bool IsInactiveSrArchiverLoad { get; }
        ICollection<IEvaluation> ActiveSolutionBodies { get; }
        /// <summary>
        /// Both solver times are nullable, so callers must check for a value before using one.
        /// </summary>
        float? SrCurrentFluidSolverTime { get; }
        float? SrCurrentTransientSolverTime { get; }
        double SrCompositeBandwidth { get; set; }
        double SrCompositeCenter { get; set; }
        double SrIsoSurfaceValue { get; set; }
        void StartSolver();
        void PauseSolver();
        void ResetSolver();
        float SolverFidelity { get; set; }
        /// <summary>
        /// Takes a uint, so a negative resolution cannot be passed.
        /// </summary>
        void SetSolverTestingResolution(uint value);
        void SetTransientSolverEndTime(float value);
        bool SrExportActiveStreamlines(string filePath);
        void EnableTopologyOptimization(bool on);
        bool IsTopologyOptimizationEnabled { get; }
        void SetTopoOptTargetReduction(double percentReduction);
        void SetTopoOptInflation(double inflation);
        void SetTopoOptMaxIterations(int maxIterations);
        void SrSetLocationForCurrentStreamlines(IFrame frame);
        void SrSetSizeForCurrentStreamlines(double xRadius, double yRadius);
        void ExportSurfaceResultsAsGltf(string filePath, int resultType);
        /// <summary>
        /// deformationScale defaults to 1; resultType is a plain int, so no enum limits the values
        /// callers pass.
        /// </summary>
        void ExportDeformedSurfaceResultsAsGltf(string filePath, int resultType, float deformationScale = 1);
        #endregion Special Results API

        /// <summary>
        /// Accepts any number of arguments of any type through params, including none.
        /// </summary>
        string BuildJournalOptionsString(params object[] parameters);
        void ForceMruUpdate();
        /// <summary>
        /// Has the same signature as IStatusText.SetStatusText, so one public method on a class
        /// implementing both interfaces satisfies both.
        /// </summary>
        void SetStatusText(string text, bool updateActiveView = true);
        void ReportBodyErrors(object body, IList<string> contentStrings);

        IDebugDump DebugDump { get; }
        bool RestoreDesignWindow(object part);
    }
}
