using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw methods for <see cref="TransientPoint"/>.
    /// </summary>
    [Extension(typeof(TransientPoint))]
    public class TransientPointDrawMethods : TransientGeometryDrawMethodsBase, IDrawMethods
    {
        /// <summary>
        /// Renders the subject.
        /// </summary>
        /// <param name="data">Data simplifying access to the most commonly required parameters of the draw methods.</param>
        public override void Draw(DrawMethodsParams data)
        {
            TransientPoint origin = data.Master as TransientPoint;
            DrawPoint(data, origin.Origin);
        }

        /// <summary>
        /// Returns the selection polylines for a TransientPoint.
        /// </summary>
        /// <param name="subject">The <see cref="IEvaluation"/> to return the selection polylines for.</param>
        /// <param name="sectionPlane">The section plane.</param>
        /// <param name="crossSize">The size of the selection cross hair.</param>
        protected override IEnumerable<Point3D[]> GetSelectionPolylines(IEvaluation subject, IPlane sectionPlane, double crossSize)
        {
            // A point is selectable through a single-point polyline. It does not depend on the
            // section plane or the cross size.
            yield return new Point3D[] { ((TransientPoint)subject).Origin };
        }

        /// <summary> 
        ///  returns the ICurves to draw where the <see cref="TransientPoint"/>
        ///  lies on the given IPlane section plane
        /// </summary>
        /// <param name="evaluation">TransientPoint to intersect.</param> 
        /// <param name="plane">Section plane to intersect.</param>
        /// <returns>A collection holding a point curve, or an empty collection if the <see cref="TransientPoint"/> does not lie on the plane.</returns>
        public override ICollection<ITrimmedCurve> GetCrossSectionCurves(IEvaluation evaluation, IPlane plane)
        {
            TransientPoint transientPoint = (TransientPoint) evaluation;
            // The point is reported only when it lies on the section plane, and it is wrapped as a
            // degenerate point curve.
            if (plane.ContainsPoint(transientPoint.Origin))
                return ArrayHelper.Array<ITrimmedCurve>(TrimmedCurve.Create(new PointGeometryCurve(transientPoint.Origin)));
            return EmptyCollection<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// Draws an origin point.
        /// </summary>
        /// <param name="data">Data simplifying access to the most commonly required parameters of the draw methods.</param>
        /// <param name="point">The 3D position of the origin.</param>
        public static void DrawPoint(DrawMethodsParams data, Point3D point)
        {
            // Without a cursor ray in the scene, nothing is drawn, not even the black outline
            // circle.
            if (data.Scene.CursorRay == null)
                return;
            // The marker size is in screen pixels, so the point keeps the same on-screen size at
            // any zoom. The base radius is 2.5 pixels.
            double size = data.Scene.PixelSize * 2.5;
            // The circle faces the viewer. Its normal is the screen Z direction, brought into the
            // subject's own coordinates below.
            Direction dir = data.Scene.ScreenDirZ;
            // An explicit transform takes precedence. Without one, the occurrence's transform from
            // the master is used instead, when present.
            if (data.Transform == null)
            {
                ITransformOcc transformOcc = data.Occurrence as ITransformOcc;
                if (transformOcc != null)
                    dir = transformOcc.TransformFromMaster.Inverse * dir;
            }
            else if (!data.Transform.IsIdentity)
                dir = data.Transform.Inverse * dir;

            if (data.SelectionStyle.Type != SelectionType.None)
            {
                System.Drawing.Color c = System.Drawing.Color.Green;
                bool hoverPreselection = ((int)data.Scene.HostWindow.NextSelectionType & (2)) != 0;
                if (data.SelectionStyle.IsSecondary | (hoverPreselection))
                {
                    c = System.Drawing.Color.FromArgb(150, System.Drawing.Color.Blue);
                }
                // A selected or preselected marker is 1.4 times larger, for example 2.5 × 1.4 =
                // 3.5 pixels. The outline circle below uses this enlarged size too.
                size *= 1.4;
                data.Scene.DrawFilledCircle(c, size, point, dir);
            }

            // The black outline circle is drawn last so that it stays visible over the filled
            // circle.
            data.Scene.DrawCircle(System.Drawing.Color.Black, size, point, dir, false, 1);
        }
    }
}
