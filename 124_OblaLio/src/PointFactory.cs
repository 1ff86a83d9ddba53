/*
 * Resolves a 3D point from a set of selected objects and, where it can, a pin reference recording
 * where that point lies on the picked edge, segment or face. The main overload looks at how many
 * items are selected. With one item it uses the item's refined pick point, projected onto the
 * edge, segment curve or face to derive a curve proportion or a UV parameter. With two items it
 * returns the midpoint of their points. Any other count gives null. The collection overload wraps
 * plain evaluations in FakeSelectionPoint, whose refined point is always null, so a single item
 * goes straight to PlaneFactory.GetPointFromObject and no pin reference is produced.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public static class PointFactory
    {
        #region Nested type: FakeSelectionPoint

        /// <summary>
        /// Adapts a bare evaluation to ISelectionPoint with no refined point, which makes the
        /// single-item path skip edge, segment and face projection.
        /// </summary>
        private class FakeSelectionPoint : ISelectionPoint
        {
            private readonly IEvaluation target;

            public FakeSelectionPoint(IEvaluation target)
            {
                this.target = target;
            }

            #region ISelectionPoint Members

            public IEvaluation Target
            {
                get { return target; }
            }

            public Point3D? RefinedPoint
            {
                get { return null; }
            }

            public ISelectionInfo SelectionInfo
            {
                get; 
                // ReSharper disable once UnusedAutoPropertyAccessor.Local
                set; 
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// The pin reference computed by the main overload is discarded, so callers receive only
        /// the point.
        /// </summary>
        public static Point3D? GetPointFromSelection(ICollection<IEvaluation> selection)
        {
            ICollection<ISelectionPoint> selectionPoints = new List<ISelectionPoint>();
            foreach (IEvaluation evaluation in selection)
            {
                selectionPoints.Add(new FakeSelectionPoint(evaluation));
            }

            IPinReferenceInfo pinReferenceInfo;
            return GetPointFromSelection(selectionPoints, out pinReferenceInfo);
        }

        /// <summary>
        /// Builds a trimmed curve from the modeler edge with the identity transform and flips it
        /// when the edge is reversed, so the proportion runs in the nominal edge's direction. It
        /// then projects the point onto the curve and turns the parameter into a fraction of the
        /// interval through GetProportion. The cast throws InvalidCastException if nomEdge is not
        /// an IDesignEdge.
        /// </summary>
        public static double ComputeEdgeCurveProportion(INominalEdge nomEdge, Point3D point)
        {
            IEdge edge = ((IDesignEdge)nomEdge).ModelerEdge;
            ITrimmedCurve cur = TrimmedCurve.Create(edge, Matrix.Identity);
            if (edge.IsReversed)
            {
                cur = TrimmedCurve.ReverseTrimmedCurve(cur);
            }
            double t = cur.ProjectPointToCurve(point).Param;
            Interval interval = cur.Interval;
            return interval.GetProportion(t);
        }

        public static Point3D? GetPointFromSelection(IEnumerable<ISelectionPoint> selectionPoints, out IPinReferenceInfo pinReferenceInfo)
        {
            // The out value stays null on every path that does not set a proportion or UV
            // reference explicitly.
            pinReferenceInfo = null;
            if (!selectionPoints.Any())
            {
                return null;
            }

            int selectionCount = selectionPoints.Count();
            if (selectionCount == 1)
            {
                ISelectionPoint selectionPoint = selectionPoints.GetFirstMember();
                IEvaluation evaluation = selectionPoint.Target;
                Point3D? point = selectionPoint.RefinedPoint;
                if (point != null)
                {
                    var nomEdge = evaluation as INominalEdge;
                    if (nomEdge != null)
                    {
                        double proportion = ComputeEdgeCurveProportion(nomEdge, point.Value);
                        pinReferenceInfo = new SegmentPinReferenceInfo(proportion);
                        return point.Value;
                    }

                    // Reached only when the target is not a nominal edge.
                    var segment = evaluation as ISegment;
                    if (segment != null)
                    {
                        ITrimmedCurve cur;
                        // When no trimmed curve is available, control falls through to the face
                        // check and then to PlaneFactory.
                        if (segment.TryGetTrimmedCurve(out cur))
                        {
                            // A point curve is degenerate and has no useful proportion, so its
                            // origin is returned with no pin reference.
                            var ptCurve = cur.Curve as IPointCurve;
                            if (ptCurve != null)
                            {
                                return ptCurve.Origin;
                            }

                            double t = cur.ProjectPointToCurve(point.Value).Param;
                            double proportion = cur.Interval.GetProportion(t);
                            pinReferenceInfo = new SegmentPinReferenceInfo(proportion);
                            return point.Value;
                        }
                    }

                    var nomFace = evaluation as INominalFace;
                    if (nomFace != null)
                    {
                        ParamUV paramUV = (((IDesignFace)nomFace).ModelerFace).ProjectPoint(point.Value).Param;
                        pinReferenceInfo = new FacePinReferenceInfo(paramUV, nomFace);
                        return point.Value;
                    }
                }

                // Reached when there is no refined point, when the target is none of the handled
                // types, or when a segment has no curve.
                return PlaneFactory.GetPointFromObject(evaluation);
            }
            
            if (selectionCount == 2)
            {
                ISelectionPoint a, b;
                // Returns null if the two members cannot be extracted, even though the count is
                // two.
                if (!selectionPoints.TryGetMembers(out a, out b))
                {
                    return null;
                }

                return GetPointFromTwoPoints(a.Target, b.Target);
            }

            return null;
        }

        private static Point3D? GetPointFromTwoPoints(IEvaluation objA, IEvaluation objB)
        {
            Point3D? pointA = PlaneFactory.GetPointFromObject(objA);
            Point3D? pointB = PlaneFactory.GetPointFromObject(objB);
            
            // Two coincident points are rejected, so a midpoint needs two distinct resolved
            // points.
            if (!pointA.HasValue || !pointB.HasValue || pointA.Value == pointB.Value)
            {
                return null;
            }

            // Midpoint of the two points; for example, A(0,0,0) and B(2,4,0) give (1,2,0).
            return pointA.Value + (pointB.Value - pointA.Value) * 0.5;
        }

        /// <summary>
        /// Uses the same face UV projection as the single-selection face branch, for callers that
        /// already hold a face and a point.
        /// </summary>
        public static IPinReferenceInfo GetPinReferenceFromFaceAndPoint(INominalFace nomFace, Point3D point)
        {
            ParamUV paramUV = ((((IDesignFace)nomFace).ModelerFace).ProjectPoint(point)).Param;
            return new FacePinReferenceInfo(paramUV, nomFace);
        }
    }
}
