/*
 * Drag handle that edits only the Phi angle of the SphericalCoordinatesVector it is given. During
 * a drag, the cursor ray is intersected with the Phi plane. The hit point's angle in that plane
 * becomes Phi, which is then pulled onto a precomputed snap angle if one is within snapThreshold.
 * The handle sits at a fixed distance from the frame origin along the azimuthal direction.
 * DrawHandle reads the same spherical state to draw it, and while selected also draws the Phi
 * plane and an arc to the frame X direction.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class PhiHandle : VectorHandle
    {
        private SphericalCoordinatesVector spherical;
        /// <summary>
        /// Fixed distance of the handle from the frame origin; it also scales the ghost plane.
        /// </summary>
        private double size;

        private ICollection<double> snapPhis;

        public PhiHandle(IInteractionWindow window, SphericalCoordinatesVector spherical, ICollection<Direction> snapDirections, double size)
            : base(window, spherical.Frame.Origin)
        {
            this.spherical = spherical;
            this.size = size;
            // Each snap direction is turned into its Phi, measured in the Phi plane as
            // UpdateDragLocation measures the cursor.
            snapPhis = new List<double>();
            IPlane plane = spherical.PhiPlane;
            foreach (Direction direction in snapDirections)
            {
                ParamUV param = plane.ProjectPoint(spherical.Frame.Origin + direction).Param;
                snapPhis.Add(Math.Atan2(param.V, param.U));
            }
        }

        public override Point3D HandleLocation
        {
            get
            {
                // Because the distance is always size, only Phi moves this handle; the vector's
                // magnitude plays no part in where it appears.
                return spherical.Frame.Origin + size * spherical.AzmuthalDirection;
            }
        }

        public Vector Vector
        {
            get
            {
                return spherical.Vector;
            }
        }

        public override void UpdateDragLocation(ILine cursorRay)
        {
            IPlane plane = spherical.PhiPlane;

            // A ray that misses the plane leaves Phi as it was.
            if (!plane.TryGetPointInPlane(cursorRay, out Point3D point))
            {
                return;
            }

            ParamUV param = plane.ProjectPoint(point).Param;
            // Atan2(V, U) measures from the plane's U axis, giving a value in (-π, π]; a hit at U
            // = 0, V = 1 gives π/2.
            spherical.Phi = Math.Atan2(param.V, param.U);

            // There is no break, so when several snap angles are in range the last one in the
            // collection wins.
            foreach (double snapPhi in snapPhis)
            {
                if (Math.Abs(snapPhi - spherical.Phi) < snapThreshold)
                {
                    spherical.Phi = snapPhi;
                }
            }
        }

        public override void DrawHandle(IGraphics graphics, double pixelSize)
        {
            graphics.DrawSphere(HandleLocation, SphereRadius(pixelSize), myGray);

            if (spherical.Frame.Origin != HandleLocation)
            {
                graphics.DrawPolyline(new LineSegment(spherical.Frame.Origin, HandleLocation).GetPolyline(PolylineAccuracy.Low), true, myGray);
            }
            if (selected)
            {
                RotateToolHandle.RenderGhostPlane(graphics, spherical.PhiPlane, 1.2 * size);
                Direction dirToHandle = (HandleLocation - spherical.Frame.Origin).Direction;
                // a × (b × a) keeps the part of DirX perpendicular to the handle direction; it is
                // zero when DirX is parallel to that direction, and then no arc is drawn.
                Direction projDirX = Vector.Cross(dirToHandle, Vector.Cross(spherical.Frame.DirX, dirToHandle)).Direction;
                if (!projDirX.IsZero)
                {
                    // Parameter 0 lies along the handle direction; a radius of 33 times pixelSize
                    // keeps the arc the same size on screen.
                    ICurve circle = new Circle(location,
                        dirToHandle,
                        projDirX,
                    pixelSize * 33);
                    // The arc runs from the handle direction to DirX, a quarter turn when the two
                    // are perpendicular.
                    double maxParam = AngleHelper.GetAngle(dirToHandle, spherical.Frame.DirX);
                    Point3D[] polyline = circle.GetPolyline(Interval.CreatePositive(0, maxParam), (PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
                    graphics.DrawPolyline(polyline, false, myGray);
                }
            }
        }
    }
}
