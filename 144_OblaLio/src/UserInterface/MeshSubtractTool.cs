using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshSubtractHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="subtractToolExtendedOptionsGroup"> The mesh general options (extended) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    internal class MeshSubtractTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (extended) input control group.
        /// </value>
        public HudMeshSubtractToolExtendedOptionsGroup subtractToolExtendedOptionsGroup;

        #endregion

        #region IDynamicToolControl overrides

        /// <value>
        /// Unique command name identifier.
        /// </value>
        public override string CommandName
        {
            // The command name is a fixed string literal, so anything that looks this tool up by
            // name must use exactly this text.
            get { return "AdditiveMfgSubtractTool"; }
        }

        /// <value>
        /// Module-level state tracking.
        /// </value>
        public override string ToolState
        {
            // The tool keeps no state string; it always reports an empty string.
            get { return string.Empty; }
        }

        /// <summary>
        /// A fresh list is built on every read, so callers may change the returned list without
        /// affecting the shared empty collection.
        /// </summary>
        public override IList<UICommand> GestureHints
        {
            get { return EmptyCollection<UICommand>.Default.ToList<UICommand>(); }
        }

        /// <summary>
        ///  Loads and initializes extended HUD options.
        /// </summary>
        /// <param name="extended">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the extended HUD.</param>
        /// <param name="enable">Enable or disable the extended HUD.</param>
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Disabling assumes an earlier enable call; calling with false first dereferences a
            // null group.
            if (enable)
            {
                // Initialize extended options group.
                subtractToolExtendedOptionsGroup = new HudMeshSubtractToolExtendedOptionsGroup(extended);
                // Add elements to extended options panel.
                subtractToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                // Disable extended options group.
                subtractToolExtendedOptionsGroup.Dispose();
                // The field is cleared after disposal so later code cannot reach the disposed
                // group.
                subtractToolExtendedOptionsGroup = null;
            }
        }

        #endregion

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        /// Required by the interface; this tool has no expanded panel, so both enable and disable
        /// do nothing.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // No expanded HUD options for this tool
        }

        #endregion

        #region IHasHudViewModelInfo implementation

        /// <summary>
        /// This tool has no primary panel, so this override does nothing for either value of
        /// enable.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // No primary HUD options for this tool
        }

        #endregion

        #region ICustomSelectionBucket implementation

        /// <summary>
        /// The PickboxPlugin implementation for custom selection buckets.
        /// </summary>
        private readonly PickboxPlugin pickboxPlugin;

        #endregion

        /// <value>
        /// The handler for the subtract operation.
        /// </value>
        public readonly MeshSubtractHandler SubtractHandler;

        public MeshSubtractTool(IInteractionWindow window) : base(window)
        {
            SubtractHandler = new MeshSubtractHandler(window);
            Handler = SubtractHandler;
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Mesh);
        }
    }
}
