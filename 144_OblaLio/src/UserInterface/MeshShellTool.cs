using RalvoLio.Controls;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshShellHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="_shellToolExpandedOptionsGroup"> The mesh shell group for the expanded HUD pane.
    /// <member name="_shellToolPrimaryOptionsGroup"> The mesh shell group for the primary HUD pane.
    /// <member name="_shellToolExtendedOptionsGroup"> The mesh shell group for the extended HUD pane.
    /// <member name="meshShellHandler"> The handler for user interaction events.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshShellTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ICustomSelectionBucket, ITreeHandler, IControlSelection
    {
        /// <summary>
        /// The handler gets this tool, so option changes can bring the HUD in line.
        /// </summary>
        public MeshShellTool(IInteractionWindow window)
            : base(window)
        {
            meshShellHandler = new MeshShellHandler(window, this);
            Handler = meshShellHandler;
            pickboxPlugin = new MeshShellPickboxPlugin(this, PickBoxFilter.Mesh, meshShellHandler);
        }

        #region HUD Control Variables

        /// <value>
        /// The mesh shell group for the primary HUD pane
        /// </value>
        private HudMeshShellToolPrimaryOptionsGroup _shellToolPrimaryOptionsGroup;

        /// <value>
        /// The mesh shell group for the extended HUD pane
        /// </value>
        private HudMeshShellToolExtendedOptionsGroup _shellToolExtendedOptionsGroup;

        /// <summary>
        /// The mesh shell group for the expanded HUD pane
        /// </summary>
        private HudMeshShellToolExpandedOptionsGroup _shellToolExpandedOptionsGroup;

        /// <summary>
        /// This flag is true only while the expanded group exists; UpdateHudVisibility reads it to
        /// avoid touching a null group.
        /// </summary>
        private bool _isExpandedOptionsInitialized;

        #endregion

        #region IDynamicToolControl overrides

        /// <value>
        /// Unique command name identifier.
        /// </value>
        public override string CommandName
        {
            // The command name is a fixed string literal, so anything that looks this tool up by
            // name must use exactly this text.
            get { return "AdditiveMfgShellTool"; }
        }

        /// <value>
        /// Module-level state tracking.
        /// </value>
        public override string ToolState
        {
            // No state string is tracked; the result is always empty.
            get { return string.Empty; }
        }

        /// <summary>
        /// A new list is built on each read, so callers may change it without affecting the shared
        /// empty collection.
        /// </summary>
        public override IList<UICommand> GestureHints
        {
            get { return EmptyCollection<UICommand>.Default.ToList<UICommand>(); }
        }

        #endregion

        #region IHasHudViewModelInfo implementation

        /// <summary>
        ///  Loads and initializes primary HUD options.
        /// </summary>
        /// <param name="primaryOptionsPanel">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the primary HUD.</param>
        /// <param name="enable">Enable or disable the primary HUD.</param>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // Disabling assumes an earlier enable call; a disable without one dereferences a null
            // group.
            if (enable)
            {
                // If Handler is not a MeshShellHandler, the "as" cast gives null and the group is
                // built without a handler.
                MeshShellHandler handler = Handler as MeshShellHandler;
                // Populate primary HUD with mesh shell primary options
                _shellToolPrimaryOptionsGroup = new HudMeshShellToolPrimaryOptionsGroup(primaryOptionsPanel, handler);
                // Add elements to HUD panel.
                _shellToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
            }
            else
            {
                // The group is disposed before the reference is dropped, so its controls are
                // released from the panel.
                _shellToolPrimaryOptionsGroup.Dispose();
                _shellToolPrimaryOptionsGroup = null;
            }
        }

        /// <summary>
        ///  Loads and initializes extended HUD options.
        /// </summary>
        /// <param name="extended">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the extended HUD.</param>
        /// <param name="enable">Enable or disable the extended HUD.</param>
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // Every panel group gets the same handler, so option changes in any pane reach one
                // operation.
                MeshShellHandler handler = Handler as MeshShellHandler;
                // Populate extended HUD with selection filters and general configuration
                _shellToolExtendedOptionsGroup = new HudMeshShellToolExtendedOptionsGroup(extended, handler);
                // Controls are added only after the group is built, because adding them needs the
                // constructed group.
                _shellToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                // Disabling assumes an earlier enable call; otherwise the group is null here.
                _shellToolExtendedOptionsGroup.Dispose();
                _shellToolExtendedOptionsGroup = null;
            }
        }

        #endregion

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        ///  Loads and initializes expanded HUD options.
        /// </summary>
        /// <param name="expandedOptionsPanel">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the expanded HUD.</param>
        /// <param name="enable">Enable or disable the expanded HUD.</param>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                MeshShellHandler handler = Handler as MeshShellHandler;
                // The expanded group is the only one tracked by a flag, because it is the only one
                // that UpdateHudVisibility uses.
                _shellToolExpandedOptionsGroup = new HudMeshShellToolExpandedOptionsGroup(expandedOptionsPanel, handler);
                _shellToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel);
                // The flag is set only after the controls are added, so a failure while building
                // leaves it false.
                _isExpandedOptionsInitialized = true;
            }
            else
            {
                _shellToolExpandedOptionsGroup.Dispose();
                _shellToolExpandedOptionsGroup = null;
                // Resetting the flag stops UpdateHudVisibility from using the group after it has
                // been disposed.
                _isExpandedOptionsInitialized = false;
            }
        }

        #endregion

        #region Accessors

        /// <summary>
        /// This can be called at any time; it does nothing while the expanded pane is closed.
        /// </summary>
        public void UpdateHudVisibility()
        {
            if (_isExpandedOptionsInitialized)
            {
                // This call is safe from null only because the flag and the field are always set
                // and cleared together.
                _shellToolExpandedOptionsGroup.UpdateVisibility();
            }
        }

        #endregion

        #region ICustomSelectionBucket implementation

        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            // This forwards the handler's choice; it throws if Handler is not a MeshShellHandler.
            get { return (Handler as MeshShellHandler).NextSelectionBucket; }
        }

        /// <value>
        /// If true, the next item selected should be a touch selection.
        /// Otherwise it should be a control-selection.
        /// </value>
        bool? ICustomSelectionBucket.ControlSelection
        {
            // A null result leaves the choice between touch and control selection undecided.
            get { return (Handler as MeshShellHandler).ControlSelection; }
        }

        /// <value>
        /// The PickboxPlugin implementation for custom selection buckets.
        /// </value>
        private readonly PickboxPlugin pickboxPlugin;

        #endregion

        #region ITreeHandler implementation

        /// <summary>
        /// Returns true only when the clicked tree item is valid for the handler and the click is
        /// passed on to it; otherwise the caller handles it.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            MeshShellHandler handler = Handler as MeshShellHandler;
            if (handler.IsValid(obj, true, false))
            {
                // Pending selection is handled first, so the handler starts from the current
                // selection.
                if (handler.SelectBody || CurrentContext.Preselection != null)
                {
                    Window.HandleSelection();
                }
                // This runs after any selection handling, so the click sees the updated selection.
                handler.StartClickInternal(obj);
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region IControlSelection implementation

        /// <value>
        /// Selection using the CTRL key.
        /// </value>
        bool? IControlSelection.IsControlSelection
        {
            // This reads the public meshShellHandler field, which the constructor sets to the
            // tool's Handler.
            get
            {
                return (meshShellHandler.ControlSelection);
            }
        }

        /// <value>
        /// The handler for user interaction events.
        /// </value>
        public MeshShellHandler meshShellHandler;

        #endregion
    }
}
