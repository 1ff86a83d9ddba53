using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshSplitHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="splitToolExtendedOptionsGroup"> The mesh general options (extended) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshSplitTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ICustomSelectionBucket
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (extended) input control group.
        /// </value>
        public HudMeshSplitToolExtendedOptionsGroup splitToolExtendedOptionsGroup;

        #endregion

        #region IDynamicToolControl overrides

        /// <value>
        /// Unique command name identifier.
        /// </value>
        public override string CommandName
        {
            // The command name is a fixed string literal, so anything that looks this tool up by
            // name must use exactly this text.
            get { return "AdditiveMfgSplitTool"; }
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

        /// <summary>
        ///  Loads and initializes extended HUD options.
        /// </summary>
        /// <param name="extended">The <see cref="T:System.Windows.Forms.Control" /> implementing
        ///  <see cref="T:OblaLio.UI.IDynamicToolOptionsPanel" /> in the extended HUD.</param>
        /// <param name="enable">Enable or disable the extended HUD.</param>
        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // The group receives the handler cast with "as"; if Handler is not a MeshSplitHandler,
            // the group gets null.
            if (enable)
            {
                // Initialize extended options group.
                splitToolExtendedOptionsGroup = new HudMeshSplitToolExtendedOptionsGroup(extended, Handler as MeshSplitHandler);
                // Add elements to extended options panel.
                splitToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                // Disable extended options group.
                splitToolExtendedOptionsGroup.Dispose();
                // Clearing the field after disposal means a second disable call would dereference
                // null.
                splitToolExtendedOptionsGroup = null;
            }
        }

        #endregion

        #region IHasExpandedHudViewModelInfo implementation

        /// <summary>
        /// This tool has no expanded panel; the method exists only to satisfy the interface.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // No expanded HUD options for this tool
        }

        #endregion

        #region IHasHudViewModelInfo implementation

        /// <summary>
        /// This tool has no primary panel, so this override does nothing.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // No primary HUD options for this tool
        }

        #endregion

        #region ICustomSelectionBucket implementation

        /// <summary>
        /// The selection bucket is forwarded from the handler, so the handler alone decides what is
        /// picked next.
        /// </summary>
        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            // This throws if Handler is not a MeshSplitHandler, because the "as" cast then yields
            // null.
            get { return (Handler as MeshSplitHandler).NextSelectionBucket; }
        }

        /// <value>
        /// If true, the next item selected should be a touch selection.
        /// Otherwise it should be a control-selection.
        /// </value>
        bool? ICustomSelectionBucket.ControlSelection
        {
            // A null result leaves the choice between touch and control selection undecided.
            get { return (Handler as MeshSplitHandler).ControlSelection; }
        }

        /// <value>
        /// The PickboxPlugin implementation for custom selection buckets.
        /// </value>
        private readonly PickboxPlugin pickboxPlugin;

        public MeshSplitTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new MeshSplitHandler(window);
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Mesh);
        }

        #endregion
    }
}
