using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers of the move tool and of the scripts' move: the handle frame of a selection, its
    /// box, and where an anchor dragged onto an object lands.
    /// </summary>
    public static partial class TransformHelper
    {
        /// <summary>
        /// The handle frame of the objects; see the full form. The measure tool's form, without
        /// welds.
        /// </summary>
        public static IFrame GetFrameForObjects(ICollection<IEvaluation> objects, IFrame previousFrame, IInteractionContext context,
            ICollection<IEvaluation> selection, ICollection<IEvaluation> modifiedSelection, ICollection<SelectionPoint> selectionPoints,
            ICollection<INominalFace> selectedFaces, INominalFace firstSelectedFace, bool isFoldedSheetMetalPart,
            ISheetMetalBehavior sheetMetalBehavior, ref PlacementFreedomType freedom, out Transformations transformations, bool fromScript)
        {
            return GetFrameForObjects(objects, previousFrame, context, selection, modifiedSelection, selectionPoints, selectedFaces,
                firstSelectedFace, null, null, isFoldedSheetMetalPart, sheetMetalBehavior, ref freedom, out transformations, fromScript);
        }

        /// <summary>
        /// The handle frame of the objects the move tool moves; null for none. Edge points on open
        /// bodies take the frame of their edges and faces; a single edge, its frame (see
        /// <see cref="AdjustFrameForSingleEdge"/>); a single object with an axis (a cylinder, a
        /// circle, a datum axis), Z along the axis through the middle of the object; a single
        /// planar object, its plane's frame through the middle of the object; anything else, the
        /// centre of the objects' box, along the previous frame's axes when given (else the box's
        /// own). Every move is allowed (all transformations); the freedom is kept as given. Scripts
        /// (fromScript) get the same frame.
        /// </summary>
        public static IFrame GetFrameForObjects(ICollection<IEvaluation> objects, IFrame previousFrame, IInteractionContext context,
            ICollection<IEvaluation> selection, ICollection<IEvaluation> modifiedSelection, ICollection<SelectionPoint> selectionPoints,
            ICollection<INominalFace> selectedFaces, INominalFace firstSelectedFace, ICollection<IWeldObject> selectedFilletWelds,
            ICollection<IWeldPoint> selectedWeldPoints, bool isFoldedSheetMetalPart, ISheetMetalBehavior sheetMetalBehavior,
            ref PlacementFreedomType freedom, out Transformations transformations, bool fromScript)
        {
            transformations = Transformations.All;
            List<IEvaluation> live = new List<IEvaluation>();
            foreach (IEvaluation eval in objects ?? new List<IEvaluation>())
            {
                if (eval != null && !eval.IsDeleted)
                    live.Add(eval);
            }
            if (live.Count == 0)
                return null;

            IFrame frame;
            if (TryGetFrameForEdgePointsInLaminarFaces(context, live, out frame))
                return frame;

            OrientedBox box = OrientedBox.GetSelectionBox(context, live, previousFrame ?? Frame.World, false);
            if (live.Count == 1)
            {
                IEvaluation single = live[0];
                frame = AdjustFrameForSingleEdge(live, null);
                if (frame != null)
                    return frame;
                Point3D middle = box.IsEmpty ? (previousFrame ?? Frame.World).Origin : box.Center;
                ILine axis = LineFactory.GetAxisFromObject(single);
                if (axis != null)
                    return new Frame(axis.ProjectPoint(middle).Point, axis.Direction);
                IPlane plane = PlaneFactory.GetPlaneFromObject(single);
                if (plane != null)
                    return new Frame(plane.ProjectPoint(middle).Point, plane.Frame.DirX, plane.Frame.DirY);
            }
            if (box.IsEmpty)
                return null;
            return new Frame(box.Center, box.Frame.DirX, box.Frame.DirY);
        }

        /// <summary>
        /// The box of the objects, along the plane of the first object that gives one, else the
        /// context's sketching plane, else the world axes (see <see cref="OrientedBox.GetSelectionBox(IInteractionContext, IEnumerable{IEvaluation}, IFrame, bool)"/>).
        /// </summary>
        public static OrientedBox GetOrientedBoxForObjects(ICollection<IEvaluation> objects, IInteractionContext context = null)
        {
            return OrientedBox.GetSelectionBox(context, objects, null, false);
        }

        /// <summary>
        /// The frame of a selection that is one component: at the centre of its box, along the
        /// component's placement axes. Null for any other selection; the freedom is kept as given.
        /// </summary>
        public static IFrame GetFrameForSingleComponent(ref PlacementFreedomType freedom, OrientedBox box, ICollection<IEvaluation> selection)
        {
            if (selection == null || selection.Count != 1)
                return null;
            IComponent component = selection.First() as IComponent;
            if (component == null || component.IsDeleted)
                return null;
            Matrix placement = component.Transform;
            Point3D origin = box == null || box.IsEmpty ? Point3D.Origin + placement.Translation : box.Center;
            return new Frame(origin, placement.DirX, placement.DirY);
        }

        /// <summary>
        /// The frame of a selection made only of edge points on open bodies: at the centre of
        /// their box, X along the tangent of an edge of the points that is not bounded by exactly
        /// one face, Z along the normal of a face at the point; failing such an edge, along the
        /// tangent of any edge at a point with a face. False for any other selection.
        /// </summary>
        public static bool TryGetFrameForEdgePointsInLaminarFaces(IInteractionContext context, ICollection<IEvaluation> selections, out IFrame frame)
        {
            frame = null;
            if (selections == null || selections.Count == 0)
                return false;
            ICollection<IEdgePoint> edgePoints = new Set<IEdgePoint>();
            foreach (IEvaluation evaluation in selections)
            {
                IEdgePoint edgePoint = evaluation as IEdgePoint;
                if (edgePoint == null || ((Modeler.IBodyWithFacesInternal)
                        Occurrence.GetMaster<IDesignBody>(edgePoint.Parent.Parent).Form.Body).IsClosedBody)
                    return false;
                edgePoints.Add(edgePoint);
            }
            OrientedBox box = OrientedBox.GetSelectionBox(context, selections, null, true);
            if (box.IsEmpty)
                return false;
            Point3D center = box.Center;
            foreach (IEdgePoint point in edgePoints)
            {
                Direction tangent = Direction.Zero;
                foreach (IDesignEdge adjacentEdge in point.AdjacentEdges)
                {
                    if (adjacentEdge.Faces.Count != 1)
                    {
                        tangent = adjacentEdge.TrimmedCurve.ProjectPointToCurve(point.Point).Tangent;
                        break;
                    }
                }
                if (tangent.IsZero)
                    continue;
                IDesignFace face;
                if (CollectionHelper.TryGetFirstMember<IDesignFace>(point.AdjacentFaces, out face))
                {
                    Direction normal = face.ModelerFace.ProjectPointToSurface(point.Point).Normal;
                    frame = new Frame(center, tangent, Vector.Cross(normal, tangent).Direction);
                }
                else
                    frame = new Frame(center, tangent);
                return true;
            }
            foreach (IEdgePoint point in edgePoints)
            {
                IDesignFace face;
                IDesignEdge edge;
                if (CollectionHelper.TryGetFirstMember<IDesignFace>(point.AdjacentFaces, out face)
                    && CollectionHelper.TryGetFirstMember<IDesignEdge>(point.AdjacentEdges, out edge))
                {
                    Direction normal = face.ModelerFace.ProjectPointToSurface(point.Point).Normal;
                    Direction tangent = edge.ModelerEdge.ProjectPointToCurve(point.Point).Tangent;
                    frame = new Frame(center, tangent, Vector.Cross(normal, tangent).Direction);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The frame of a selection that is one edge: a straight edge gives X along it, a circular
        /// one Z along its axis; at the frame's origin when a frame is given, else at the edge's
        /// middle (a circle's centre). Null for any other selection.
        /// </summary>
        public static IFrame AdjustFrameForSingleEdge(ICollection<IEvaluation> selection, IFrame frame)
        {
            if (selection == null || selection.Count != 1)
                return null;
            INominalEdge edge = selection.First() as INominalEdge;
            if (edge == null || edge.IsDeleted)
                return null;
            ITrimmedCurve trimmedCurve = edge.TrimmedCurve;
            ICircle circle = trimmedCurve.Curve as ICircle;
            if (circle != null)
                return new Frame(frame != null ? frame.Origin : circle.Frame.Origin, circle.Frame.DirZ);
            ILine line = trimmedCurve.Curve as ILine;
            if (line == null)
                return null;
            Point3D origin = frame != null ? frame.Origin : trimmedCurve.MidPoint;
            Frame alongZ = new Frame(origin, line.Direction);
            return new Frame(origin, line.Direction, alongZ.DirX);
        }

        /// <summary>
        /// The handle frame of a radial move: at the frame's origin, X running out from the radial
        /// axis there (at the selection frame's origin when the handle lies on the axis), Y along the
        /// axis. The frame as given without radial information or when both lie on the axis.
        /// </summary>
        public static IFrame ModifyFrameForRadialMove(IFrame frame, IFrame selectionFrame, RadialMoveHelper.RadialMoveInformation radialMoveInformation)
        {
            if (radialMoveInformation == null || frame == null)
                return frame;
            Direction? radial = radialMoveInformation.GetRadialDirection(frame.Origin);
            if (!radial.HasValue && selectionFrame != null)
                radial = radialMoveInformation.GetRadialDirection(selectionFrame.Origin);
            if (!radial.HasValue)
                return frame;
            return new Frame(frame.Origin, radial.Value, radialMoveInformation.RadialMoveAxis.Direction);
        }

        /// <summary>
        /// True when every selected object is a face (a section curve stands for its face) whose
        /// master takes part in a live composite face relationship; false for an empty selection.
        /// </summary>
        public static bool AllSelectionsAreRelationshiped(ICollection<IEvaluation> selection)
        {
            if (selection == null || selection.Count == 0)
                return false;
            foreach (IEvaluation eval in selection)
            {
                INominalFace face = eval as INominalFace;
                if (face == null && eval is ISectionCurve)
                    face = ((ISectionCurve)eval).Face;
                if (face == null || face.IsDeleted)
                    return false;
                ICompositeFaceRelationship relationship = CompositeRelationshipHelper.FindFaceRelationship(face.GetMaster());
                if (relationship == null || relationship.IsDeleted)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The object's own point (a vertex, a point curve, a circle's centre...); null when it
        /// has none.
        /// </summary>
        public static Point3D? GetPointFromObject(IEvaluation eval)
        {
            return eval == null ? null : PlaneFactory.GetPointFromObject(eval);
        }

        /// <summary>
        /// Where an anchor dragged onto the target lands, in the surface section mode: a face, the
        /// centre of its box; a sketch segment, the point of it nearest the picked point (kept as
        /// the segment point, and reused outside a drag); a note or label, the picked point on its
        /// plane; an edge's end point, that point; an object with a point of its own, that point;
        /// a datum line, its origin; a datum plane, the picked point (else the start location) on
        /// it; a transient line, its origin. Else the start location (null when none is given).
        /// </summary>
        public static Point3D? GetDragLocation3D(IEvaluation target, Point3D? approximatePoint, Point3D? startLocation, bool isDragging,
            ref PointOnSegment segmentPoint)
        {
            if (target == null)
                return startLocation;
            INominalFace nominalFace = target as INominalFace;
            if (nominalFace != null)
            {
                OrientedBox orientedBox = OrientedBox.GetSelectionBox(null, nominalFace, Frame.World);
                return orientedBox.Center;
            }
            ISegment segment = target as ISegment;
            if (segment != null)
            {
                if (!isDragging && segmentPoint != null)
                    return segmentPoint.GetDerivedGeometry(target.Context, true).Origin;
                segmentPoint = null;
                ITrimmedCurve trimmedCurve;
                if (segment.TryGetTrimmedCurve(out trimmedCurve))
                {
                    Point3D locationOnTrimmedCurve = GetDragLocationOnTrimmedCurve(approximatePoint, trimmedCurve);
                    segmentPoint = PointOnSegment.TryCreate(segment, locationOnTrimmedCurve);
                    return locationOnTrimmedCurve;
                }
                return startLocation;
            }
            segmentPoint = null;
            Point3D newLocation;
            if ((target is INote || target is IBarcodeLabel) && approximatePoint.HasValue
                && TryGetDragLocationOnAnnotation(approximatePoint.Value, (IAnnotation)target, out newLocation))
                return newLocation;

            IEdgePoint edgePoint = target as IEdgePoint;
            if (edgePoint != null && edgePoint.Evaluation is EndPoint && edgePoint.Parent != null && !edgePoint.Parent.IsDeleted)
                return ((EndPoint)edgePoint.Evaluation).Point;

            Point3D? locationFromObject = PlaneFactory.GetPointFromObject(target);
            if (locationFromObject != null)
                return locationFromObject.Value;
            IDatumLine datumLine = target as IDatumLine;
            if (datumLine != null)
                return datumLine.Line.Origin;
            IDatum datum = target as IDatum;
            if (datum != null)
            {
                Point3D? onDatum = approximatePoint ?? startLocation;
                return onDatum.HasValue ? datum.Plane.ProjectPoint(onDatum.Value).Point : (Point3D?)null;
            }
            TransientLine transientLine = target as TransientLine;
            if (transientLine != null)
                return transientLine.Line.Origin;
            return startLocation;
        }

        /// <summary>
        /// The rotation about the plane's normal, through its origin, that turns the reference
        /// object onto the target: the reference's direction (its axis or normal) onto the target's,
        /// both seen in the plane. When either has no direction, and rotating without an anchor is
        /// allowed, the direction from the plane's origin to the reference's point is turned onto
        /// the direction to the target's point (the picked point when given). False, with the
        /// identity, when no rotation can be found.
        /// </summary>
        public static bool TryGetDirectionForMoveUpto(IEvaluation reference, IEvaluation target, IPlane plane, Point3D? point,
            bool allowRotateWithoutAnchor, out Matrix transform)
        {
            transform = Matrix.Identity;
            if (reference == null || target == null || plane == null)
                return false;
            Point3D center = plane.Frame.Origin;
            Direction axis = plane.Frame.DirZ;
            Point3D? ignored;
            Direction? from = GetDirectionFromObject(reference, out ignored);
            Direction? to = GetDirectionFromObject(target, out ignored);
            if (!from.HasValue || !to.HasValue)
            {
                if (!allowRotateWithoutAnchor)
                    return false;
                Point3D? fromPoint = GetMoveToPoint(reference, center);
                Point3D? toPoint = point ?? GetMoveToPoint(target, center);
                if (!fromPoint.HasValue || !toPoint.HasValue)
                    return false;
                from = InPlane(fromPoint.Value - center, axis);
                to = InPlane(toPoint.Value - center, axis);
            }
            else
            {
                from = InPlane(from.Value.UnitVector, axis);
                to = InPlane(to.Value.UnitVector, axis);
            }
            if (!from.HasValue || !to.HasValue)
                return false;
            double angle = Math.Atan2(Vector.Dot(Vector.Cross(from.Value, to.Value), axis), Vector.Dot(from.Value, to.Value));
            transform = Matrix.CreateRotationAboutPoint(center, axis, angle);
            return true;
        }

        private static Direction? InPlane(Vector vector, Direction normal)
        {
            Vector inPlane = vector - Vector.Dot(vector, normal) * normal.UnitVector;
            if (Accuracy.LengthIsZero(inPlane.Magnitude))
                return null;
            return inPlane.Direction;
        }
    }
}
