using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshThickenHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="thickenToolPrimaryOptionsGroup"> The mesh general options (primary) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshThickenTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (primary) input control group.
        /// </value>
        public HudMeshThickenToolPrimaryOptionsGroup thickenToolPrimaryOptionsGroup;
        /// <summary>
        /// Each group stays null while its pane is closed; the flags below record which groups
        /// exist.
        /// </summary>
        public HudMeshThickenToolExtendedOptionsGroup thickenToolExtendedOptionsGroup;
        public HudMeshThickenToolExpandedOptionsGroup thickenToolExpandedOptionsGroup;

        /// <summary>
        /// Set together with the extended group. PanelSetValues needs both this flag and the
        /// primary flag.
        /// </summary>
        protected bool IsExtendedInitialized
        {
            get;
            set;
        }
        protected bool IsPrimaryInitialized
        {
            get;
            set;
        }
        #endregion

        #region IDynamicToolControl overrides

        /// <summary>
        /// The command name is a fixed string literal, so anything that looks this tool up by name
        /// must use exactly this text.
        /// </summary>
        public override string CommandName
        {
            get { return "AdditiveMfgThickenTool"; }
        }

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
            // Disabling assumes an earlier enable call; a disable without one dereferences a null
            // group.
            if (enable)
            {
                // This handler is shared with the primary group, so both panes drive the same
                // thicken operation.
                MeshThickenHandler handler = Handler as MeshThickenHandler;
                // Initialize extended options group.
                thickenToolExtendedOptionsGroup = new HudMeshThickenToolExtendedOptionsGroup(extended, handler);
                // Add input controls to the extended options panel.
                thickenToolExtendedOptionsGroup.AddInputControls(extended);
                // The flag is set only after the controls are added, so PanelSetValues never sees
                // a half-built group.
                IsExtendedInitialized = true;
            }
            else
            {
                // Disable extended options group.
                thickenToolExtendedOptionsGroup.Dispose();
                thickenToolExtendedOptionsGroup = null;
                // Cleared so PanelSetValues skips work once this pane has closed.
                IsExtendedInitialized = false;
            }
        }

        #endregion IDynamicToolControl overrides

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        /// Unlike the other panes, the expanded group gets no handler and no flag, so
        /// PanelSetValues ignores it.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                // Initialize expanded options group.
                thickenToolExpandedOptionsGroup = new HudMeshThickenToolExpandedOptionsGroup(expandedOptionsPanel);
                // Add input controls to the expanded options panel.
                thickenToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel);
            }
            else
            {
                // Disable expanded options group.
                thickenToolExpandedOptionsGroup.Dispose();
                thickenToolExpandedOptionsGroup = null;
            }
        }
        #endregion IHasExpandedHudViewModelInfo implementation

        #region IHasHudViewModelInfo implementation

        /// <summary>
        ///  Loads and initializes primary HUD options.
        /// </summary>
        /// <param name="primaryOptionsPanel">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the primary HUD.</param>
        /// <param name="enable">Enable or disable the primary HUD.</param>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // Disabling assumes an earlier enable call; otherwise the group is null when
            // unsubscribing.
            if (enable)
            {
                MeshThickenHandler handler = Handler as MeshThickenHandler;
                // Initialize primary options group.
                thickenToolPrimaryOptionsGroup = new HudMeshThickenToolPrimaryOptionsGroup(primaryOptionsPanel, handler);
                // Add input controls to the primary options panel.
                thickenToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                // Register events
                thickenToolPrimaryOptionsGroup.ValueChanged += new InputValueChangedEventHandler(thickenToolPrimaryOptionsGroup.ThicknessInput_ValueChanged);
                // The flag is set only after the event is wired, so values are pushed only to a
                // fully set-up group.
                IsPrimaryInitialized = true;
            }
            else
            {
                // Unregister the event before dispose to prevent an exception.
                thickenToolPrimaryOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(thickenToolPrimaryOptionsGroup.ThicknessInput_ValueChanged);
                // Disable primary options group.
                thickenToolPrimaryOptionsGroup.Dispose();
                thickenToolPrimaryOptionsGroup = null;
                // Cleared so PanelSetValues returns early after the group is gone.
                IsPrimaryInitialized = false;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// The handler may call this at any time. It does nothing unless both the primary and
        /// extended panes are open.
        /// </summary>
        public void PanelSetValues()
        {
            if (!IsExtendedInitialized || !IsPrimaryInitialized)
            {
                return;
            }
            // Only the primary group is refreshed, but the extended pane must be open as well.
            thickenToolPrimaryOptionsGroup.DoSetValues();
        }

        #endregion

        #region Construction

        /// <summary>
        /// The handler receives this tool, so it can call back into PanelSetValues.
        /// </summary>
        public MeshThickenTool(IInteractionWindow window)
          : base(window)
        {
            this.Handler = (BaseToolHandler)new MeshThickenHandler(window, this);
        }


        #endregion
    }
}
