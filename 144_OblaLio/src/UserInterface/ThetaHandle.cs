/*
 * Drag handle at the tip of a SphericalCoordinatesVector that edits its Theta and magnitude within
 * the Theta plane. UpdateDragLocation intersects the cursor ray with that plane. With allowRotate,
 * it sets the magnitude from the hit distance capped at maxMagnitude and sets Theta from the hit
 * point. It then snaps Theta to lines cut by snapNormals and to snapDirections that share the
 * current or opposite Phi. Without allowRotate, only the length along the current direction
 * changes and no snapping happens. DrawHandle draws the vector, a line out to maxMagnitude and,
 * while selected, the rotation circle and the plane.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public class ThetaHandle : VectorHandle
    {
        private SphericalCoordinatesVector spherical;
        private Color color;
        private ICollection<Direction> snapDirections;
        private ICollection<Direction> snapNormals;
        /// <summary>
        /// Cap on the vector length; it is also the radius of the rotation circle and scales the
        /// ghost plane.
        /// </summary>
        private double maxMagnitude;
        /// <summary>
        /// When false, dragging changes only the magnitude.
        /// </summary>
        private bool allowRotate;

        public ThetaHandle(IInteractionWindow window, SphericalCoordinatesVector spherical, ICollection<Direction> snapDirections, ICollection<Direction> snapNormals, double maxMagnitude, Color color, bool allowRotate)
            : base(window, spherical.Frame.Origin)
        {
            this.spherical = spherical;
            this.snapDirections = snapDirections;
            this.snapNormals = snapNormals;
            this.maxMagnitude = maxMagnitude;
            this.color = color;
            this.allowRotate = allowRotate;
        }

        public override Point3D HandleLocation
        {
            get
            {
                // The handle is the vector tip, so it moves with both direction and length.
                return spherical.Frame.Origin + spherical.Vector;
            }
        }

        public override void UpdateDragLocation(ILine cursorRay)
        {
            IPlane plane = spherical.ThetaPlane;
            if (!plane.TryGetPointInPlane(cursorRay, out Point3D point))
            {
                return;
            }
            // location is the base point, which the constructor sets to the frame origin.
            Vector pointRelativeToOrigin = point - location;
            Direction raydirection = pointRelativeToOrigin.Direction;
            // A hit exactly at the origin has no direction, so the drag is ignored.
            if (raydirection.IsZero)
            {
                return;
            }

            ParamUV param;

            if (allowRotate)
            {
                spherical.Magnitude = pointRelativeToOrigin.Magnitude;
                // Distances within LengthAccuracy of maxMagnitude or beyond are set to exactly
                // maxMagnitude; with a cap of 10, a hit at 12 gives 10.
                if (spherical.Magnitude >= maxMagnitude - Accuracy.LengthAccuracy)
                {
                    spherical.Magnitude = maxMagnitude;
                }
                param = plane.ProjectPoint(point).Param;
                // Atan2(U, V) measures Theta from the plane's V axis toward U, the reverse
                // argument order of PhiHandle: U = 0, V = 1 gives 0, and U = 1, V = 0 gives π/2.
                spherical.Theta = Math.Atan2(param.U, param.V);
                // Theta Snaps
                foreach (Direction normal in snapNormals)
                {
                    // The cross product with the plane normal lies in the Theta plane,
                    // perpendicular to the snap normal; it is zero when the normal is parallel to
                    // the plane's normal.
                    Direction projNormal = Vector.Cross(normal, spherical.ThetaPlane.DirZ).Direction;
                    if (!projNormal.IsZero)
                    {
                        Vector tangent = Vector.Cross(projNormal, spherical.Vector.Direction);
                        // The cross magnitude is the sine of the angle between the vector and that
                        // in-plane line, so snapping happens when the vector is close to either
                        // end of it.
                        if (tangent.Magnitude < snapThreshold)
                        {
                            // The dot product's sign picks the end of the line on the vector's
                            // side; a zero sign skips this normal.
                            int toCenterSign = Math.Sign(Vector.Dot(spherical.Vector, projNormal));
                            if (toCenterSign != 0)
                            {
                                SphericalCoordinatesVector normalVector = new SphericalCoordinatesVector(spherical.Frame, toCenterSign * projNormal);
                                double normalPhi = AngleHelper.ClampAround(normalVector.Phi, spherical.Phi);
                                // Phi is left as it is, so when the snapped direction's Phi is
                                // more than π/2 from the current Phi its Theta is used negated
                                // (sign -1).
                                int sign = Math.Sign(Math.PI / 2 - Math.Abs(normalPhi - spherical.Phi));
                                spherical.Theta = sign * normalVector.Theta;
                            }
                        }
                    }
                }
            }
            else
            {
                // gamma is the signed length of the hit point along the current direction.
                double gamma = Vector.Dot(pointRelativeToOrigin, spherical.Vector.Direction);
                // A hit behind the origin turns Theta by π, reduced around 0, and makes the length
                // positive; gamma -3 gives the flipped direction with magnitude 3.
                if (gamma < -Accuracy.LengthAccuracy)
                {
                    spherical.Theta = AngleHelper.ClampAround(spherical.Theta + Math.PI, 0);
                    gamma = -gamma;
                }
                // The length is kept between LengthAccuracy and maxMagnitude, so the vector never
                // shrinks to zero.
                if (gamma < Accuracy.LengthAccuracy)
                {
                    gamma = Accuracy.LengthAccuracy;
                }
                if (gamma > maxMagnitude - Accuracy.LengthAccuracy)
                {
                    gamma = maxMagnitude;
                }
                spherical.Magnitude = gamma;
                // Returning here skips the direction snaps below.
                return;
            }


            foreach (Direction dir in snapDirections)
            {
                // Each snap direction is expressed in the same frame so its Phi and Theta can be
                // compared with the current ones.
                SphericalCoordinatesVector snapPhi = new SphericalCoordinatesVector(spherical.Frame, 1.0 * dir);

                double phiAbove = AngleHelper.ClampAround(snapPhi.Phi, spherical.Phi);
                double phiBelow = AngleHelper.ClampAround(snapPhi.Phi + Math.PI, spherical.Phi);

                // The four candidates are the snap Theta, that Theta plus π, its negation and π
                // minus it, each reduced around the current Theta.
                double thetaAbove = AngleHelper.ClampAround(snapPhi.Theta, spherical.Theta);
                double thetaAboveNeg = AngleHelper.ClampAround(snapPhi.Theta + Math.PI, spherical.Theta);
                double thetaBelow = AngleHelper.ClampAround(-snapPhi.Theta, spherical.Theta);
                double thetaBelowNeg = AngleHelper.ClampAround(Math.PI - snapPhi.Theta, spherical.Theta);

                // Snapping needs the snap direction's Phi to equal the current Phi, or the
                // opposite Phi (snap Phi + π) for the negated candidates.
                bool onPhi = Accuracy.EqualDoubles(spherical.Phi, phiAbove);
                bool onOppositePhi = Accuracy.EqualDoubles(spherical.Phi, phiBelow);
                bool nearThetaAbove = Math.Abs(spherical.Theta - thetaAbove) < snapThreshold;
                bool nearThetaAboveNeg = Math.Abs(spherical.Theta - thetaAboveNeg) < snapThreshold;
                bool nearThetaBelow = Math.Abs(spherical.Theta - thetaBelow) < snapThreshold;
                bool nearThetaBelowNeg = Math.Abs(spherical.Theta - thetaBelowNeg) < snapThreshold;

                // The checks run without else, so a later match overrides an earlier one, and a
                // later snap direction overrides earlier directions.
                if (onPhi && nearThetaAbove)
                {
                    spherical.Theta = thetaAbove;
                }
                if (onPhi && nearThetaAboveNeg)
                {
                    spherical.Theta = thetaAboveNeg;
                }

                if (onOppositePhi && nearThetaBelow)
                {
                    spherical.Theta = thetaBelow;
                }
                if (onOppositePhi && nearThetaBelowNeg)
                {
                    spherical.Theta = thetaBelowNeg;
                }
            }

        }

        public override void DrawHandle(IGraphics graphics, double pixelSize)
        {
            graphics.DrawCylinder(location, HandleLocation, ThickCylinderRadius(pixelSize), color);

            // farHandle is where the tip would be at maxMagnitude along the current direction; the
            // connecting line is skipped once the tip reaches it.
            Point3D farHandle = location + maxMagnitude * spherical.Vector.Direction;
            if (HandleLocation != farHandle)
            {
                graphics.DrawPolyline(new LineSegment(HandleLocation, farHandle).GetPolyline(PolylineAccuracy.Low), true, myGray);
            }
            graphics.DrawSphere(HandleLocation, SphereRadius(pixelSize), Color.GreenYellow);
            if (selected)
            {
                if (allowRotate)
                {
                    // A full circle of radius maxMagnitude about the Theta plane normal is drawn
                    // only when rotation is allowed.
                    Point3D[] polyline = new Circle(location, spherical.ThetaPlane.DirZ, maxMagnitude).GetPolyline(Interval.CreatePositive(0, 2 * Math.PI), (PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
                    graphics.DrawPolyline(polyline, true, myGray);
                }
                RotateToolHandle.RenderGhostPlane(graphics, spherical.ThetaPlane, 1.2 * maxMagnitude);
            }
        }
    }
}
