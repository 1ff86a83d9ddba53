/*
 * Defines a mesh tool that creates a MeshDetachPiecesHandler and, whenever the extended panel is
 * enabled, an extended HUD group bound to that handler. No pickbox plugin is registered, and the
 * primary and expanded panels get no content.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshDetachPiecesTool : BaseMeshTool, IHasExpandedHudViewModelInfo
    {
        public HudMeshDetachPiecesToolExtendedOptionsGroup detachPiecesToolExtendedOptionsGroup;

        public override string CommandName
        {
            get
            {
                return "AdditiveMfgDetachPiecesTool";
            }
        }

        public override string ToolState
        {
            get
            {
                return "";
            }
        }

        public override IList<UICommand> GestureHints
        {
            get
            {
                return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // The handler is cast before the branch, but only the enable path uses it.
            MeshDetachPiecesHandler handler = Handler as MeshDetachPiecesHandler;
            if (enable)
            {
                detachPiecesToolExtendedOptionsGroup = new HudMeshDetachPiecesToolExtendedOptionsGroup(extended, handler);

                detachPiecesToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else if (detachPiecesToolExtendedOptionsGroup != null)
            {
                // This branch runs only when a group exists, so a disable with no earlier enable,
                // or a repeated disable, does nothing.
                detachPiecesToolExtendedOptionsGroup.Dispose();
                detachPiecesToolExtendedOptionsGroup = null;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public MeshDetachPiecesTool(IInteractionWindow window) : base(window)
        {
            // The handler is not given this tool, and no plugin is registered here.
            Handler = new MeshDetachPiecesHandler(window);
        }
    }
}
