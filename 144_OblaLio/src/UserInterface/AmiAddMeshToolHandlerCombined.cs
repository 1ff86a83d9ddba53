using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The add mesh tool's handler: the bodies (or, with the face filter, the faces) picked are meshed with the
    /// settings of the mesh settings group in the options panel when the tool completes. It is the group's
    /// adapter: the group reads and writes the pending settings, the meshing type and the filter here.
    /// </summary>
    internal class AmiAddMeshToolHandlerCombined : BaseToolHandler, ISettingsOptionsGroupAdapter
    {
        private readonly AmiAddMeshToolCombined tool;
        private IDynamicToolOptionsPanel settingsPanel;

        private MeshingType oldMeshingType;
        private BlockingMeshingType oldBlockingMeshingType;
        private PickBoxFilter oldSelectionFilter;
        private MeshContext oldMeshingMode;

        /// <summary>
        /// The settings command last run from the group; undoing it drops the pending settings.
        /// </summary>
        private string undoableCommandName;

        /// <summary>
        /// Starts with direct meshing of whole bodies, no pending settings and the hexa blocking kind (the
        /// first member of each).
        /// </summary>
        public AmiAddMeshToolHandlerCombined(IInteractionWindow window, AmiAddMeshToolCombined tool)
            : base(window)
        {
            this.tool = tool;
            CurrentMeshSettings = new AnalysisMeshValidationSettings();
            ModifiedCurrentSettings = new Dictionary<string, string>();
            OverrideableList = new Dictionary<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>>();
            ResettableList = new Dictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>>();
            OverrideCommands = new List<UICommand>();
            ResetCommands = new List<UICommand>();
            SelectionFilter = PickBoxFilter.Bodies;
            BlockingSelectionMode = PickBoxFilter.Bodies;
            MeshingMode = MeshContext.Automatic;
            MeshingType = MeshingType.Direct;
            BlockingMeshingType = BlockingMeshingType.HexaBlocking;
            IsSettingValid = true;
        }

        /// <summary>
        /// The mesh settings group of the options panel, while the tool's options are shown.
        /// </summary>
        public DirectMeshOptionsGroup DirectMeshOptionsGroup { get; private set; }

        /// <summary>
        /// How the group explodes the selection (to volumes or surfaces); Off while no group is shown.
        /// </summary>
        public ExplodeType CurrentExplodeMode
        {
            get { return DirectMeshOptionsGroup != null ? DirectMeshOptionsGroup.CurrentExplodeMode : ExplodeType.Off; }
        }

        /// <summary>
        /// The pick box keeps the window's own smart selection.
        /// </summary>
        public bool OverrideSmartSelection
        {
            get { return false; }
        }

        public string GetStatusText
        {
            get { return Hint; }
        }

        public override string Hint
        {
            get
            {
                if (MeshingType == MeshingType.Blocking)
                    return IsFaceSelection() ? Resources.AmiAddMeshSelectFacesToolGuideBlockingHint : Resources.AmiAddMeshSelectBodiesToolGuideBlockingHint;
                return IsFaceSelection() ? Resources.AmiAddMeshSelectFacesToolGuideHint : Resources.AmiAddMeshSelectBodiesToolGuideHint;
            }
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;

                UICommandHelper.SetCommandHandlers("ToolGuideAddMeshComplete", ToolGuideAddMeshComplete_Execute, ToolGuideAddMeshComplete_Update, value);
                UICommandHelper.SetCommandHandlers("ToolGuideFilterBodies", ToolGuideFilterBodies_Execute, ToolGuideFilterBodies_Update, value);
                UICommandHelper.SetCommandHandlers("ToolGuideFilterFaces", ToolGuideFilterFaces_Execute, ToolGuideFilterFaces_Update, value);
                if (value)
                {
                    Window.SelectionChanged += Window_SelectionChanged;
                    Session.Current.Rolled += Session_Rolled;
                }
                else
                {
                    Window.SelectionChanged -= Window_SelectionChanged;
                    Session.Current.Rolled -= Session_Rolled;
                }
            }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                settingsPanel = optionsPanel;
                DirectMeshOptionsGroup = new DirectMeshOptionsGroup(optionsPanel, this, Window);
                DirectMeshOptionsGroup.SetupCommandHandlers(true);
                DirectMeshOptionsGroup.UpdateOptionsPanel();
            }
            else if (DirectMeshOptionsGroup != null)
            {
                DirectMeshOptionsGroup.SetupCommandHandlers(false);
                DirectMeshOptionsGroup.Dispose();
                DirectMeshOptionsGroup = null;
                settingsPanel = null;
            }
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (IsFaceSelection())
                return target is INominalFace;
            return target is INominalBody || target is IMesh || target is IBeam;
        }

        public bool IsFaceSelection()
        {
            return (SelectionFilter & PickBoxFilter.Faces) == PickBoxFilter.Faces && (SelectionFilter & PickBoxFilter.Bodies) != PickBoxFilter.Bodies;
        }

        /// <summary>
        /// A box pick or a keyboard selection replaces the selection with the objects the filter takes.
        /// </summary>
        public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selection)
        {
            ((IHasSelection)CurrentContext).Selection = selection.Where(eval => IsValid(eval, false, false)).ToList();
            OptionPanelNeedsUpdate();
        }

        /// <summary>
        /// Topologies handed in from outside (the tree, another tool) become the selection to mesh.
        /// </summary>
        public void AddTopologiesToMesh(ICollection<IEvaluation> toposToMesh)
        {
            HandlePickboxOrKeyboardSelection(toposToMesh);
        }

        /// <summary>
        /// The group and the quick options show the settings of the selection as it is now.
        /// </summary>
        public void OptionPanelNeedsUpdate()
        {
            if (DirectMeshOptionsGroup != null)
                DirectMeshOptionsGroup.UpdateOptionsPanel();
            UpdateHudPanel();
        }

        private void Window_SelectionChanged(object sender, EventArgs e)
        {
            OptionPanelNeedsUpdate();
        }

        private void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            if (undoableCommandName == null || e.Direction != OblaLio.SessionCore.RollDirection.Undo)
                return;

            undoableCommandName = null;
            CurrentMeshSettings.Clear();
            ModifiedCurrentSettings.Clear();
            OptionPanelNeedsUpdate();
        }

        private void ToolGuideAddMeshComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            ICollection<IEvaluation> selection = CurrentContext.Selection;
            var bodies = selection.OfType<INominalBody>().ToList();
            var meshes = selection.OfType<IMesh>().ToList();
            var faces = selection.OfType<INominalFace>().ToList();
            var beams = selection.OfType<IBeam>().ToList();
            if (!bodies.Any() && !meshes.Any() && !faces.Any() && !beams.Any())
                return;

            List<IEvaluation> sweepFaces = SelectSweepFaces ? CurrentContext.SecondarySelection.OfType<INominalFace>().Cast<IEvaluation>().ToList() : new List<IEvaluation>();
            new AmiCreateEditMeshCommandInitializer(Window, bodies, meshes, faces, beams, sweepFaces, CurrentMeshSettings, ModifiedCurrentSettings, MeshingType, ExternalBlockFileName).Execute();
            OptionPanelNeedsUpdate();
        }

        private void ToolGuideAddMeshComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Enabled = IsSettingValid && CurrentContext.Selection.Any(eval => IsValid(eval, false, false));
        }

        private void ToolGuideFilterBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            SetSelectionFilter(PickBoxFilter.Bodies);
        }

        private void ToolGuideFilterBodies_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = !IsFaceSelection();
        }

        private void ToolGuideFilterFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            SetSelectionFilter(PickBoxFilter.Faces);
        }

        private void ToolGuideFilterFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = IsFaceSelection();
        }

        /// <summary>
        /// Changing what is picked drops what the other filter picked.
        /// </summary>
        private void SetSelectionFilter(PickBoxFilter filter)
        {
            if (SelectionFilter == filter)
                return;

            SelectionFilter = filter;
            ((IHasSelection)CurrentContext).Selection = CurrentContext.Selection.Where(eval => IsValid(eval, false, false)).ToList();
            OptionPanelNeedsUpdate();
        }

        #region ISettingsOptionsGroupAdapter

        public AddMeshToolMode CurrentToolMode
        {
            get { return AddMeshToolMode.GenerateMesh; }
        }

        public bool OverrideConflictMode { get; set; }

        public IDictionary<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>> OverrideableList { get; set; }

        public IDictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>> ResettableList { get; set; }

        public AnalysisMeshValidationSettings CurrentMeshSettings { get; set; }

        public Dictionary<string, string> ModifiedCurrentSettings { get; set; }

        public List<UICommand> OverrideCommands { get; set; }

        public List<UICommand> ResetCommands { get; set; }

        public IDynamicToolOptionsPanel SettingsPanel
        {
            get { return settingsPanel; }
        }

        public PickBoxFilter SelectionFilter { get; set; }

        public PickBoxFilter BlockingSelectionMode { get; set; }

        public MeshContext MeshingMode { get; set; }

        public MeshingType MeshingType { get; set; }

        public BlockingMeshingType BlockingMeshingType { get; set; }

        public void SetHandlerOldState()
        {
            oldMeshingType = MeshingType;
            oldBlockingMeshingType = BlockingMeshingType;
            oldSelectionFilter = SelectionFilter;
            oldMeshingMode = MeshingMode;
        }

        public void ResetHandlerState()
        {
            MeshingType = oldMeshingType;
            BlockingMeshingType = oldBlockingMeshingType;
            SelectionFilter = oldSelectionFilter;
            MeshingMode = oldMeshingMode;
        }

        public void HandleUndoCase(string commandName)
        {
            undoableCommandName = commandName;
        }

        public bool IsFaceSurfaceOverrideCommandsInitialized { get; set; }

        public bool IsSolidOverrideCommandsInitialized { get; set; }

        public bool IsCommonOverrideCommandsInitialized { get; set; }

        public bool IsSettingValid { get; set; }

        public bool IsValidMeshingSelection { get; set; }

        public bool SelectSweepFaces { get; set; }

        public string ExternalBlockFileName { get; set; }

        public void UpdateHudPanel()
        {
            tool.UpdateHudPanel();
        }

        #endregion
    }
}
