using System;
using System.Collections.Generic;
using BriveVik.MeshModeler;
using OblaLio.Commands;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The enhanced properties panel of the selected faces (and, through the panels that derive from it, bodies and
    /// beams): the mesh settings group in its enhanced properties mode, which shows the settings of the selection and
    /// applies each change to it at once. The panel is the group's adapter; the caller disposes it when the selection
    /// changes.
    /// </summary>
    internal class MeshFaceOptionsCombinedPanel : IDisposable, ISettingsOptionsGroupAdapter
    {
        private readonly IDynamicToolOptionsPanel panel;
        private readonly IInteractionWindow window;
        private readonly DirectMeshOptionsGroup directMeshOptionsGroup;

        private MeshingType oldMeshingType;
        private BlockingMeshingType oldBlockingMeshingType;
        private PickBoxFilter oldSelectionFilter;
        private MeshContext oldMeshingMode;

        /// <summary>
        /// The settings command last run from the group; undoing it shows the selection's settings again.
        /// </summary>
        private string undoableCommandName;

        /// <summary>
        /// Faces are edited with direct meshing settings, the hexa blocking kind and the automatic context (the
        /// first member of each, as the add mesh tool starts).
        /// </summary>
        public MeshFaceOptionsCombinedPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
            : this(panel, window, PickBoxFilter.Faces)
        {
        }

        /// <summary>
        /// The panel of the selected items that the filter picks.
        /// </summary>
        protected MeshFaceOptionsCombinedPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window, PickBoxFilter filter)
        {
            this.panel = panel;
            this.window = window;
            CurrentMeshSettings = new AnalysisMeshValidationSettings();
            ModifiedCurrentSettings = new Dictionary<string, string>();
            OverrideableList = new Dictionary<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>>();
            ResettableList = new Dictionary<AnalysisMeshSettingsParameterType, Tuple<string, string>>();
            OverrideCommands = new List<UICommand>();
            ResetCommands = new List<UICommand>();
            SelectionFilter = filter;
            BlockingSelectionMode = filter;
            MeshingMode = MeshContext.Automatic;
            MeshingType = MeshingType.Direct;
            BlockingMeshingType = BlockingMeshingType.HexaBlocking;
            IsSettingValid = true;

            directMeshOptionsGroup = new DirectMeshOptionsGroup(panel, this, window);
            directMeshOptionsGroup.OptionsMode = OptionsGroupMode.EnhancedProperties;
            directMeshOptionsGroup.SetupCommandHandlers(true);
            directMeshOptionsGroup.UpdateOptionsPanel();
            Session.Current.Rolled += Session_Rolled;
        }

        public bool IsActive
        {
            get { return InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow == window; }
        }

        public void Dispose()
        {
            Session.Current.Rolled -= Session_Rolled;
            directMeshOptionsGroup.SetupCommandHandlers(false);
            directMeshOptionsGroup.Dispose();
        }

        private void Session_Rolled(object sender, SessionRollEventArgs e)
        {
            if (undoableCommandName == null || e.Direction != OblaLio.SessionCore.RollDirection.Undo)
                return;

            undoableCommandName = null;
            CurrentMeshSettings.Clear();
            ModifiedCurrentSettings.Clear();
            directMeshOptionsGroup.UpdateOptionsPanel();
        }

        #region ISettingsOptionsGroupAdapter

        /// <summary>
        /// The panel edits the settings of what is selected.
        /// </summary>
        public AddMeshToolMode CurrentToolMode
        {
            get { return AddMeshToolMode.MeshSettings; }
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
            get { return panel; }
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

        /// <summary>
        /// The properties panel has no heads-up display to refresh.
        /// </summary>
        public void UpdateHudPanel()
        {
        }

        #endregion
    }
}
