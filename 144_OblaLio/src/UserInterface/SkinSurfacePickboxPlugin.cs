/*
 * Turns a rectangle pick box, or a four-sided polygon pick box, drawn over a mesh face centroid
 * into a skin surface loop on the tool. Select finds the picked centroid and works out the normal
 * of the pick box plane for the centroid's owner. It then builds control points from the box
 * outline with SkinSurfaceHelper and passes them to the tool's SetLoop, or calls ClearLoop when no
 * points were built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class SkinSurfacePickboxPlugin : PickboxPlugin
    {
        private readonly SkinSurfaceTool tool;

        public SkinSurfacePickboxPlugin(SkinSurfaceTool tool, PickBoxFilter pickBoxFilter)
            : base(tool, pickBoxFilter)
        {
            this.tool = tool;
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // Checks the PickBox property, not the pickBox argument.
            if (PickBox == null)
            {
                return;
            }
            var rectanglePickBox = pickBox as RectanglePickBox;
            var polygonPickBox = pickBox as PolygonPickBox;

            var selectionPoint = pickboxSelection.FirstOrDefault(s => s.Target is IMeshPoint && ((IMeshPoint)s.Target).Code == MeshPointCode.FaceCentroid);

            var centroid = selectionPoint.Target as IMeshPoint;
            // If the pick holds no face centroid, the tool's loop is left as it is rather than
            // cleared.
            if (centroid == null)
            {
                return;
            }
            ICollection<Tuple<Point3D, bool>> rectanglePoints = null;

            var clip = GraphicsScene.GetHitTestClipInfo(Window);
            if (rectanglePickBox != null)
            {
                var normal = rectanglePickBox.GetPickBoxInfo(centroid.Parent.Parent, OblaLio.UserInterface.PickBox.Default3DFilter).Plane.DirZ;
                rectanglePoints = SkinSurfaceHelper.CreateControlPoints(rectanglePickBox.GetPolyline().ToArray(),
                    normal, centroid, clip);
            }

            if (polygonPickBox != null)
            {
                var normal = polygonPickBox.GetPickBoxInfo(centroid.Parent.Parent, OblaLio.UserInterface.PickBox.Default3DFilter).Plane.DirZ;
                // Only polygons with four vertices are used, and StartVertex is appended after
                // those four, giving five points. Any other vertex count leaves rectanglePoints
                // null, so the loop is cleared.
                if (polygonPickBox.Vertices.Count == 4)
                {
                    var vertices = polygonPickBox.Vertices.ToList();
                    vertices.Add(polygonPickBox.StartVertex);
                    rectanglePoints = SkinSurfaceHelper.CreateControlPoints(vertices.ToArray(),
                        normal, centroid, clip);
                }
            }


            if (rectanglePoints != null)
            {
                tool.SetLoop(rectanglePoints, centroid.Parent);
            }
            else
            {
                tool.ClearLoop();
            }
        }
    }
}
