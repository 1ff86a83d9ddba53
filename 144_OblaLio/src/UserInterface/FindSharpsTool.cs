/*
 * Defines a mesh tool that builds and tears down its HUD option groups on request and feeds picked
 * meshes and nominal bodies to a FindSharpsHandler. The constructor creates the handler, passing
 * it this tool, and registers a private pickbox plugin. When the user picks, the plugin lifts each
 * picked child up to its owning mesh or body and hands the list to the handler's Convert. The
 * primary and extended groups are created when their panels are enabled and disposed when
 * disabled. Two flags record which groups exist, so PanelSetValues acts only once both are built.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class FindSharpsTool : BaseMeshTool, IHasExpandedHudViewModelInfo
    {
        public HudFindSharpsToolPrimaryOptionsGroup findSharpsToolPrimaryOptionsGroup;

        public HudFindSharpsToolExtendedOptionsGroup findSharpsToolExtendedOptionsGroup;

        protected bool IsExtendedInitialized { get; set; }

        protected bool IsPrimaryInitialized { get; set; }

        public override string CommandName
        {
            get
            {
                return "FindSharpsTool";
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
                // ToList builds a fresh empty list on every read, so a caller that adds to it does
                // not change the shared empty collection.
                return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                FindSharpsHandler handler = Handler as FindSharpsHandler;

                findSharpsToolExtendedOptionsGroup = new HudFindSharpsToolExtendedOptionsGroup(extended, handler);
                findSharpsToolExtendedOptionsGroup.AddInputControls(extended);
                IsExtendedInitialized = true;
            }
            else
            {
                // Disposing and clearing the field ends this group's life; the next enable call
                // builds a new one.
                findSharpsToolExtendedOptionsGroup.Dispose();
                findSharpsToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                FindSharpsHandler handler = Handler as FindSharpsHandler;
                findSharpsToolPrimaryOptionsGroup = new HudFindSharpsToolPrimaryOptionsGroup(primaryOptionsPanel, handler);

                findSharpsToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                // The tool wires the group's own ValueChanged event to the group's handler only
                // after the controls exist. The disable branch removes the same handler before
                // Dispose, so the two lines must stay paired.
                findSharpsToolPrimaryOptionsGroup.ValueChanged +=
                    findSharpsToolPrimaryOptionsGroup.MaxEdgeAngleInput_ValueChanged;
                IsPrimaryInitialized = true;
            }
            else
            {
                findSharpsToolPrimaryOptionsGroup.ValueChanged -=
                    findSharpsToolPrimaryOptionsGroup.MaxEdgeAngleInput_ValueChanged;
                findSharpsToolPrimaryOptionsGroup.Dispose();
                findSharpsToolPrimaryOptionsGroup = null;
                IsPrimaryInitialized = false;
            }
        }

        public void PanelSetValues()
        {
            // Returns unless both groups are built. Even then only the primary group is refreshed,
            // and the extended group's values are left as they are.
            if (!IsExtendedInitialized || !IsPrimaryInitialized)
            {
                return;
            }

            findSharpsToolPrimaryOptionsGroup.DoSetValues();
        }

        public FindSharpsTool(IInteractionWindow window) : base(window)
        {
            Handler = new FindSharpsHandler(window, this);
            // The pickbox accepts bodies and facet bodies; the plugin's Select forwards the lifted
            // result to the handler created above.
            RegisterPlugin(new FindSharpsToolPickboxPlugin(this, PickBoxFilter.Body | PickBoxFilter.FacetBody));
        }

        private class FindSharpsToolPickboxPlugin : PickboxPlugin
        {
            private readonly FindSharpsTool tool;

            /// <summary>
            /// Read through the tool on every access, so the plugin always uses whatever handler
            /// the tool currently holds.
            /// </summary>
            private FindSharpsHandler Handler => tool.Handler as FindSharpsHandler;

            public FindSharpsToolPickboxPlugin(FindSharpsTool tool, PickBoxFilter pickBoxFilter) : base(tool, pickBoxFilter, null, false)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // Checks the plugin's PickBox property, not the pickBox argument, and does nothing
                // while it is null.
                if (PickBox == null) return;
                ICollection<SelectionPoint> selection = Upselect(pickboxSelection);
                Handler.Convert(selection.Cast<ISelectionPoint>().ToList());
            }

            protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
            {
                // Keeps points whose target, or the target's parent, is a mesh or nominal body. A
                // child point is replaced by a new point on its parent that carries the same
                // SelectionInfo. For example, two picked faces of one mesh both become points on
                // that mesh, and Distinct then drops repeats by SelectionPoint's equality.
                return selection.Where(s => s.Target is IMesh || s.Target.Parent is IMesh || s.Target is INominalBody ||
                                            s.Target.Parent is INominalBody)
                    .Select(s => !(s.Target is IMesh) && !(s.Target is INominalBody) ? new SelectionPoint(s.Target.Parent, s.SelectionInfo) : s)
                    .Distinct().ToList();
            }
        }
    }
}
