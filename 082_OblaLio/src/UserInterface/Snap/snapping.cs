/*
 * Supplies snap providers and the snap instances they create for interacting with solid geometry.
 * Each provider's Snap method takes the candidate under the cursor plus the reference face, plane,
 * axis or value in SnapInfo, runs a chain of geometric filters, and yields at most one instance.
 * Instances are cached in the provider's instances table, keyed by the face or edge, so repeated
 * calls reuse them. Each instance holds its snap point, candidate and display geometry (often a
 * plane with a UV extent) and renders itself. Clone copies an instance, and ConvertToContext and
 * ConvertToWindow rebuild it under the matching IInteractionContext transform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface.Snap
{
    #region Axis Parallel Snap

    /// <summary>
    /// An instance of a snap where two lines or circles in a parallel plane are matched.
    /// </summary>
    internal class SnapAxisParallelInstance : SnapInstanceWithSnapType
    {
        /// <summary>
        /// Display plane through the snap point, oriented by the reference plane's normal; Render
        /// draws it over extent.
        /// </summary>
        private readonly IPlane plane;
        /// <summary>
        /// Axis segment drawn as a cylinder-axis line; the building constructor fills two points
        /// and the conversion constructor keeps the same count.
        /// </summary>
        private readonly Point3D[] endPoints;
        /// <summary>
        /// Region of plane to draw, in the plane's UV parameters.
        /// </summary>
        private readonly BoxUV extent;

        /// <summary>
        /// Copy constructor: plane, the endPoints array and extent are the same references as in
        /// other, not duplicates, so both instances see the same array.
        /// </summary>
        public SnapAxisParallelInstance(SnapAxisParallelInstance other)
            : base(other.SnapPoint, other.Category)
        {
            this.SnapType = other.SnapType;
            Candidate = other.Candidate;
            plane = other.plane;
            endPoints = other.endPoints;
            extent = other.extent;
        }

        /// <summary>
        /// Conversion constructor: picks the window or context matrix once and applies it to the
        /// candidate, plane, each endpoint and the extent, keeping every part in the same space as
        /// newSnapPoint.
        /// </summary>
        public SnapAxisParallelInstance(SnapAxisParallelInstance other, 
                                        Point3D newSnapPoint, IInteractionContext context, 
                                        bool toWindow, 
                                        SnapCategory category)
            : base(newSnapPoint, category)
        {
            var transformationMatrix = toWindow ? context.TransformToWindow : context.TransformToContext;

            this.SnapType = other.SnapType;
            Candidate = toWindow ? other.Candidate.ConvertToWindow(context) : other.Candidate.ConvertToContext(context);

            // Transform the plane before the extent is rebuilt, because the new extent is
            // projected onto this transformed plane.
            this.plane = other.plane.CreateTransformedCopy(transformationMatrix);

            this.endPoints = new Point3D[other.endPoints.Length];
            for (int count = 0; count < endPoints.Length; ++count)
            {
                endPoints[count] = transformationMatrix * other.endPoints[count];
            }

            // Only two corners, [0,0] and [1,1], are mapped. Each is evaluated on the old plane,
            // moved by the matrix, then projected onto the new plane, and the box is rebuilt from
            // those two parameter pairs.
            var minExtent = transformationMatrix * other.plane.Evaluate(other.extent[0, 0]).Point;
            var maxExtent = transformationMatrix * other.plane.Evaluate(other.extent[1, 1]).Point;
            this.extent = new BoxUV(plane.ProjectPoint(minExtent).Param, plane.ProjectPoint(maxExtent).Param);
        }

        public SnapAxisParallelInstance(SnapInfo snapInfo, 
                                        Point3D snapPoint, 
                                        Point3D axisStart, Point3D axisEnd, 
                                        SnapFaceCandidate referenceFace,
                                        IPlane referencePlane,
                                        SnapCategory category) : 
            base(snapPoint, category)
        {
            this.SnapType = SnapType.AxisParallel;
            Candidate = snapInfo.Candidate;
            // The plane passes through the snap point and shares the reference plane's normal, so
            // it is parallel to the reference plane.
            plane = new Plane(snapPoint, referencePlane.DirZ);

            endPoints = new Point3D[2];
            endPoints[0] = axisStart;
            endPoints[1] = axisEnd;
            // Start the box from the first axis end and unite it with the second, so the drawn
            // plane always spans the axis.
            extent = new BoxUV(plane.ProjectPoint(endPoints[0]).Param);
            extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(endPoints[1]).Param));

            // With a reference face, its bounding-box corners are also included so the plane
            // covers both axis and face; without one, only the reference plane's origin is added.
            if (referenceFace != null)
            {
                var corners = referenceFace.GetBoundingBox(Matrix.Identity).Corners;
                foreach (var cornerPoint in corners)
                {
                    extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(cornerPoint).Param));
                }
            }
            else
            {
                extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(referencePlane.Origin).Param));
            }

            // Margin is 15% of the smaller span. For spans of 10 in U and 4 in V, offset =
            // min(1.5, 0.6) = 0.6, and both intervals are inflated by 0.6.
            var offset = Math.Min(extent.IntervalU.Span * 0.15, extent.IntervalV.Span * 0.15);
            var u = extent.IntervalU.Inflate(offset);
            var v = extent.IntervalV.Inflate(offset);
            extent = new BoxUV(u, v);
        }

        /// <summary>
        /// The plane is drawn only when set, and the axis line is drawn after it.
        /// </summary>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            if (plane != null)
            {
                SnapHelper.DrawPlane(render, plane, extent);
            }

            render.DrawLine(endPoints, LineAppearance.CylinderAxis);
        }

        public override IHasCurve IntersectionTrack
        {
            get { return null; }
        }

        public override SnapInstance Clone()
        {
            return new SnapAxisParallelInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // The snap point is transformed here; the constructor transforms everything else with
            // the same context matrix.
            return new SnapAxisParallelInstance(this, context.TransformToContext * SnapPoint, context, false, Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapAxisParallelInstance(this, context.TransformToWindow * SnapPoint, context, true, Category);
        }

        /// <summary>
        /// No name for axis snaps.
        /// </summary>
        public override string Name
        {
            get { return string.Empty; }
        }
    }
    #endregion

    #region Snap Cylinder Radius
    /// <summary>
    /// Create a snap that locks to a cylinder's radius.
    /// </summary>
    internal class SnapCylinderRadius : SnapProvider, ISolidSnapProvider
    {
        /// <summary>
        /// Snaps a candidate cylinder whose radius matches the reference value from SnapInfo.
        /// </summary>
        public SnapCylinderRadius(IInteractionContext context) : base(context) { }

        /// <summary>
        /// Filters in order: a bounded face candidate, a reference face that differs from it, a
        /// nonzero reference value, and cylinders on both faces with different origins. Only then
        /// are the radii compared.
        /// </summary>
        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (snapInfo.Candidate == null) yield break;

            SnapFaceCandidate face = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            if (face == null) yield break;

            // Don't snap to the same face.
            if (snapInfo.ReferenceFace == null) yield break;
            // Faces are compared with ==, so a candidate equal to the reference face never snaps
            // to itself.
            if (face == snapInfo.ReferenceFace) yield break;

            // Avoid snapping to nonexistent spacings.
            if (snapInfo.ReferenceValue == 0) yield break;

            if (face.Surface is ICylinder == false) yield break;

            ICylinder lastReferenceCylinder = snapInfo.ReferenceFace.Surface as ICylinder;
            ICylinder candidateCylinder = face.Surface as ICylinder;
            if (lastReferenceCylinder == null || candidateCylinder == null) yield break;

            // Don't lock to cylinders with the same origin.
            if (lastReferenceCylinder.Origin == candidateCylinder.Origin) yield break;

            double refRadius = snapInfo.ReferenceValue;
            double candidateRadius = candidateCylinder.Radius;

            // Tolerance is half the hit distance. With reference radius 5 and HitDistance 0.4,
            // radii strictly between 4.8 and 5.2 match. Fillet candidates are rejected even when
            // the radius matches.
            if (Math.Abs(refRadius - candidateRadius) < (snapInfo.HitDistance / 2) && snapInfo.Candidate.IsFillet() == false)
            {
                yield return Instance(snapInfo.Candidate, face);
            }
        }

        /// <summary>
        /// One instance per face: an existing instance is returned as it is, so its candidate and
        /// radius are the ones recorded when it was first created.
        /// </summary>
        private SnapInstance Instance(SnapCandidate candidate, SnapFaceCandidate face)
        {
            SnapInstance instance;
            if (instances.TryGetValue(face, out instance))
            {
                return instance;
            }
            instance = new SnapCylinderRadiusInstance(candidate, face, Category);
            instances.Add(face, instance);
            return instance;
        }

        /// <summary>
        /// True: this provider needs the candidate's curve geometry.
        /// </summary>
        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            // Radius snaps are reported under the face-parallel category.
            get { return SnapCategory.SnapFaceParallel; }
        }

        public SnapType Type
        {
            get { return SnapType.CylinderRadius; }
        }
    }
    #endregion

    #region Snap Cylinder Radius Instance

    /// <summary>
    /// An instance of a snap where we try to match the radii of cylinders
    /// </summary>
    internal class SnapCylinderRadiusInstance : SnapInstance<SnapFaceCandidate>
    {
        /// <summary>
        /// Copy constructor: copies type, snapped face, radius value and candidate from other.
        /// </summary>
        public SnapCylinderRadiusInstance(SnapCylinderRadiusInstance other) : base(other.Category)
        {
            this.SnapType = other.SnapType;
            SnapObject = other.SnapObject;
            SnapValue = other.SnapValue;
            Candidate = other.Candidate;
        }

        /// <summary>
        /// Precondition: face.Surface must be an ICylinder, because Radius is read from the cast
        /// result with no null check; the provider checks this before creating an instance.
        /// </summary>
        public SnapCylinderRadiusInstance(SnapCandidate candidate, SnapFaceCandidate face, SnapCategory category) : base(category)
        {
            this.SnapType = SnapType.CylinderRadius;
            SnapObject = face;
            ICylinder cyl = face.Surface as ICylinder;
            // SnapValue holds the matched radius.
            SnapValue = cyl.Radius;
            Candidate = candidate;
        }

        #region SnapInstance<SnapFaceCandidate> Overrides

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // Highlights the candidate's evaluated face, but only while that face is not deleted.
            INominalFace face = Candidate.Eval as INominalFace;
            if (face.IsDeleted == false)
            {
                render.DrawFace(face, SelectionStyle.Highlight, false, true);
            }
        }

        public override IHasCurve IntersectionTrack
        {
            get { return null; }
        }

        public override SnapInstance Clone()
        {
            return new SnapCylinderRadiusInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // Rebuilds from the converted candidate and a transformed copy of the face, so
            // SnapValue is read again from the transformed cylinder's radius.
            return new SnapCylinderRadiusInstance(Candidate.ConvertToContext(context),
                                        SnapObject.CreateTransformedCopy(context.TransformToContext),
                                        Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapCylinderRadiusInstance(Candidate.ConvertToWindow(context),
                                        SnapObject.CreateTransformedCopy(context.TransformToWindow),
                                        Category);
        }

        /// <summary>
        /// No name for radius snaps.
        /// </summary>
        public override string Name
        {
            get { return string.Empty; }
        }
        #endregion
    }
    #endregion

    #region Snap Edge
    /// <summary>
    /// Snaps to an edge that runs parallel to the reference plane at a small nonzero offset from
    /// it, and keeps one updatable instance per edge.
    /// </summary>
    internal class SnapEdge : SnapProvider, ISolidSnapProvider
    {
        public SnapEdge(IInteractionContext context) : base(context) { }

        /// <summary>
        /// Needs an edge candidate and a reference plane. If there is no plane, one is built from
        /// the reference face's midpoint and normal.
        /// </summary>
        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (snapInfo.Candidate == null) yield break;

            SnapEdgeCandidate edge = snapInfo.Candidate.Bounded as SnapEdgeCandidate;
            SnapFaceCandidate referenceFace = snapInfo.ReferenceFace;
            if (edge == null) yield break;

            IPlane referencePlane = snapInfo.ReferencePlane;
            // Make a plane out of the reference face if we don't have one.
            if (referencePlane == null && snapInfo.ReferenceFace != null)
                referencePlane = new Plane(referenceFace.MidPoint, referenceFace.Normal);

            // Can't make a plane if we don't have a reference face or plane.
            if (referencePlane == null) yield break;

            // An edge with no trimmed curve cannot be measured, so no snap is produced.
            if (edge.TrimmedCurve == null) yield break;

            // Check if we should invalidate anything.
            IEdge iEdge = null;
            iEdge = edge.TrimmedCurve as IEdge;
            if (iEdge != null)
            {
                // When the trimmed curve is a modeler edge, the snap is dropped if that edge or
                // the candidate's evaluated object is deleted.
                if (iEdge.IsDeleted || snapInfo.Candidate.Eval.IsDeleted)
                    yield break;
            }

            if (edge.TrimmedCurve.Curve == null) yield break;

            // Check if the edge is close to the reference plane.
            ICurveEvaluation midEvaluation = edge.TrimmedCurve.EvalProportion(0.5);
            Point3D midPoint = midEvaluation.Point;
            // Signed distance of the midpoint from the reference plane along its normal; the sign
            // shows which side of the plane the edge is on.
            var distance = Vector.Dot(midPoint - referencePlane.Origin, referencePlane.DirZ);

            // The tangent must be perpendicular to the normal, meaning the edge runs parallel to
            // the plane at its midpoint.
            if (midEvaluation.Tangent.IsPerpendicularTo(referencePlane.DirZ) == false)
                yield break;

            // Exclude edges that are collinear with the reference axis
            if (snapInfo.ReferenceAxis != null)
            {
                // Edges whose midpoint lies on the reference axis are skipped.
                if (snapInfo.ReferenceAxis.ContainsPoint(midPoint))
                    yield break;
            }


            // A distance of exactly 0 (edge lying in the plane) is excluded. With HitDistance 0.5,
            // distance -0.3 snaps and 0.7 does not.
            if (distance != 0 && Math.Abs(distance) < snapInfo.HitDistance)
            {
                yield return GetSnapInstance(snapInfo, edge, referencePlane);
            }
        }

        /// <summary>
        /// A cached instance for this edge is updated in place with the current info and plane, so
        /// it follows the latest reference; otherwise a new one is created and stored.
        /// </summary>
        private SnapInstance GetSnapInstance(SnapInfo snapInfo, SnapEdgeCandidate edge, IPlane referencePlane)
        {
            SnapInstance instance;
            // Don't create a new instance if we already have one.
            if (instances.TryGetValue(edge, out instance))
            {
                var instanceAsEdge = instance as SnapEdgeInstance;
                if (instanceAsEdge != null)
                {
                    instanceAsEdge.Update(snapInfo, edge, referencePlane);
                }

                return instance;
            }

            instance = new SnapEdgeInstance(snapInfo, edge, referencePlane, Category);
            instances.Add(edge, instance);
            return instance;
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapEdge; }
        }

        public SnapType Type
        {
            get { return SnapType.Edge; }
        }
    }

    /// <summary>
    /// Edge snap instance: highlights the snapped edge and draws a plane through its midpoint,
    /// parallel to the reference plane.
    /// </summary>
    internal class SnapEdgeInstance : SnapInstance<SnapEdgeCandidate>
    {
        /// <summary>
        /// Plane through SnapPoint with the reference plane's normal; rebuilt on every Update.
        /// </summary>
        IPlane plane;
        /// <summary>
        /// UV region of plane to draw; it covers the edge and the reference face or reference
        /// origin, plus a margin.
        /// </summary>
        BoxUV extent;


        /// <summary>
        /// Copy constructor: plane and extent are the same references as in other; candidate, hit
        /// distance and snapped edge are copied too.
        /// </summary>
        public SnapEdgeInstance(SnapEdgeInstance other) : base(other.SnapPoint, other.Category)
        {
            this.SnapType = other.SnapType;
            plane = other.plane;
            extent = other.extent;
            Candidate = other.Candidate;
            HitDistance = other.HitDistance;
            SnapObject = other.SnapObject;
        }

        public SnapEdgeInstance(SnapEdgeInstance other, 
                                Point3D newSnapPoint, 
                                IInteractionContext context, 
                                bool toWindow) : base(newSnapPoint, other.Category)
        {
            // The same matrix is used for plane, extent corners, hit distance, edge and snap
            // point, so the converted instance stays consistent.
            var transformationMatrix = toWindow ? context.TransformToWindow : context.TransformToContext;

            this.SnapType = other.SnapType;
            plane = other.plane.CreateTransformedCopy(transformationMatrix);

            // As in the axis snap, the extent is rebuilt from its [0,0] and [1,1] corners mapped
            // onto the transformed plane.
            var minExtent = transformationMatrix * other.plane.Evaluate(other.extent[0, 0]).Point;
            var maxExtent = transformationMatrix * other.plane.Evaluate(other.extent[1, 1]).Point;
            extent = new BoxUV(plane.ProjectPoint(minExtent).Param, plane.ProjectPoint(maxExtent).Param);

            // The hit distance goes through the same transform as the geometry, so it stays in the
            // instance's space.
            HitDistance = transformationMatrix * other.HitDistance;

            var edge = other.SnapObject;
            SnapObject = edge.CreateTransformedCopy(transformationMatrix);

            Candidate = toWindow ? other.Candidate.ConvertToWindow(context) : other.Candidate.ConvertToContext(context);
        }

        public SnapEdgeInstance(SnapInfo snapInfo, 
                                SnapEdgeCandidate snappedEdge, 
                                IPlane referencePlane, 
                                SnapCategory category) : base(category)
        {
            // All state is set by Update, so a new instance and a reused instance end up in the
            // same state.
            Update(snapInfo, snappedEdge, referencePlane);
        }

        /// <summary>
        /// Order matters: the snap point is set from the edge midpoint before the plane is built,
        /// because the plane uses SnapPoint. SnapValue is not touched here.
        /// </summary>
        public void Update(SnapInfo snapInfo, SnapEdgeCandidate snappedEdge, 
                           IPlane referencePlane)
        {
            this.SnapType = SnapType.EdgeOnChamerFace;

            Candidate = snapInfo.Candidate;
            HitDistance = snapInfo.HitDistance;
            SnapObject = snappedEdge;
            TrySetSnapPoint(snappedEdge.TrimmedCurve.MidPoint);

            plane = new Plane(SnapPoint, referencePlane.DirZ);

            // Extent starts empty and grows with the projected corners of the edge's bounding box,
            // so the edge is always inside the drawn plane.
            extent = BoxUV.Empty;
            foreach (var cornerPoint in snappedEdge.GetBoundingBox(Matrix.Identity).Corners)
            {
                extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(cornerPoint).Param));
            }
            if (snapInfo.ReferenceFace != null)
            {
                var corners = snapInfo.ReferenceFace.GetBoundingBox(Matrix.Identity).Corners;
                foreach (var cornerPoint in corners)
                {
                    extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(cornerPoint).Param));
                }
            }
            else
            {
                extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(referencePlane.Origin).Param));
            }

            // Same 15%-of-the-smaller-span margin as the other plane snaps; for instance, spans of
            // 2 and 8 give an offset of 0.3.
            var offset = Math.Min(extent.IntervalU.Span * 0.15, extent.IntervalV.Span * 0.15);
            var u = extent.IntervalU.Inflate(offset);
            var v = extent.IntervalV.Inflate(offset);
            extent = new BoxUV(u, v);
        }

        public SnapEdgeInstance(SnapInfo snapInfo, 
                                SnapEdgeCandidate snappedEdge, 
                                IPlane referencePlane,
                                double snapValue,
                                SnapCategory category) : base(category)
        {
            Update(snapInfo, snappedEdge, referencePlane, snapValue);
        }

        /// <summary>
        /// Runs the base Update first, then sets SnapValue, since the base Update leaves it
        /// unchanged.
        /// </summary>
        public void Update(SnapInfo snapInfo, SnapEdgeCandidate snappedEdge, 
                           IPlane referencePlane, double snapValue)
        {
            Update(snapInfo, snappedEdge, referencePlane);
            SnapValue = snapValue;
        }

        /// <summary>
        /// The plane is drawn only when it is set, followed by the highlighted edges.
        /// </summary>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            if (plane != null)
            {
                SnapHelper.DrawPlane(render, plane, extent);
            }

            // Each INominalEdge that WalkEvalOrSurvivors yields for the candidate is drawn
            // highlighted.
            foreach (INominalEdge edge in Candidate.WalkEvalOrSurvivors<INominalEdge>())
            {
                render.DrawEdge(edge, SelectionStyle.Highlight);
            }
        }

        public override IHasCurve IntersectionTrack
        {
            get { return null; }
        }

        public override SnapInstance Clone()
        {
            return new SnapEdgeInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // The snap point is transformed here; the constructor's toWindow flag selects the
            // matching matrix for the rest.
            return new SnapEdgeInstance(this, context.TransformToContext * SnapPoint, context, false);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapEdgeInstance(this, context.TransformToWindow * SnapPoint, context, true);
        }

        /// <summary>
        /// No name for edge snaps.
        /// </summary>
        public override string Name
        {
            get { return string.Empty; }
        }
    }

    #endregion

    #region Snap EdgeMidpoint

    /// <summary>
    /// Create a "midpoint" snap inside of curves that represent bodies.
    /// </summary>
    internal class SnapEdgeMidpoint : SnapProvider, ISolidSnapProvider
    {
        /// <summary>
        /// Snaps to the midpoint of a straight edge when that midpoint is within hit distance of
        /// the cursor ray.
        /// </summary>
        public SnapEdgeMidpoint(IInteractionContext context) : base(context) { }

        /// <summary>
        /// The edge is resolved in three ways: from a bounded edge candidate, from a bounded
        /// modeler edge, or from the evaluated nominal edge's modeler edge. Deleted nominal edges
        /// stop the snap.
        /// </summary>
        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (snapInfo.Candidate == null) yield break;

            SnapEdgeCandidate edge = snapInfo.Candidate.Bounded as SnapEdgeCandidate;
            ITrimmedCurve curve;
            if (edge == null)
            {
                IEdge iEdge = snapInfo.Candidate.Bounded as IEdge;
                if (iEdge != null)
                {
                    // A bare modeler edge is wrapped in a new SnapEdgeCandidate, which means the
                    // cache key differs on each call unless the candidate type defines equality.
                    edge = new SnapEdgeCandidate(iEdge, false);
                }
                else
                {
                    INominalEdge nomEdge = snapInfo.Candidate.Eval as INominalEdge;
                    if (nomEdge == null || nomEdge.IsDeleted)
                    {
                        yield break;
                    }
                    edge = new SnapEdgeCandidate(nomEdge.ModelerEdge, false);
                }
            }
            if (edge == null) yield break;
            curve = edge.TrimmedCurve;
            if (curve == null) yield break;

            // Only curves with line geometry snap; arcs and other curves give nothing.
            if (curve.IsGeometry<ILine>())
            {
                var mp = curve.MidPoint;
                // Measures the gap between the midpoint and its projection onto the cursor ray.
                // With HitDistance 0.5, a midpoint 0.3 from the ray snaps and one 0.6 away does
                // not.
                if ((mp - snapInfo.CursorRay.ProjectPoint(mp).Point).Magnitude < snapInfo.HitDistance)
                {
                    yield return Instance(snapInfo, mp, edge);
                }
            }
        }

        private SnapInstance Instance(SnapInfo snapInfo, Point3D snapPoint, SnapEdgeCandidate edge)
        {
            SnapInstance instance;
            if (instances.TryGetValue(edge, out instance))
            {
                // A reused instance takes the current point, resolved edge and candidate, so it
                // follows the edge as it is trimmed.
                instance.TrySetSnapPoint(snapPoint);
                // Give the snap the current trimmed curve
                instance.SnapObject = edge;
                instance.Candidate = snapInfo.Candidate;
                return instance;
            }
            // A new instance is created and cached under the edge on first hit.
            instance = new SnapEdgeMidpointInstance(snapInfo, snapPoint, edge, Category);
            instances.Add(edge, instance);
            return instance;
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            // Reported under the midpoint category.
            get { return SnapCategory.SnapMidpoint; }
        }

        public SnapType Type
        {
            get { return SnapType.EdgeMidPoint; }
        }
    }

    /// <summary>
    /// An instance of a snap where we snap to a curve's midpoint.
    /// </summary>
    internal class SnapEdgeMidpointInstance : SnapInstance<SnapEdgeCandidate>
    {
        /// <summary>
        /// Public constructor: takes the candidate from SnapInfo; the snap point is the edge
        /// midpoint passed by the provider.
        /// </summary>
        public SnapEdgeMidpointInstance(SnapInfo snapInfo, Point3D snapPoint, SnapEdgeCandidate edge, SnapCategory category) : base(snapPoint, category)
        {
            this.SnapType = SnapType.EdgeMidPoint;
            SnapObject = edge;
            Candidate = snapInfo.Candidate;
        }

        /// <summary>
        /// Private form used by Clone and the conversions, which already have a candidate and a
        /// transformed point.
        /// </summary>
        private SnapEdgeMidpointInstance(SnapCandidate candidate, Point3D snapPoint, SnapEdgeCandidate edge, SnapCategory category) : base(snapPoint, category)
        {
            this.SnapType = SnapType.EdgeMidPoint;
            SnapObject = edge;
            Candidate = candidate;
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // Draws the midpoint sprite resource in green at the snap point, with a zero offset
            // vector.
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapDotMidpointHighlit.png", SnapPoint, Vector.Zero, Color.Green);
        }

        public override SnapInstance Clone()
        {
            // Clone keeps the same candidate and snapped edge objects and copies only the snap
            // point value.
            return new SnapEdgeMidpointInstance(Candidate, SnapPoint, SnapObject, Category);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // Candidate, point and edge are each converted with the context matrix so all three
            // stay in one space.
            return new SnapEdgeMidpointInstance(Candidate.ConvertToContext(context),
                                                context.TransformToContext * SnapPoint,
                                                SnapObject.CreateTransformedCopy(context.TransformToContext),
                                                Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapEdgeMidpointInstance(Candidate.ConvertToWindow(context),
                                                context.TransformToWindow * SnapPoint,
                                                SnapObject.CreateTransformedCopy(context.TransformToWindow),
                                                Category);
        }

        public override string Name
        {
            get { return string.Empty; }
        }
    }
    #endregion

    #region Snap Face Geometry

    /// <summary>
    /// A snap that finds where the normal line through the reference plane's origin meets a face.
    /// </summary>
    public class SnapFaceGeometry : SnapProvider, ISolidSnapProvider
    {
        /// <summary>
        /// Snaps to the point where the line through the reference plane's origin, along its
        /// normal, meets the candidate face.
        /// </summary>
        public SnapFaceGeometry(IInteractionContext context) : base(context) { }

        /// <summary>
        /// Needs a bounded face other than the reference face and a reference plane, or a plane
        /// built from the reference face's midpoint and normal.
        /// </summary>
        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (snapInfo.Candidate == null) yield break;

            SnapFaceCandidate face = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            if (face == null) yield break;
            if (face == snapInfo.ReferenceFace) yield break;

            IPlane plane = snapInfo.ReferencePlane;
            if (plane == null)
            {
                var refFace = snapInfo.ReferenceFace;
                if (refFace != null)
                {
                    plane = new Plane(refFace.MidPoint, refFace.Normal);
                }
            }
            if (plane == null) yield break;

            // Work in planar space.
            var origin = plane.Origin;
            var dirZ = plane.DirZ;
            // Unbounded line through the plane origin along its normal; both the intersection and
            // the fallback projection use it.
            ILine projectionLine = new Line(origin, dirZ);

            Point3D a = Point3D.Origin;
            Direction normalAtIntersect = Direction.Zero;
            double? distanceBetween = null;
            var surface = face.Surface;

            // The line is trimmed to a parameter range of ±10 hit distances around the origin.
            // With HitDistance 0.5, that is -5 to 5.
            var ixLine = new TrimmedCurve(projectionLine, new Interval(-10 * snapInfo.HitDistance,
                                                                       10 * snapInfo.HitDistance));
            var intersection = Modeler.DefaultModeler.Modeler.Intersect(surface, ixLine);
            if (intersection.Count > 0)
            {
                // Among all intersections, the one nearest the plane origin is kept, together with
                // the surface normal there.
                foreach (var item in intersection)
                {
                    var second = item.Second;
                    var currentDistance = (second.Point - origin).Magnitude;
                    if (distanceBetween == null || distanceBetween.Value > currentDistance)
                    {
                        distanceBetween = currentDistance;
                        a = second.Point;
                        normalAtIntersect = item.First.Normal;
                    }
                }

                // The face normal must be within about 60° of the plane normal (|cos| ≥ 0.5);
                // steeper hits give no snap.
                if (Math.Abs(Vector.Dot(normalAtIntersect, plane.DirZ)) < 0.5) yield break;
            }
            else
            {
                // With no intersection, the origin is projected onto the surface and that point is
                // projected back onto the line, so the snap point still lies on the normal line.
                var projection = surface.ProjectPoint(origin);
                a = projectionLine.ProjectPoint(projection.Point).Point;
                normalAtIntersect = projection.Normal;
                distanceBetween = (a - origin).Magnitude;

                // The fallback is stricter: the normal must be within about 45° (|cos| ≥ 0.7071).
                if (Math.Abs(Vector.Dot(normalAtIntersect, plane.DirZ)) < 0.7071) yield break;
            }

            if (distanceBetween == null) yield break;

            // The hit must be within HitDistance of the origin, and fillet faces are excluded.
            if (distanceBetween.Value < snapInfo.HitDistance)
            {
                if (snapInfo.Candidate.IsFillet()) yield break;

                yield return Instance(snapInfo, a);
            }

        }

        private SnapInstance Instance(SnapInfo snapInfo, Point3D snapPoint)
        {
            SnapInstance instance;
            var candidate = snapInfo.Candidate.Bounded as SnapFaceCandidate;

            if (instances.TryGetValue(candidate, out instance))
            {
                // Don't clobber existing instances unless it's out of date.
                if (instance.SnapPoint == snapPoint) return instance;

                // The snapped point has changed, so remove this from the list.
                instances.Remove(candidate);
            }

            // A new instance is built from the current info and point and cached under the face.
            instance = new SnapFacePlaneInstance(snapInfo, snapPoint, Category);
            instances.Add(candidate, instance);
            return instance;
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            // Reported under the face-geometry category.
            get { return SnapCategory.SnapFaceGeometry; }
        }

        public SnapType Type
        {
            get { return SnapType.FaceGeometry; }
        }
    }

    #endregion

    #region Snap Face Plane Instance

    /// <summary>
    /// An instance of a snap where we snap to the plane of a face.
    /// </summary>
    internal class SnapFacePlaneInstance : SnapInstance<SnapFaceCandidate>
    {
        /// <summary>
        /// Surface of the snapped face when it is planar; otherwise null, and then only the face
        /// highlight is drawn.
        /// </summary>
        private readonly IPlane displayPlane;
        /// <summary>
        /// Region of displayPlane to draw; it is left at its default when the face is not planar.
        /// </summary>
        private readonly BoxUV extent;

        /// <summary>
        /// Public entry: forwards the candidate, hit distance and reference face from SnapInfo.
        /// </summary>
        public SnapFacePlaneInstance(SnapInfo info, Point3D snapPoint, SnapCategory category) : this(info.Candidate, info.HitDistance, info.ReferenceFace, snapPoint, category)
        {
        }

        // with reference face
        private SnapFacePlaneInstance(SnapCandidate candidate, double hitDistance, SnapFaceCandidate referenceFace, Point3D snapPoint, SnapCategory category) : base(snapPoint, category)
        {
            // The snapped face comes from the candidate's bounded object; a non-face candidate
            // leaves SnapObject null and no plane.
            this.SnapType = SnapType.FaceGeometry;
            Candidate = candidate;
            HitDistance = hitDistance;
            var face = candidate.Bounded as SnapFaceCandidate;
            SnapObject = face;
            if (face != null)
                displayPlane = face.Surface as IPlane;
            // A non-planar face returns here, before any extent is computed.
            if (displayPlane == null) return;

            // Extent starts empty and takes in the face's bounding-box corners projected onto its
            // own plane.
            extent = BoxUV.Empty;
            if (face != null)
            {
                var corners = face.GetBoundingBox(Matrix.Identity).Corners;
                foreach (var cornerPoint in corners)
                {
                    extent = BoxUV.Unite(extent, new BoxUV(displayPlane.ProjectPoint(cornerPoint).Param));
                }
            }

            // A reference face widens the extent with its corners; without one, the projection of
            // the plane's own origin is added.
            if (referenceFace != null)
            {
                var corners = referenceFace.GetBoundingBox(Matrix.Identity).Corners;
                foreach (var cornerPoint in corners)
                {
                    extent = BoxUV.Unite(extent, new BoxUV(displayPlane.ProjectPoint(cornerPoint).Param));
                }
            }
            else
            {
                extent = BoxUV.Unite(extent, new BoxUV(displayPlane.ProjectPoint(displayPlane.Origin).Param));
            }

            // 15% of the smaller span as margin. For spans of 6 and 20, offset = min(0.9, 3) =
            // 0.9.
            var offset = Math.Min(extent.IntervalU.Span * 0.15, extent.IntervalV.Span * 0.15);
            var u = extent.IntervalU.Inflate(offset);
            var v = extent.IntervalV.Inflate(offset);
            extent = new BoxUV(u, v);
        }

        /// <summary>
        /// Draws the plane when present, then highlights the evaluated face if it exists and is not
        /// deleted.
        /// </summary>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            if (displayPlane != null)
            {
                SnapHelper.DrawPlane(render, displayPlane, extent);
            }

            if (Candidate != null)
            {
                INominalFace face = Candidate.Eval as INominalFace;
                if (face != null && face.IsDeleted == false)
                {
                    render.DrawFace(face, SelectionStyle.Highlight, false, true);
                }
            }
        }

        public override IHasCurve IntersectionTrack
        {
            get { return null; }
        }

        public override SnapInstance Clone()
        {
            // Clone passes no reference face, so its extent is rebuilt from the face and plane
            // origin only and can be smaller than the source instance's.
            return new SnapFacePlaneInstance(Candidate, HitDistance, null, SnapPoint, Category);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // The plane is taken again from the converted candidate's face surface. The hit
            // distance and snap point go through the same context matrix, and no reference face is
            // passed.
            return new SnapFacePlaneInstance(Candidate.ConvertToContext(context),
                                             context.TransformToContext * HitDistance,
                                             null,
                                             context.TransformToContext * SnapPoint, Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapFacePlaneInstance(Candidate.ConvertToWindow(context),
                                             context.TransformToWindow * HitDistance,
                                             null,
                                             context.TransformToWindow * SnapPoint, Category);
        }

        /// <summary>
        /// No name for plane snaps.
        /// </summary>
        public override string Name
        {
            // Plane snaps always return an empty name.
            get { return string.Empty; }
        }
    }
    #endregion
}
