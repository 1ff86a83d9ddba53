/*
 * A tool that builds a skin surface from edge loops, with SkinSurfaceToolHandler doing the work
 * and a pickbox plugin limited to edges. SetLoop loads handle points and a mesh into the handler,
 * then refreshes the preview. A tree click on a datum switches the handler to Geometry mode and
 * toggles that datum's loop. Every tree click returns true.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SkinSurfaceTool : BaseTool<SkinSurfaceToolHandler>, ITreeHandler
    {
        public readonly PickboxPlugin pickboxPlugin;

        public void SetLoop(ICollection<Tuple<Point3D, bool>> points, IMesh mesh)
        {
            Handler.SetHandles(points, mesh, true);
            // The preview is refreshed after the handles are set, so it shows the new loop.
            Handler.UpdateSkinPreview(false);
        }

        internal void UpdateSkinPreview() => Handler.UpdateSkinPreview(false);

        public void ClearLoop() => Handler.ClearAll();

        public ICollection<INominalEdge> CompletedCurveEdges => Handler.CompletedCurveEdges;

        public Point3D? FirstCurvePoint => Handler.FirstCurvePoint;

        public IGeometric FirstCurvePointGeometry => Handler.FirstCurvePointGeometry;

        public SkinSurfaceTool(IInteractionWindow window) : base(window)
        {
            base.Handler = new SkinSurfaceToolHandler(this);
            this.pickboxPlugin = new SkinSurfacePickboxPlugin(this, PickBoxFilter.Edge);
            this.RegisterPlugin(this.pickboxPlugin);
        }

        public bool TreeClicked(IEvaluation obj)
        {
            if (obj is IDatum d)
            {
                Handler.Mode = SkinSurfaceToolHandler.SelectionMode.Geometry;
                // Toggles the loop: a datum already in the current selection removes its loop, and
                // any other datum adds one. Objects that are not datums are ignored.
                if (this.CurrentContext.Selection.Contains(d))
                    Handler.RemoveLoop(d);
                else
                    Handler.AddLoop(d);
            }
            return true;
        }

        public SkinSurfaceToolHandler.SelectionMode SelectionMode() => Handler.Mode;
    }
}
