using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The curves the split face tools preview and split along, worked out on the target faces from
    /// the splitters picked (points on faces or edges, faces, curves). The curves are in the space
    /// of the faces' masters; TransfromTrimmedCurves brings them to an instance.
    /// </summary>
    public static class SplitFaceCommandHelper
    {
        /// <summary>
        /// The split curves for the kind of splitter: through a point along the face's U and V, across
        /// the face from an edge point, between two edge points, or along a face or curves.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetPreviewCurves(SplitterType splitterType, FaceSplitter currentSplitter, IList<FaceSplitter> storedSplitters, IPart targetPart, ICollection<INominalFace> targetFaces, bool isSheetMetalRipMode)
        {
            if (currentSplitter == null || targetFaces == null)
            {
                return new List<ITrimmedCurve>();
            }
            switch (splitterType)
            {
                case SplitterType.EdgeOrFacePoint:
                    return GetPreviewCurvesForEdgeOrFacePointUV(currentSplitter, targetFaces);
                case SplitterType.OneEdgePerpendicular:
                    return GetPreviewCurvesForOneEdgePerpendicular(currentSplitter, targetFaces, false, false, isSheetMetalRipMode);
                case SplitterType.TwoEdge:
                    return GetPreviewCurvesForTwoEdges(currentSplitter, storedSplitters, targetPart, targetFaces, isSheetMetalRipMode);
                default:
                    return GetPreviewCurvesForFaceOrCurves(currentSplitter, targetFaces);
            }
        }

        /// <summary>
        /// The curves along U and along V through the splitter's point on each target face it lies on.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetPreviewCurvesForEdgeOrFacePointUV(FaceSplitter splitter, ICollection<INominalFace> targetFaces)
        {
            var curves = new List<ITrimmedCurve>();
            if (splitter == null || !splitter.Point.HasValue || targetFaces == null)
            {
                return curves;
            }
            foreach (INominalFace face in GetFacesOfSplitter(splitter, targetFaces))
            {
                ParamUV param;
                if (!TryGetParam(face, splitter.Point.Value, out param))
                {
                    continue;
                }
                AddIsoCurves(face.ModelerFace, UorV.U, param.U, curves);
                AddIsoCurves(face.ModelerFace, UorV.V, param.V, curves);
            }
            return curves;
        }

        /// <summary>
        /// The curve across each target face from the splitter's point on an edge: of the face's U and
        /// V curves through the point, the one that leaves the edge most steeply. The flags pass
        /// through: whether the curve must start on the picked face only (onTargetOnly), whether
        /// only straight curves are kept (linearOnly), and whether curves of no length are dropped
        /// (skipTiny).
        /// </summary>
        public static ICollection<ITrimmedCurve> GetPreviewCurvesForOneEdgePerpendicular(FaceSplitter splitter, ICollection<INominalFace> targetFaces, bool onTargetOnly, bool linearOnly, bool skipTiny)
        {
            var curves = new List<ITrimmedCurve>();
            if (splitter == null || !splitter.Point.HasValue || targetFaces == null)
            {
                return curves;
            }
            INominalEdge edge = splitter.Target as INominalEdge;
            foreach (INominalFace face in GetFacesOfSplitter(splitter, targetFaces))
            {
                if (onTargetOnly && edge == null && !ReferenceEquals(splitter.Target, face))
                {
                    continue;
                }
                ParamUV param;
                if (!TryGetParam(face, splitter.Point.Value, out param))
                {
                    continue;
                }
                Matrix toMaster = TransformOcc.GetTransformFromMaster(face).Inverse;
                Point3D point = toMaster * splitter.Point.Value;
                Direction? edgeDirection = null;
                if (edge != null)
                {
                    ICurveEvaluation onEdge = edge.ModelerEdge.ProjectPointToCurve(point);
                    edgeDirection = onEdge.Tangent;
                }
                var candidates = new List<ITrimmedCurve>();
                AddIsoCurves(face.ModelerFace, UorV.U, param.U, candidates);
                AddIsoCurves(face.ModelerFace, UorV.V, param.V, candidates);
                ITrimmedCurve best = null;
                double bestDot = double.MaxValue;
                foreach (ITrimmedCurve candidate in candidates)
                {
                    if (linearOnly && candidate.GetGeometry<ILine>() == null)
                    {
                        continue;
                    }
                    if (skipTiny && candidate.Length < Accuracy.LengthAccuracy)
                    {
                        continue;
                    }
                    double dot = edgeDirection.HasValue
                        ? Math.Abs(Vector.Dot(candidate.ProjectPointToCurve(point).Tangent, edgeDirection.Value))
                        : 0;
                    if (dot < bestDot)
                    {
                        best = candidate;
                        bestDot = dot;
                    }
                }
                if (best != null)
                {
                    curves.Add(best);
                }
            }
            return curves;
        }

        /// <summary>
        /// The straight curves from the splitter's point to each stored splitter's point, on the
        /// target faces that hold both points.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetPreviewCurvesForTwoEdges(FaceSplitter splitter, IList<FaceSplitter> storedSplitters, IPart targetPart, ICollection<INominalFace> targetFaces, bool isSheetMetalRipMode)
        {
            var curves = new List<ITrimmedCurve>();
            if (splitter == null || storedSplitters == null || targetFaces == null)
            {
                return curves;
            }
            foreach (INominalFace face in targetFaces)
            {
                curves.AddRange(GetPreviewCurvesForTwoEdgesPlanarFace(splitter, storedSplitters, face));
            }
            return curves;
        }

        /// <summary>
        /// The straight curves across the face from the splitter's point to each stored splitter's
        /// point, where both points lie on the face.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetPreviewCurvesForTwoEdgesPlanarFace(FaceSplitter splitter, IList<FaceSplitter> storedSplitters, INominalFace face)
        {
            var curves = new List<ITrimmedCurve>();
            if (face == null || splitter == null || !splitter.Point.HasValue || storedSplitters == null)
            {
                return curves;
            }
            Matrix toMaster = TransformOcc.GetTransformFromMaster(face).Inverse;
            Point3D start = toMaster * splitter.Point.Value;
            if (!LiesOnFace(face.ModelerFace, start))
            {
                return curves;
            }
            foreach (FaceSplitter other in storedSplitters)
            {
                if (other == null || other == splitter || !other.Point.HasValue)
                {
                    continue;
                }
                Point3D end = toMaster * other.Point.Value;
                if (!LiesOnFace(face.ModelerFace, end) || (end - start).Magnitude < Accuracy.LengthAccuracy)
                {
                    continue;
                }
                var line = new Line(start, (end - start).Direction);
                curves.Add(TrimmedCurve.Create(line, new Interval(line.ProjectPoint(start).Param, line.ProjectPoint(end).Param)));
            }
            return curves;
        }

        /// <summary>
        /// The curves brought from the face's master to the face.
        /// </summary>
        public static ICollection<ITrimmedCurve> TransfromTrimmedCurves(INominalFace face, ICollection<ITrimmedCurve> curves)
        {
            Matrix transform = TransformOcc.GetTransformFromMaster(face);
            var transformed = new List<ITrimmedCurve>(curves.Count);
            foreach (ITrimmedCurve curve in curves)
            {
                transformed.Add(TrimmedCurve.Create(curve.CurveCreateTransformedCopy(transform), curve.Interval));
            }
            return transformed;
        }

        /// <summary>
        /// The end of the curve nearer the point, which a dimension measures from.
        /// </summary>
        public static Point3D GetCloserBasePoint(ITrimmedCurve curve, Point3D point)
        {
            return (curve.StartPoint - point).MagnitudeSquared <= (curve.EndPoint - point).MagnitudeSquared
                ? curve.StartPoint
                : curve.EndPoint;
        }

        /// <summary>
        /// True when a dimension of the split can be anchored to the entity: there are split curves
        /// and the entity is a target face, or an edge or vertex of one.
        /// </summary>
        public static bool IsDimensionAnchorable(ICollection<ITrimmedCurve> splitCurves, ICollection<INominalFace> targetFaces, IEvaluation entity)
        {
            if (splitCurves == null || splitCurves.Count == 0 || targetFaces == null || entity == null || entity.IsDeleted)
            {
                return false;
            }
            INominalFace face = entity as INominalFace;
            if (face != null)
            {
                return targetFaces.Contains(face);
            }
            INominalEdge edge = entity as INominalEdge;
            if (edge != null)
            {
                return edge.Faces.Any(targetFaces.Contains);
            }
            return false;
        }

        /// <summary>
        /// Puts the edge hits first, so that a pick near an edge splits from the edge rather than
        /// from the face behind it.
        /// </summary>
        public static void HandlePreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            SelectionHitList hits = e != null ? e.Hitlist : null;
            if (hits == null || hits.Count < 2)
            {
                return;
            }
            List<SelectionHit> ordered = hits.Where(hit => hit.TargetEvaluation is INominalEdge)
                .Concat(hits.Where(hit => !(hit.TargetEvaluation is INominalEdge))).ToList();
            hits.Clear();
            hits.AddRange(ordered);
        }

        static ICollection<ITrimmedCurve> GetPreviewCurvesForFaceOrCurves(FaceSplitter splitter, ICollection<INominalFace> targetFaces)
        {
            var curves = new List<ITrimmedCurve>();
            INominalFace splitterFace = splitter.Target as INominalFace;
            foreach (INominalFace face in targetFaces)
            {
                if (face == null || face.IsDeleted || face == splitterFace)
                {
                    continue;
                }
                Matrix toMaster = TransformOcc.GetTransformFromMaster(face).Inverse;
                if (splitterFace != null)
                {
                    ISurface surface = splitterFace.ModelerFace.Geometry.Surface.CreateTransformedCopy(toMaster * TransformOcc.GetTransformFromMaster(splitterFace));
                    ISurfaceSurfaceIntersection intersection = face.ModelerFace.IntersectSurface(surface);
                    if (intersection != null)
                    {
                        foreach (SurfaceIntersectionCurve curve in intersection.IntersectionCurves)
                        {
                            curves.Add(curve.Curve);
                        }
                    }
                    continue;
                }
                ITrimmedCurve splitterCurve = splitter.Target != null ? splitter.Target.GetHasGeometry<ICurve>() as ITrimmedCurve : null;
                if (splitterCurve != null)
                {
                    curves.Add(TrimmedCurve.Create(splitterCurve.CurveCreateTransformedCopy(toMaster), splitterCurve.Interval));
                }
            }
            return curves;
        }

        static IEnumerable<INominalFace> GetFacesOfSplitter(FaceSplitter splitter, ICollection<INominalFace> targetFaces)
        {
            INominalFace face = splitter.Target as INominalFace;
            if (face != null)
            {
                return new[] { face };
            }
            INominalEdge edge = splitter.Target as INominalEdge;
            if (edge != null)
            {
                return edge.Faces.Where(targetFaces.Contains).ToList();
            }
            return targetFaces;
        }

        static bool TryGetParam(INominalFace face, Point3D point, out ParamUV param)
        {
            Point3D onMaster = TransformOcc.GetTransformFromMaster(face).Inverse * point;
            ISurfaceEvaluation evaluation = face.ModelerFace.ProjectPointToSurface(onMaster);
            if (evaluation == null || (evaluation.Point - onMaster).Magnitude > Accuracy.FitTolerance)
            {
                param = default(ParamUV);
                return false;
            }
            param = evaluation.Param;
            return true;
        }

        static bool LiesOnFace(IFace face, Point3D point)
        {
            ISurfaceEvaluation evaluation = face.ProjectPointToSurface(point);
            return evaluation != null && (evaluation.Point - point).Magnitude <= Accuracy.FitTolerance;
        }

        static void AddIsoCurves(IFace face, UorV direction, double param, List<ITrimmedCurve> curves)
        {
            IList<ITrimmedCurve> isoCurves;
            if (face.ExtractIsoParamCurve(direction, param, out isoCurves) && isoCurves != null)
            {
                curves.AddRange(isoCurves);
            }
        }
    }
}
