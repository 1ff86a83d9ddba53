using System.Collections.Generic;
using System.Resources;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Small lookups that the modeling commands and their tools share.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// The first nominal face of the selection, in selection order; null when it holds none.
        /// </summary>
        public static INominalFace GetFirstNominalFace(this ICollection<IEvaluation> selection)
        {
            if (selection == null)
            {
                return null;
            }
            foreach (INominalFace face in Walk.Filter<INominalFace>(selection))
            {
                return face;
            }
            return null;
        }

        /// <summary>
        /// The first fillet face beside the edge. False, with a null face, when neither of the
        /// edge's faces is a fillet.
        /// </summary>
        public static bool GetAdjacentFilletFace(INominalEdge edge, out INominalFace face)
        {
            face = null;
            if (edge == null || edge.IsDeleted)
            {
                return false;
            }
            foreach (INominalFace adjacentFace in edge.Faces)
            {
                if (Fillet3DHelper.IsFilletFace(adjacentFace))
                {
                    face = adjacentFace;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The resources the commands' names and messages are read from.
        /// </summary>
        public static ResourceManager GetResourceManager()
        {
            return OblaLio.Properties.Resources.ResourceManager;
        }

        /// <summary>
        /// The trimmed curve of the first curve in the selection (edge, sketch or design curve);
        /// null when it holds none.
        /// </summary>
        public static ITrimmedCurve GetTrimmedCurve(ICollection<IEvaluation> selection)
        {
            if (selection == null)
            {
                return null;
            }
            foreach (IEvaluation eval in selection)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                ITrimmedCurve curve = eval.GetHasGeometry<ICurve>() as ITrimmedCurve;
                if (curve != null)
                {
                    return curve;
                }
            }
            return null;
        }

        public static ITrimmedCurve GetRevolveAxis(IInteractionContext context, IEnumerable<IEvaluation> selection, IEnumerable<IEvaluation> secondarySelection, out Point3D location)
        {
            return GetRevolveAxis(context, selection, secondarySelection, null, out location);
        }

        /// <summary>
        /// The axis to revolve about: the first line-like object or axis (straight edge, datum axis,
        /// the axis of a cylinder or circle) of the secondary selection, else of the primary
        /// selection's objects that are not faces; an axis along the face normal cannot revolve
        /// the face and is passed over. Its trimmed curve, with the point half way along it; null
        /// when there is none.
        /// </summary>
        public static ITrimmedCurve GetRevolveAxis(IInteractionContext context, IEnumerable<IEvaluation> selection, IEnumerable<IEvaluation> secondarySelection, Direction? faceNormal, out Point3D location)
        {
            location = Point3D.Origin;
            var candidates = new List<IEvaluation>();
            if (secondarySelection != null)
            {
                candidates.AddRange(secondarySelection);
            }
            if (selection != null)
            {
                foreach (IEvaluation eval in selection)
                {
                    if (!(eval is INominalFace))
                    {
                        candidates.Add(eval);
                    }
                }
            }
            foreach (IEvaluation eval in candidates)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                ILine axis = LineFactory.GetAxisFromObject(eval);
                if (axis == null || (faceNormal.HasValue && axis.Direction.IsParallelTo(faceNormal.Value)))
                {
                    continue;
                }
                ITrimmedCurve curve = eval.GetHasGeometry<ICurve>() as ITrimmedCurve;
                if (curve == null || curve.GetGeometry<ILine>() == null)
                {
                    double length = 1;
                    if (curve != null && curve.Length > 0)
                    {
                        length = curve.Length;
                    }
                    Point3D center = curve != null ? curve.EvalProportion(0.5).Point : axis.Origin;
                    double param = axis.ProjectPoint(center).Param;
                    curve = TrimmedCurve.Create(axis, new Interval(param - length / 2, param + length / 2));
                }
                location = curve.EvalProportion(0.5).Point;
                return curve;
            }
            return null;
        }

        /// <summary>
        /// The plane through the axis that holds the segment's middle, its X direction from the axis
        /// out to the segment and its Y direction along the axis; null without a segment or when the
        /// segment's middle lies on the axis.
        /// </summary>
        public static IPlane GetSnapPlaneFromCurve(ITrimmedCurve axisCurve, ISegment segment, ICurveEvaluation axisPoint)
        {
            if (axisCurve == null || segment == null || axisPoint == null)
            {
                return null;
            }
            ITrimmedCurve segmentCurve = segment.GetHasGeometry<ICurve>() as ITrimmedCurve;
            if (segmentCurve == null)
            {
                return null;
            }
            return GetPlaneThroughAxis(axisPoint, segmentCurve.EvalProportion(0.5).Point);
        }

        /// <summary>
        /// The plane through the axis that holds the face's middle, as GetSnapPlaneFromCurve; reverse
        /// is true when the face's normal there points against the plane's normal, so that the
        /// axis is to be reversed for the face to turn outwards.
        /// </summary>
        public static IPlane GetSnapPlaneFromFace(INominalFace face, ICurveEvaluation axisPoint, out bool reverse)
        {
            reverse = false;
            if (face == null || axisPoint == null)
            {
                return null;
            }
            Matrix transform = TransformOcc.GetTransformFromMaster(face);
            IFace modelerFace = face.ModelerFace;
            Point3D facePoint = transform * FaceGeometry.MidPoint(modelerFace);
            IPlane plane = GetPlaneThroughAxis(axisPoint, facePoint);
            if (plane == null)
            {
                return null;
            }
            Direction faceNormal = transform * FaceGeometry.Normal(modelerFace, FaceGeometry.MidPoint(modelerFace));
            reverse = Vector.Dot(faceNormal, plane.DirZ) < 0;
            return plane;
        }

        static IPlane GetPlaneThroughAxis(ICurveEvaluation axisPoint, Point3D point)
        {
            Direction axis = axisPoint.Tangent;
            Vector radial = (point - axisPoint.Point).RemoveComponent(axis);
            if (radial.Magnitude < Accuracy.LengthAccuracy)
            {
                return null;
            }
            return new Plane(axisPoint.Point, radial.Direction, axis);
        }

        /// <summary>
        /// The plane of the first object among the secondary items that is not a face and gives a
        /// plane (datum plane, sketch plane, coordinate system plane); null when none does.
        /// </summary>
        public static IPlane GetAxisPlane(ICollection<IEvaluation> secondarySelection)
        {
            if (secondarySelection == null)
            {
                return null;
            }
            foreach (IEvaluation eval in secondarySelection)
            {
                if (eval == null || eval.IsDeleted || eval is INominalFace)
                {
                    continue;
                }
                IPlane plane = PlaneFactory.GetPlaneFromObject(eval);
                if (plane != null)
                {
                    return plane;
                }
            }
            return null;
        }

        /// <summary>
        /// What the faces are drafted against: the first reference giving a plane is the parting
        /// plane and the driving surface, its normal the draft direction; else a reference edge
        /// drives through the surface of its face that is not drafted, the parting plane going
        /// through the edge's middle normal to that surface. False when there are no faces or
        /// no reference gives one.
        /// </summary>
        public static bool GetDraftReference(ICollection<INominalFace> facesToDraft, ICollection<IEvaluation> references, out Direction direction, out ISurface surface, out IPlane plane)
        {
            direction = Direction.Zero;
            surface = null;
            plane = null;
            if (facesToDraft == null || facesToDraft.Count == 0 || references == null)
            {
                return false;
            }
            foreach (IEvaluation eval in references)
            {
                if (eval == null || eval.IsDeleted || facesToDraft.Contains(eval as INominalFace))
                {
                    continue;
                }
                IPlane referencePlane = PlaneFactory.GetPlaneFromObject(eval);
                if (referencePlane != null)
                {
                    plane = referencePlane;
                    surface = referencePlane;
                    direction = referencePlane.DirZ;
                    return true;
                }
            }
            foreach (INominalEdge edge in Walk.Filter<INominalEdge>(references))
            {
                if (edge.IsDeleted)
                {
                    continue;
                }
                foreach (INominalFace face in edge.Faces)
                {
                    if (facesToDraft.Contains(face))
                    {
                        continue;
                    }
                    Matrix transform = TransformOcc.GetTransformFromMaster(face);
                    ITrimmedCurve edgeCurve = edge.GetHasGeometry<ICurve>() as ITrimmedCurve;
                    if (edgeCurve == null)
                    {
                        continue;
                    }
                    Point3D point = edgeCurve.EvalProportion(0.5).Point;
                    surface = face.ModelerFace.Geometry.Surface.CreateTransformedCopy(transform);
                    direction = transform * FaceGeometry.Normal(face.ModelerFace, transform.Inverse * point);
                    plane = new Plane(point, direction);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The curves the drafted faces turn about: where each face meets the parting plane, by face.
        /// The first face met gives the handle: its curve's middle (snap point), the curve's
        /// direction there (reference direction) and the face's normal there (the direction the
        /// angle is measured from). False when no face meets the plane.
        /// </summary>
        public static bool GeReferenceCurves(ICollection<INominalFace> draftFaces, ICollection<INominalFace> referenceFaces, IPlane partingPlane, DraftSide draftSide,
            out INominalFace nomFace, out Dictionary<INominalFace, ITrimmedCurve> faceToReferenceCurve, out Point3D snapPoint, out Direction referenceDirection, out Direction circleDirection)
        {
            nomFace = null;
            faceToReferenceCurve = new Dictionary<INominalFace, ITrimmedCurve>();
            snapPoint = Point3D.Origin;
            referenceDirection = Direction.Zero;
            circleDirection = Direction.Zero;
            if (draftFaces == null || partingPlane == null)
            {
                return false;
            }
            foreach (INominalFace face in draftFaces)
            {
                if (face == null || face.IsDeleted || faceToReferenceCurve.ContainsKey(face)
                    || (referenceFaces != null && referenceFaces.Contains(face)))
                {
                    continue;
                }
                Matrix transform = TransformOcc.GetTransformFromMaster(face);
                ISurfaceSurfaceIntersection intersection = face.ModelerFace.IntersectSurface(partingPlane.CreateTransformedCopy(transform.Inverse));
                if (intersection == null)
                {
                    continue;
                }
                foreach (SurfaceIntersectionCurve intersectionCurve in intersection.IntersectionCurves)
                {
                    ITrimmedCurve curve = TrimmedCurve.Create(intersectionCurve.Curve.CurveCreateTransformedCopy(transform), intersectionCurve.Curve.Interval);
                    faceToReferenceCurve.Add(face, curve);
                    if (nomFace == null)
                    {
                        nomFace = face;
                        ICurveEvaluation middle = curve.EvalProportion(0.5);
                        snapPoint = middle.Point;
                        referenceDirection = middle.Tangent;
                        circleDirection = transform * FaceGeometry.Normal(face.ModelerFace, transform.Inverse * snapPoint);
                    }
                    break;
                }
            }
            return faceToReferenceCurve.Count > 0;
        }
    }
}
