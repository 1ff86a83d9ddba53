/*
 * Tool that refacets bodies either by clicking, through RefacetBodyHandler, or by box selection,
 * through a pickbox plugin limited to bodies. The plugin maps each picked element to its owning
 * body and drops repeats. It then calls the handler's ExecuteCommand once per remaining body.
 */
namespace OblaLio
{
    using System.Linq;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UserInterface;

    public class RefacetBodyTool : BaseTool
    {
        public RefacetBodyTool(IInteractionWindow window)
            : base(window)
        {
            // The plugin casts Handler back to RefacetBodyHandler, so it must stay that type.
            Handler = new RefacetBodyHandler(window);
            RegisterPlugin(new RefacetToolPickboxPlugin(this, PickBoxFilter.Bodies));
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
            }
        }

        private class RefacetToolPickboxPlugin : PickboxPlugin
        {
            private readonly RefacetBodyTool tool;

            public RefacetToolPickboxPlugin(RefacetBodyTool tool, PickBoxFilter pickBoxFilter)
                : base(tool, pickBoxFilter)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, System.Collections.Generic.ICollection<SelectionPoint> originalSelection, System.Collections.Generic.ICollection<SelectionPoint> pickboxSelection)
            {
                // Without a pick box nothing is refaceted.
                if (PickBox == null)
                {
                    return;
                }

                var selection = Upselect(pickboxSelection);
                foreach (var selectionPoint in selection)
                {
                    var body = selectionPoint.Target as INominalBody;
                    if (body != null)
                    {
                        ((RefacetBodyHandler)tool.Handler).ExecuteCommand(body);
                    }
                }
            }

            protected override System.Collections.Generic.ICollection<SelectionPoint> Upselect(System.Collections.Generic.ICollection<SelectionPoint> selection)
            {
                // Keeps points on a body or on a direct child of one, and replaces a child's point
                // with one on its parent that carries the same selection info. It then removes
                // repeats by SelectionPoint equality, so several children of one body can collapse
                // into one entry.
                return selection.Where(s => s.Target is INominalBody || s.Target.Parent is INominalBody)
                             .Select(s => s.Target is INominalBody ? s : new SelectionPoint(s.Target.Parent, s.SelectionInfo))
                             .Distinct()
                             .ToList();
            }
        }
    }
}
