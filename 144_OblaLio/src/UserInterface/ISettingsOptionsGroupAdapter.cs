/*
 * Holds the state of a mesh settings options group. It covers the current tool mode, the mesh
 * settings being edited, per-parameter lists of overridable objects and resettable string pairs,
 * and the override and reset command lists. It also holds the selection filters, meshing modes and
 * validity flags. SetHandlerOldState, ResetHandlerState and HandleUndoCase act on the handler's
 * state, and the last of these takes a command name.
 */
using System.Collections.Generic;
using OblaLio.UICommands;
using BriveVik.MeshModeler;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    interface ISettingsOptionsGroupAdapter : IHasIsActive
    {
        AddMeshToolMode CurrentToolMode { get; }

        // Flag used to indicate that the Override control
        // dialog needs to repopulate
        bool OverrideConflictMode { get; set; }

        /// <summary>
        /// Keyed by mesh settings parameter; each value is the collection of objects for that
        /// parameter.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, ICollection<IEvaluation>> OverrideableList { get; set; }

        /// <summary>
        /// Keyed by parameter; each value is a pair of strings.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, System.Tuple<string, string>> ResettableList { get; set; }

        AnalysisMeshValidationSettings CurrentMeshSettings { get; set; }

        Dictionary<string, string> ModifiedCurrentSettings { get; set; }

        List<UICommand> OverrideCommands { get; set; }

        List<UICommand> ResetCommands { get; set; }

        IDynamicToolOptionsPanel SettingsPanel { get; }

        PickBoxFilter SelectionFilter { get; set; }

        PickBoxFilter BlockingSelectionMode { get; set; }

        MeshContext MeshingMode { get; set; }

        MeshingType MeshingType { get; set; }

        BlockingMeshingType BlockingMeshingType { get; set; }

        void SetHandlerOldState();

        void ResetHandlerState();

        void HandleUndoCase(string commandName);

        /// <summary>
        /// These are three separate flags, one each for the face and surface, solid, and common
        /// override commands.
        /// </summary>
        bool IsFaceSurfaceOverrideCommandsInitialized { get; set; }

        bool IsSolidOverrideCommandsInitialized { get; set; }

        bool IsCommonOverrideCommandsInitialized { get; set; }

        bool IsSettingValid { get; set; }

        bool IsValidMeshingSelection { get; set; }

        bool SelectSweepFaces { get; set; }

        string ExternalBlockFileName { get; set; }

        void UpdateHudPanel();
    }
}
