using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshReduceHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="reduceToolExtendedOptionsGroup"> The mesh general options (extended) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshReduceTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (extended) input control group.
        /// </value>
        public HudMeshReduceToolExtendedOptionsGroup reduceToolExtendedOptionsGroup;

        /// <value>
        /// The PickboxPlugin implementation for custom selection buckets.
        /// </value>
        private readonly PickboxPlugin pickboxPlugin;

        public MeshReduceTool(IInteractionWindow window) : base(window)
        {
            Handler = new MeshReduceHandler(window, this);
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Mesh);
        }

        /// <summary>
        /// This is true only while the extended group exists, which guards PanelSetValues.
        /// </summary>
        protected bool IsExtendedInitialized
        {
            get;
            set;
        }

        #endregion

        #region IDynamicToolControl overrides

        /// <value>
        /// Unique command name identifier.
        /// </value>
        public override string CommandName
        {
            // The command name is a fixed string literal, so anything that looks this tool up by
            // name must use exactly this text.
            get { return "AdditiveMfgReduceTool"; }
        }

        /// <value>
        /// Module-level state tracking.
        /// </value>
        public override string ToolState
        {
            get { return string.Empty; }
        }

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
            // Disabling assumes an earlier enable call; otherwise the group is null when
            // unsubscribing.
            if (enable)
            {
                // If Handler is not a MeshReduceHandler, the "as" cast gives null and the group
                // gets no handler.
                MeshReduceHandler handler = Handler as MeshReduceHandler;
                // Initialize extended options group.
                reduceToolExtendedOptionsGroup = new HudMeshReduceToolExtendedOptionsGroup(extended, handler);
                // Add input controls to the extended options panel.
                reduceToolExtendedOptionsGroup.AddInputControls(extended);
                // Register events.
                reduceToolExtendedOptionsGroup.ValueChanged += new InputValueChangedEventHandler(reduceToolExtendedOptionsGroup.ExtendedOptions_ValueChanged);
                // The flag is set only after the event is wired, so DoSetValues runs only on a
                // fully set-up group.
                IsExtendedInitialized = true;
            }
            else
            {
                // Unregister the event before dispose to prevent an exception.
                reduceToolExtendedOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(reduceToolExtendedOptionsGroup.ExtendedOptions_ValueChanged);
                // Disable extended options group.
                reduceToolExtendedOptionsGroup.Dispose();
                reduceToolExtendedOptionsGroup = null;
                // Cleared so PanelSetValues returns early after disposal.
                IsExtendedInitialized = false;
            }
        }

        #endregion

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        /// This tool has no expanded panel; the method exists only to satisfy the interface.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            // No expanded HUD options for this tool
        }

        #endregion

        #region IHasHudViewModelInfo implementation

        /// <summary>
        /// Reduce keeps all its options in the extended pane, so this override does nothing.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // No primary HUD options for this tool
        }

        #endregion

        #region Events

        /// <summary>
        /// Only the extended pane matters here, since this tool has no primary options.
        /// </summary>
        public void PanelSetValues()
        {
            if (!IsExtendedInitialized)
            {
                return;
            }
            // This is safe from null only because the flag and the group are set and cleared
            // together.
            reduceToolExtendedOptionsGroup.DoSetValues();
        }

        #endregion
    }
}
