/*
 * Defines a mesh tool whose pickbox accepts bodies and passes the nominal bodies behind the picked
 * items to a MeshConvertHandler's Convert. Only the extended and expanded HUD groups are built,
 * and the primary options stay empty. The expanded group carries four numeric inputs, two of which
 * can also be checked. When that panel is enabled, the tool subscribes the group's handlers to the
 * inputs' events. When it is disabled, the tool removes exactly those subscriptions and then
 * disposes the group. No flags record which groups exist.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshConvertTool : BaseMeshTool, IHasExpandedHudViewModelInfo
    {
        public HudMeshConvertToolExtendedOptionsGroup convertToolExtendedOptionsGroup;

        public HudMeshConvertToolExpandedOptionsGroup convertToolExpandedOptionsGroup;

        public override string CommandName
        {
            get
            {
                return "AdditiveMfgConvertTool";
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
                // A new empty list is built on every read, so callers never share one list.
                return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                MeshConvertHandler handler = Handler as MeshConvertHandler;
                // The extended group gets its controls but no event subscriptions from the tool,
                // so disabling it only disposes it.
                convertToolExtendedOptionsGroup = new HudMeshConvertToolExtendedOptionsGroup(extended, handler);

                convertToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                // Clearing the field after Dispose means the next enable call constructs a fresh
                // group.
                convertToolExtendedOptionsGroup.Dispose();
                convertToolExtendedOptionsGroup = null;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                MeshConvertHandler handler = Handler as MeshConvertHandler;
                convertToolExpandedOptionsGroup = new HudMeshConvertToolExpandedOptionsGroup(
                    expandedOptionsPanel, handler);

                convertToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel);

                // MaxDeviation, MaxAngle, AspectRatio and MaxEdgeLength all share one ValueChanged
                // handler, so a change to any of them runs the same code.
                convertToolExpandedOptionsGroup.MaxDeviation.ValueChanged +=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.MaxAngle.ValueChanged +=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.AspectRatio.ValueChanged +=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.MaxEdgeLength.ValueChanged +=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;

                // AspectRatio and MaxEdgeLength can also be switched on or off, and each toggle
                // has its own handler.
                convertToolExpandedOptionsGroup.AspectRatio.CheckedChanged +=
                    convertToolExpandedOptionsGroup.AspectRatio_CheckedChanged;
                convertToolExpandedOptionsGroup.MaxEdgeLength.CheckedChanged +=
                    convertToolExpandedOptionsGroup.MaxEdgeLength_CheckedChanged;
            }
            else
            {
                // Each subscription made in the enable branch is removed here, in the same form,
                // before Dispose. A control hooked above also needs its removal added here.
                convertToolExpandedOptionsGroup.MaxDeviation.ValueChanged -=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.MaxAngle.ValueChanged -=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.AspectRatio.ValueChanged -=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;
                convertToolExpandedOptionsGroup.MaxEdgeLength.ValueChanged -=
                    convertToolExpandedOptionsGroup.ExpandedOptionsGroup_ValueChanged;

                convertToolExpandedOptionsGroup.AspectRatio.CheckedChanged -=
                    convertToolExpandedOptionsGroup.AspectRatio_CheckedChanged;
                convertToolExpandedOptionsGroup.MaxEdgeLength.CheckedChanged -=
                    convertToolExpandedOptionsGroup.MaxEdgeLength_CheckedChanged;

                convertToolExpandedOptionsGroup.Dispose();
                convertToolExpandedOptionsGroup = null;
            }
        }

        /// <summary>
        /// Left empty: this tool puts nothing in the primary panel.
        /// </summary>
        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public MeshConvertTool(IInteractionWindow window) : base(window)
        {
            // Here the handler is built without a reference to the tool.
            Handler = new MeshConvertHandler(window);
            // Only bodies pass the pickbox filter.
            RegisterPlugin(new MeshConvertToolPickboxPlugin(this, PickBoxFilter.Body));
        }

        private class MeshConvertToolPickboxPlugin : PickboxPlugin
        {
            private readonly MeshConvertTool tool;

            /// <summary>
            /// Looked up through the tool on each access, so it follows any change to the tool's
            /// handler.
            /// </summary>
            private MeshConvertHandler handler => tool.Handler as MeshConvertHandler;

            public MeshConvertToolPickboxPlugin(MeshConvertTool tool, PickBoxFilter pickBoxFilter) : base(tool, pickBoxFilter, null, false)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // Nothing happens while the plugin's PickBox property is null.
                if (PickBox == null) return;
                ICollection<SelectionPoint> selection = Upselect(pickboxSelection);
                handler.Convert(selection.Cast<ISelectionPoint>().ToList());
            }

            protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
            {
                // Accepts only nominal bodies and direct children of one, and replaces each child
                // point with a point on its parent body that carries the same SelectionInfo.
                // Meshes are dropped. Distinct then removes points that are equal by
                // SelectionPoint's equality, such as two faces of one body.
                return selection.Where(s => s.Target is INominalBody || s.Target.Parent is INominalBody)
                    .Select(s => !(s.Target is INominalBody) ? new SelectionPoint(s.Target.Parent, s.SelectionInfo) : s)
                    .Distinct().ToList();
            }
        }
    }
}
