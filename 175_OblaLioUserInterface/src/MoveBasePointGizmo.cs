/*
 * Two gizmos let the user edit a group of dimensions by picking a handle: one moves their shared
 * base point, the other turns their reference direction. Each is built through StartReanchor,
 * which adds it to its parent only when it has at least one dimension. Each calls ExitReanchor
 * when its handle cannot be built, or when the cursor misses it while no mouse operation is
 * running. Pick zones and drawn handles use sizes given in pixels and scaled by the pixel size, so
 * the handle stays the same on screen at any zoom. SetPosition applies a picked point to every
 * dimension, and GetInitialState and RestoreInitialState save and put back the value being edited.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Moves the base point of every dimension in the group to the picked point. The handle sits at
    /// the group's location.
    /// </summary>
    public class MoveBasePointGizmo : UIDimensionChangingGizmo
    {
        protected MoveBasePointGizmo(UIDimension firstDimension, bool separate)
            : base(firstDimension, separate)
        {
        }
		
		/// <summary>
		/// Saves the group's current location as the base point to restore. It reads the nullable
		/// location's Value, so a location must exist when this is called.
		/// </summary>
		protected override object GetInitialState()
        {
            return UIDimensionChangingGizmo.GetLocation(Dimensions).Value;
        }
		
        /// <summary>
        /// Puts the one saved point back as the base point of every dimension, so they all share it
        /// again.
        /// </summary>
        protected override void RestoreInitialState(object state)
        {
            foreach (UIDimension dimension in Dimensions)
            {
                dimension.TrySetBasePoint((Point3D)state);
            }
        }
		
		/// <summary>
		/// Creates the gizmo and keeps it only if its Dimensions has at least one member. The loop
		/// breaks on the first member, so it tests for emptiness without counting the whole
		/// sequence. When Dimensions is empty the gizmo is never added to Parent, and callers get
		/// null.
		/// </summary>
		public static MoveBasePointGizmo StartReanchor(UIDimension firstDimension, bool separate)
        {
            MoveBasePointGizmo gizmo = new MoveBasePointGizmo(firstDimension, separate);
            bool hasMore = false;
            foreach (UIDimension dimension in gizmo.Dimensions)
            {
                hasMore = true;
                break;
            }
            if (hasMore)
            {
                gizmo.Parent.Add(gizmo);
                return gizmo;
            }
            else
            {
                return null;
            }
        }
		
		public override bool SupportsOperation(UIDimension dimension)
        {
            // Only dimensions that allow reanchoring qualify for this gizmo.
            return dimension.AllowReanchoring;
        }
		
		/// <summary>
		/// Hits are tested only in the primary view. The pick radius is 10 pixels in world units:
		/// with a PixelSize of 0.002 a hit must lie within 0.02 of the location.
		/// </summary>
		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (!renderer.IsPrimaryView)
                return SelectionHit.Empty;

            Point3D? location = UIDimensionChangingGizmo.GetLocation(Dimensions);
            if (!location.HasValue)
            {
                // With no location there is nothing to drag, so the gizmo closes itself.
                this.ExitReanchor();
                return SelectionHit.Empty;
            }

            IPlane plane = CurrentContext.SketchingPlane;
            // With a sketching plane, and outside the grid tool, the cursor ray is intersected
            // with the plane. The hit point then lies in the plane, so dragging keeps the base
            // point on it.
            if (plane != null && !isMoveGridTool)
            {
                Point3D planePoint;
                if (plane.TryGetPointInPlane(cursorRay.Ray, out planePoint))
                {
                    if ((planePoint - location.Value).Magnitude < (10 * renderer.PixelSize))
                    {
                        return new SelectionHit(this, planePoint, cursorRay.Ray.ProjectPoint(planePoint).Param);
                    }
                }
            }
            else
            {
                // Without a plane, the location itself is projected onto the ray, and its nearest
                // ray point is tested against the same 10 pixel radius.
                ICurveEvaluation eval = cursorRay.Ray.ProjectPoint(location.Value);
                if ((eval.Point - location.Value).Magnitude < (10 * renderer.PixelSize))
                {
                    return new SelectionHit(this, eval.Point, eval.Param);
                }
            }
            // A miss while idle ends the gizmo. During a drag it stays alive even if the cursor
            // leaves the handle.
            if (this.MouseOperation == MouseOperation.None)
                this.ExitReanchor();

            return SelectionHit.Empty;
        }
		
		/// <summary>
		/// Every dimension gets the same base point, and it records what was picked as its start
		/// anchor. Failed TrySetBasePoint calls are ignored, and the method still reports success.
		/// </summary>
		protected override bool SetPosition(Point3D planePoint, IEvaluation selected)
        {
			foreach (UIDimension dimension in Dimensions)
            {
                dimension.TrySetBasePoint(planePoint);
                dimension.StartAnchorSelection = selected;
            }
            return true;
        }
		
		/// <summary>
		/// Draws a 10 pixel circle in the sketching plane, which matches the pick radius. Without a
		/// plane it draws a 5 pixel sphere. It returns false when there is no location to draw at.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Point3D? location = UIDimensionChangingGizmo.GetLocation(Dimensions);
            if (!location.HasValue)
                return false;

            IPlane plane = CurrentContext.SketchingPlane;
            if (plane != null)
            {
                ICircle circle = new Circle(location.Value, plane.DirZ, pixelSize * 10);
                render.DrawLine(((ICurve)circle).GetPolyline(circle.Parameterization.Range, PolylineAccuracy.Default), LineAppearance.MirrorPlaneBorder);
            }
            else
            {
                render.DrawSphere(location.Value, pixelSize * 5, Color.Khaki, DepthBuffer.Normal, false, false, false);
            }
            return true;
        }

        public override void ExitReanchor()
        {
            base.ExitReanchor<MoveBasePointGizmo>();
        }
    }

    /// <summary>
    /// Turns the reference direction of the group's dimensions toward the picked point. The handle
    /// is a short line leaving the location along the current direction.
    /// </summary>
    public class ChangeReferenceAngleGizmo : UIDimensionChangingGizmo
    {
        protected ChangeReferenceAngleGizmo(UIDimension firstDimension, bool separate)
            : base(firstDimension, separate)
        {
        }
		
		/// <summary>
		/// Same emptiness test as the base point gizmo. It returns null and adds nothing when no
		/// dimension qualifies.
		/// </summary>
		public static ChangeReferenceAngleGizmo StartReanchor(UIDimension firstDimension, bool separate)
        {
            ChangeReferenceAngleGizmo gizmo = new ChangeReferenceAngleGizmo(firstDimension, separate);
            bool hasMore = false;
            foreach (UIDimension dimension in gizmo.Dimensions)
            {
                hasMore = true;
                break;
            }
            if (hasMore)
            {
                gizmo.Parent.Add(gizmo);
                return gizmo;
            }
            else
            {
                return null;
            }
        }
		
		protected override bool SetPosition(Point3D planePoint, IEvaluation selected)
        {
			Point3D? location = UIDimensionChangingGizmo.GetLocation(Dimensions);
            // A point equal to the location would give no direction, so the pick is rejected.
            if (!location.HasValue || location==planePoint)
                return false;
            Direction direction = (planePoint - location.Value).Direction;
			
			// When the pick is not a segment point, a single straight curve lying parallel to the
			// common plane snaps the direction onto that line. The sign is chosen to stay on the
			// cursor's side: a negative dot product flips the line's direction.
			ISegmentPoint seg= selected as ISegmentPoint;
            if (seg==null)
            {
                ITrimmedCurve curve = ((IEnumerable<ITrimmedCurve>)ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, selected)).SingleMemberOrDefault();
                IPlane plane = UIDimensionHelper.GetCommonPlane(Dimensions, isMoveGridTool);
                if (curve != null && plane != null)
                {
                    ILine geometry = curve.GetGeometry<ILine>();
                    if (geometry != null)
                    {
                        if (geometry.Direction.IsPerpendicularTo(plane.DirZ))
                        {
                            if (Accuracy.LengthIsNegative(Vector.Dot(geometry.Direction, direction)))
                            {
                                direction = -geometry.Direction;
                            }
                            else
                            {
                                direction = geometry.Direction;
                            }
                        }
                    }
                }
            }
            Matrix xform = null;
            bool reverseDirection = false;

            // The group's current direction is compared with the new one to find how to carry each
            // directed distance along. When the two match, nothing changes.
            Direction currentBaseDirection = GetDirection(CurrentlyCoincidentDimensions);

            if (!currentBaseDirection.IsZero)
            {
                if (direction == currentBaseDirection)
                    return true;

                Direction axis = Vector.Cross(currentBaseDirection, direction).Direction;
                // The two directions are unequal and their cross product is zero, so they point
                // opposite ways, and a simple reversal replaces the rotation.
                if (axis.IsZero)
                {
                    reverseDirection = true;
                }
                else
                {
                    double angle;
                    if (!Vector.TryGetAngleBetween(currentBaseDirection, direction, out angle))
                        return true;

                    // The rotation turns the current direction onto the new one about an axis
                    // through the location. The same matrix is later applied to each directed
                    // distance.
                    xform = Matrix.CreateRotationAboutAxis(new Line(location.Value, axis), angle);
                }
            }

            // Directed distances are rotated or reversed from their own direction, so their
            // relative angles survive. Other dimensions, or all of them when there is no current
            // direction, get the new direction directly.
            foreach (UIDimension dimension in Dimensions)
            {
                DirectedDistanceUIDimensionGeometry directedDistance = dimension.Geometry as DirectedDistanceUIDimensionGeometry;
                if (directedDistance != null && (xform != null || reverseDirection))
                {
                    Direction newDir;
                    if (xform != null)
                    {
                        newDir = xform * directedDistance.Direction;
                    }
                    else
                    {
                        newDir = -directedDistance.Direction;
                    }
                    dimension.TrySetDirection(newDir, false);
                }
                else
                {
                    dimension.TrySetDirection(direction, false);
                }
            }
            return true;
        }
		
		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            if (!renderer.IsPrimaryView)
                return SelectionHit.Empty;

            // The pick target is the same two-point handle that Render draws. An empty handle
            // means there is no location or direction, so the gizmo closes.
            Point3D[] pts = ChangeReferenceAngleGizmo.GetPolyline(renderer.PixelSize, CurrentlyCoincidentDimensions);
            if (pts.Length == 0)
            {
                this.ExitReanchor();
                return SelectionHit.Empty;
            }

            Point3D point;
            if (CursorRay.IsSelectPolyline(cursorRay, pts, out point))
            {
                return new SelectionHit(this, point, cursorRay.Ray.ProjectPoint(point).Param);
            }
            // As with the base point gizmo, a miss closes the gizmo only when no mouse operation
            // is running.
            if (this.MouseOperation == MouseOperation.None)
                this.ExitReanchor();

            return SelectionHit.Empty;
        }
		
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Returns false without drawing when the handle is empty. A highlighted handle is
            // drawn through HighLightLine rather than as a plain 5 pixel line.
            Point3D[] pts = ChangeReferenceAngleGizmo.GetPolyline(render.PixelSize, CurrentlyCoincidentDimensions);
            if (pts.Length == 0)
                return false;

            if (!highLight)
            {
                render.DrawLine(pts, 5, Color.Blue, false);
            }
            else
            {
                render.HighLightLine(pts, Color.Blue, RenderingType.Picked);
            }
            return true;
        }
		
		/// <summary>
		/// The handle runs along the direction from 10 pixels out back to the extension line
		/// offset. With a pixelSize of 0.01 and an offset of 3 pixels, the points lie 0.1 and 0.03
		/// from the location. The first dimension's appearance supplies the offset.
		/// </summary>
		public static Point3D[] GetPolyline(double pixelSize, IEnumerable<UIDimension> dimensions)
        {			
			Point3D? location = UIDimensionChangingGizmo.GetLocation(dimensions);
            if (!location.HasValue)
                return new Point3D[0];

            Direction direction = GetDirection(dimensions);
            if (direction.IsZero)
                return new Point3D[0];

            double pixelOffset = dimensions.GetFirstMember().DimensionAppearance.ExtensionPixelLineOffset * pixelSize;
            double lineLength = 10 * pixelSize;


            return new Point3D[]
            {
                location.Value + lineLength * direction,
                location.Value + pixelOffset * direction,
            };
        }
		
		public override bool SupportsOperation(UIDimension dimension)
        {
            return dimension.AllowChangingReferenceDirection;
        }

        public override void ExitReanchor()
        {
            base.ExitReanchor<ChangeReferenceAngleGizmo>();
        }
		
		/// <summary>
		/// Returns the direction of the first dimension that is a directed distance or an angle;
		/// for any other kind it returns Direction.Zero.
		/// </summary>
		public static Direction GetDirection(IEnumerable<UIDimension> dimensions)
        {
            foreach (UIDimension dimension in dimensions)
            {
                DirectedDistanceUIDimensionGeometry directedDistance;
                directedDistance = dimension.Geometry as DirectedDistanceUIDimensionGeometry;
                if (directedDistance != null)
                {
                    // The base-to-target vector is projected onto the dimension's direction, so
                    // the result points toward the target's side. With a direction of (1,0,0) and
                    // a vector of (-2,1,0), the dot product is -2 and the result is (-1,0,0).
                    Vector dimVector = Vector.Dot(dimension.TargetPoint - dimension.BasePoint, directedDistance.Direction) * directedDistance.Direction;
                    return dimVector.Direction;
                }

                AngleUIDimensionGeometry angleDimension;
                angleDimension = dimension.Geometry as AngleUIDimensionGeometry;
                if (angleDimension != null)
                {
                    return angleDimension.Direction;
                }
            }
            return Direction.Zero;
        }
		
		protected override object GetInitialState()
        {
            // Each dimension's own direction is saved, so restoring keeps their relative angles.
            // Dimensions of other kinds save the common direction, or Direction.Zero if none.
            Direction common = ChangeReferenceAngleGizmo.GetDirection(Dimensions);
            Dictionary<UIDimension, Direction> directions = new Dictionary<UIDimension, Direction>();
            foreach (UIDimension dimension in Dimensions)
            {
                DirectedDistanceUIDimensionGeometry directedDistance = dimension.Geometry as DirectedDistanceUIDimensionGeometry;
                AngleUIDimensionGeometry angleDimension = dimension.Geometry as AngleUIDimensionGeometry;
                if (directedDistance != null)
                    directions[dimension] = directedDistance.Direction;
                else if (angleDimension != null)
                    directions[dimension] = angleDimension.Direction;
                else
                    directions[dimension] = common;
            }
            return directions;
        }
		
		/// <summary>
		/// A dimension missing from the saved map keeps its current direction.
		/// </summary>
		protected override void RestoreInitialState(object state)
        {
            foreach (UIDimension dimension in Dimensions)
            {
                Direction direction;
                if (((Dictionary<UIDimension, Direction>)state).TryGetValue(dimension, out direction))
                    dimension.TrySetDirection(direction, false);
            }
        }
    }
}
