/*
 * Draws a sketch pen stroke as a styled polyline through its points and hit-tests it against the
 * cursor ray. Draw resolves the instance (occurrence or master), its transform and its colour, and
 * draws a thick construction line underneath when needed. It then hands a PenStrokeRendering to
 * ObjectLineStyleData for the styled line and may mark both ends with sprites. The nested
 * PenStrokeRendering wraps the point array as a one-polyline collection so it can feed that
 * line-style path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IPenStroke))]
    class PenStrokeDrawMethods : IDrawMethods
    {
#region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            IEvaluation master = (IEvaluation)data.Master;
            GraphicsScene scene = (GraphicsScene)data.Scene;

            IPenStroke penStroke = master as IPenStroke;
            // The occurrence, when present, is used for visibility, parent and colour lookups,
            // while the points always come from the master.
            IPenStroke instance = (IPenStroke?)((IEvaluation?)data.Occurrence ?? (IEvaluation)data.Master);
            if (penStroke == null) return;

            var penStrokePoints = penStroke.Points.ToArray();
            // A stroke with fewer than two points has no segment to draw, so nothing is rendered,
            // not even end sprites.
            if (penStrokePoints.Length < 2) return;

            if (!AppearanceHelper.IsVisible(instance, scene.VisualOverrides)) return;

            var transformOcc = data.Occurrence as ITransformOcc;

            // An explicit transform in the parameters wins over the occurrence's
            // TransformFromMaster, and with neither the identity is used; only its Scale feeds the
            // line style key.
            Matrix transform = Matrix.Identity;
            if (data.Transform != null)
                transform = data.Transform;
            else if (transformOcc != null)
                transform = transformOcc.TransformFromMaster;

            var lineStyleRenderingKey = new LineStyleRenderingKey(transform.Scale, instance.Parent, scene.HostWindow.Object, scene.VisualOverrides);
            // Color.Empty leaves the colour to the line style; orange is forced only for a
            // construction stroke drawn with some selection style.
            var color = penStroke.IsConstruction && data.SelectionStyle != SelectionStyle.None ? Color.Orange : Color.Empty;
            var rendering = new ObjectLineStyleData(instance, new PenStrokeRendering(penStrokePoints),
                lineStyleRenderingKey, color);

            if (penStroke.IsConstruction)
            {
                // The previous depth state is saved so it can be restored after the thick line,
                // leaving later drawing unaffected.
                int depthState = Gx.Device.SetDepthState(Device.DepthState0);
                Color thickLineColor = data.SelectionStyle != SelectionStyle.None ? Color.Orange : AppearanceHelper.GetColor(instance, data.Scene.VisualOverrides);
                Gx.Device.BeginThickLine(false, scene.IsClipping);
                Gx.Device.DrawThickPolyLine(penStrokePoints, -3, thickLineColor);
                Gx.Device.EndThickLine();
                Gx.Device.SetDepthState(depthState);
            }

            bool isDraft = penStroke.Parent is ISketch && penStroke.Parent.IsDraftingSketch;
            rendering.DrawRendering(scene, null, data.SelectionStyle, scene.HostWindow.NextSelectionType == SelectionType.Secondary, isDraft,
                Color.Empty, scene.AdjustSketchColor, out _, out _);

            // Since && binds tighter than ||, sprites appear for a selected construction stroke,
            // or for a two-point stroke whose points coincide, for example both at (1,2,0), which
            // would otherwise have no visible length.
            if ((data.SelectionStyle != SelectionStyle.None && penStroke.IsConstruction) || penStrokePoints.Length == 2 && penStrokePoints[0] == penStrokePoints[1])
            {
                SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallSmallColored.png", penStrokePoints[0], Vector.Zero, rendering.Color);
                SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallSmallColored.png", penStrokePoints[penStrokePoints.Length - 1], Vector.Zero, rendering.Color);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IPenStroke penStroke = (IPenStroke)subject;
            if (CursorRay.IsSelectPolyline(cursorRay, penStroke.Points, out Point3D point) == true)
                return new SelectionHit(subject, point, cursorRay.Ray);

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

#endregion

        /// <summary>
        /// Presents the single polyline as a collection holding one collection holding one array;
        /// Count is fixed at 1, Center is null and every flag reports false.
        /// </summary>
        class PenStrokeRendering: ReadOnlyCollection<ICollection<Point3D[]>>, IObjectPolylineData
        {
            readonly Point3D[] polyline;
            public PenStrokeRendering(Point3D[] polyline) { this.polyline = polyline; }

            public override IEnumerator<ICollection<Point3D[]>> GetEnumerator()
            {
                yield return new Point3D[][] { polyline };
            }

            public override int Count
            {
                get { return 1; }
            }

            public Point3D? Center
            {
                get { return null; }
            }

            public Point3D[] Polyline
            {
                get { return polyline; }
            }

            public bool IsConstruction
            {
                get { return false; }
            }

            public bool IsBeam
            {
                get { return false; }
            }

            public bool IsPoint
            {
                get { return false; }
            }

            public bool HasCenter
            {
                get { return false; }
            }
        }
    }
}
