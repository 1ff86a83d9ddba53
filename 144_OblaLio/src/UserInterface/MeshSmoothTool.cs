using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshSmoothHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="smoothToolPrimaryOptionsGroup"> The mesh general options (primary) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshSmoothTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (primary) input control group.
        /// </value>
        public HudMeshSmoothToolPrimaryOptionsGroup smoothToolPrimaryOptionsGroup;
        /// <summary>
        /// Both groups stay null while their panes are closed; the flags below record which ones
        /// exist.
        /// </summary>
        public HudMeshSmoothToolExtendedOptionsGroup smoothToolExtendedOptionsGroup;

        /// <value>
        /// The PickboxPlugin implementation for custom selection buckets.
        /// </value>
        private readonly PickboxPlugin pickboxPlugin;

        public MeshSmoothTool(IInteractionWindow window) : base(window)
        {
            Handler = new MeshSmoothHandler(window, this);
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Mesh);
        }

        #endregion HUD Control Variables

        #region Accessors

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
            get { return "AdditiveMfgSmoothTool"; }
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
                MeshSmoothHandler handler = Handler as MeshSmoothHandler;
                // Initialize extended options group.
                smoothToolExtendedOptionsGroup = new HudMeshSmoothToolExtendedOptionsGroup(extended, handler);
                // Add input controls to the extended options panel.
                smoothToolExtendedOptionsGroup.AddInputControls(extended);
                // The flag is set only after the controls are added, so PanelSetValues never sees
                // a half-built group.
                IsExtendedInitialized = true;
            }
            else
            {
                // Disable extended options group.
                smoothToolExtendedOptionsGroup.Dispose();
                smoothToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        #endregion IDynamicToolControl overrides

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        /// This tool has no expanded panel; the method exists only to satisfy the interface.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // No expanded HUD options for this tool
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
                MeshSmoothHandler handler = Handler as MeshSmoothHandler;
                // Initialize primary options group.
                smoothToolPrimaryOptionsGroup = new HudMeshSmoothToolPrimaryOptionsGroup(primaryOptionsPanel, handler);
                // Add input controls to the primary options panel.
                smoothToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                // Register events
                smoothToolPrimaryOptionsGroup.AngleThresholdInput.ValueChanged += smoothToolPrimaryOptionsGroup.AngleThresholdInput_ValueChanged;
                // The flag is set only after the angle input is wired, so values are pushed only
                // to a live group.
                IsPrimaryInitialized = true;
            }
            else
            {
                // Unregister events before dispose to prevent an exception.
                smoothToolPrimaryOptionsGroup.AngleThresholdInput.ValueChanged -= smoothToolPrimaryOptionsGroup.AngleThresholdInput_ValueChanged;
                // Disable primary options group.
                smoothToolPrimaryOptionsGroup.Dispose();
                smoothToolPrimaryOptionsGroup = null;
                // Cleared so PanelSetValues returns early after the group is gone.
                IsPrimaryInitialized = false;
            }
        }

        #endregion IHasHudViewModelInfo implementation

        #region Events

        /// <summary>
        /// Does nothing unless both panes are open; only the primary group's values are refreshed.
        /// </summary>
        public void PanelSetValues()
        {
            if(!IsExtendedInitialized || !IsPrimaryInitialized)
            {
                return;
            }
            smoothToolPrimaryOptionsGroup.DoSetValues(); 
        }
        #endregion

        /// <summary>
        /// This is a separate name used on completion, distinct from CommandName.
        /// </summary>
        protected override string CompleteCommandNameInternal
        {
            get { return "ToolGuideMeshSmoothComplete"; }
        }
    }
}
