using RalvoLio.Controls;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UICommands;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Executes <see cref="MeshIntersectHandler"/> while in the context of
    ///  <see cref="InteractionWindow"/> and the extended HUD options.
    /// </summary>
    /// <seealso cref="OblaLio.MeshOperations.BaseMeshTool" />
    /// <seealso cref="OblaLio.UserInterface.IHasExpandedHudViewModelInfo" />
    /// <seealso cref="OblaLio.UserInterface.IHasHudViewModelInfo" />
    /// <member name="CommandName"> Unique command name identifier.
    /// <member name="ToolState"> Module-level state tracking.
    /// <member name="GestureHints"> Gesture hints for the tool.
    /// <member name="intersectToolExtendedOptionsGroup"> The mesh general options (extended) input control group.
    /// <member name="InitializeExtendedOptions">
    ///  Loads and initializes extended HUD options.
    /// </value>
    /// <member name="InitializeExpandedOptions">
    ///  Loads and initializes expanded HUD options.
    /// </value>
    internal class MeshIntersectTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region HUD Control Variables

        /// <value>
        /// The mesh general options (extended) input control group.
        /// </value>
        public HudMeshIntersectToolExtendedOptionsGroup intersectToolExtendedOptionsGroup;

        #endregion

        #region IDynamicToolControl overrides

        /// <value>
        /// Unique command name identifier.
        /// </value>
        public override string CommandName
        {
            // The command name is a fixed string literal, so anything that looks this tool up by
            // name must use exactly this text.
            get { return "AdditiveMfgIntersectTool"; }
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
            // Disabling assumes an earlier enable call; a disable without one dereferences a null
            // group.
            if (enable)
            {
                // Initialize extended options group.
                intersectToolExtendedOptionsGroup = new HudMeshIntersectToolExtendedOptionsGroup(extended);
                // Add input controls to the extended options panel.
                intersectToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                // Disable extended options group.
                intersectToolExtendedOptionsGroup.Dispose();
                // The field is cleared after disposal so later code cannot reach the disposed
                // group.
                intersectToolExtendedOptionsGroup = null;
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
        /// This tool has no primary panel, so this override does nothing.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // No primary HUD options for this tool
        }

        #endregion

        #region Construction

        /// <summary>
        /// The tool creates its own handler, so the handler always targets the same window as the
        /// tool.
        /// </summary>
        public MeshIntersectTool(IInteractionWindow window)
          : base(window)
        {
            // The handler is stored through the base type; code that needs intersect behaviour
            // must cast it back.
            this.Handler = (BaseToolHandler)new MeshIntersectHandler(window);
        }

        #endregion
    }
}
