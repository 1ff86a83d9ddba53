using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.CyroTra.ComponentReferences.TopologyLabels;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.CyroTra.BRep
{
    public static partial class MelmedexEdgeProcessor
    {
        public static IMelmedexTopologyReference ProcessEdge(ICyroTraEngine modelManagerEngine, IMelmedexPartReference parentPartReference, IEdge edge, string entityReferenceString, IBodyFaceting bodyFaceting, Matrix toWorldFromLocal)
        {
            return ProcessEdge(modelManagerEngine, parentPartReference, edge, entityReferenceString, 
                bodyFaceting, toWorldFromLocal, false);
        }

        /// <summary>
        /// isReversedOverride flips the edge's own reversal, giving the edge's sense as seen from
        /// the other side.
        /// </summary>
        public static IMelmedexTopologyReference ProcessEdge(ICyroTraEngine modelManagerEngine, IMelmedexPartReference parentPartReference, 
            IEdge edge, string entityReferenceString, IBodyFaceting bodyFaceting, Matrix toWorldFromLocal, bool isReversedOverride)
        {
            //These variables will be filled out by the method GetEdgeData below
            eABrTopoType topoType;
            int[] ints;
            double[] doubles;
            IMelmedexBRepEvaluator eval;

            if (GetEdgeData(edge, bodyFaceting, toWorldFromLocal, isReversedOverride, out topoType, out ints, out doubles, out eval))
            {
                // An Invalid topology type creates no topology cell and returns null, as a failed
                // GetEdgeData does.
                return topoType != eABrTopoType.eABrTopoType_Invalid
                            ? modelManagerEngine.CreateTopoCell(parentPartReference, entityReferenceString, topoType, (uint)ints.Length, ints, (uint)doubles.Length, doubles, eval)
                            : null;
            }
            return null;
        }

        public static bool GetEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal, out eABrTopoType topoType, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            return GetEdgeData(edge, tessellation, toWorldFromLocal, false, out topoType, out ints, out doubles, out eval);
        }

        /// <summary>
        /// Fills the topology type, data and evaluator of an edge from its curve, as GetFaceData does
        /// for a face: lines, circles and NURBS curves by their own data, any other curve (or
        /// a NURBS curve whose data cannot be taken) by its interval only, as an unknown type.
        /// </summary>
        public static bool GetEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal, bool isReversedOverride, out eABrTopoType topoType, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            using (GeomGuard geomGuard = new GeomGuard(edge.Curve))
            {
                var line = geomGuard.Geom as ILine;
                if (line != null)
                {
                    topoType = eABrTopoType.kABrLine;
                    return GetLineEdgeData(edge, tessellation, toWorldFromLocal, line, isReversedOverride, out ints, out doubles, out eval);
                }

                var circle = geomGuard.Geom as ICircle;
                if (circle != null)
                {
                    topoType = eABrTopoType.kABrCircle;
                    return GetCircleEdgeData(edge, tessellation, toWorldFromLocal, circle, isReversedOverride, out ints, out doubles, out eval);
                }

                var nurbsCurve = geomGuard.Geom as IModelerCurve;
                if (nurbsCurve != null)
                {
                    topoType = eABrTopoType.kABrNurbCurve;
                    if (GetNurbsEdgeData(edge, tessellation, toWorldFromLocal, nurbsCurve, isReversedOverride, out ints, out doubles, out eval))
                        return true;
                }

                topoType = eABrTopoType.kABrUnknown;
                return GetGenericEdgeData(edge, tessellation, toWorldFromLocal, geomGuard.Geom as ICurve, isReversedOverride, out ints, out doubles, out eval);
            }
        }

        private static bool GetLineEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal, ILine line, bool isReversedOverride, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            bool processReverse = edge.IsReversed;
            if (isReversedOverride)
                processReverse = !processReverse;

            Interval bounds = edge.Interval;
            Point3D p1 = edge.StartPoint;
            Point3D p2 = edge.EndPoint;

            // Unless the edge curve orientation option is set, a reversed line is sent as forward
            // with its endpoints swapped, so the sense becomes 1.
            if (processReverse && !IncubatorOptions.EdgeCurveOrientation)
            {
                p1 = edge.EndPoint;
                p2 = edge.StartPoint;
                processReverse = false;
            }

            p1 = toWorldFromLocal*p1;
            p2 = toWorldFromLocal*p2;

            ints = new[]
            {
                processReverse ? 0 : 1 //Sense
            };

            // Layout: parameter start, end, then world start point and end point, 8 values.
            doubles = new[]
            {
                bounds.Start,
                bounds.End,
                p1.X,
                p1.Y,
                p1.Z,
                p2.X,
                p2.Y,
                p2.Z
            };

            eval = new MelmedexEdgeEvaluator(edge, tessellation, toWorldFromLocal);
            return true;
        }

        private static bool GetCircleEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal, ICircle circle, bool isReversedOverride,
                                              out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            bool processReverse = edge.IsReversed;
            if (isReversedOverride)
                processReverse = !processReverse;

            Interval bounds = edge.Interval;
            // Edges without a start or end vertex, such as a full circle, take their points by
            // evaluating the interval ends.
            Point3D start = (edge.Start == null) ? edge.Evaluate(edge.Interval.Start).Point : edge.Start.Position;
            Point3D end = (edge.End == null) ? edge.Evaluate(edge.Interval.End).Point : edge.End.Position;

            IFrame frame = circle.Frame;
            Direction dir = frame.DirZ;
            Point3D origin = frame.Origin;

            origin = toWorldFromLocal*origin;
            dir = toWorldFromLocal * dir;
            start = toWorldFromLocal * start;
            end = toWorldFromLocal * end;

            ints = new[]
            {
                processReverse ? 0 : 1 //Sense
            };

            // Layout: 2 bounds, start, end, centre, axis, radius, 15 values.
            doubles = new[]
            {
                bounds.Start,
                bounds.End,
                start.X,
                start.Y,
                start.Z,
                end.X,
                end.Y,
                end.Z,
                origin.X,
                origin.Y,
                origin.Z,
                dir.X,
                dir.Y,
                dir.Z,
                circle.Radius
            };

            eval = new MelmedexEdgeEvaluator(edge, tessellation, toWorldFromLocal);
            return true;
        }

        private static IModelerCurve TrimNurbsCurveIfNecessary(IEdge edge, IModelerCurve nurbsCurve)
        {
            double edgeLength = edge.Length;

            //Since the start and end parameters of the NurbsData can exceed the
            //actual Nurbs range of the curve, we need to determine if we
            //actually have a Nurbs curve that spans the complete range.

            NurbsData nurbsData;
            IList<ControlPoint> controlPoints;
            nurbsCurve.GetNurbsData(out nurbsData, out controlPoints);
            int degree = nurbsData.Degree;
            IList<double> knotVector = GetKnotVector(nurbsData.Knots);

            //Now that we have a sanctioned range, convert the Nurbs curve to a TrimmedCurve to get the length
            Interval nurbsRange = GetRange(degree, knotVector);
            // A zero-length edge is never trimmed, since comparing against it would mark any curve
            // as longer.
            if (!Accuracy.LengthIsZero(edgeLength))
            {
                // CompareLength returns 1 when the first length is greater, so only curves longer
                // than the edge are cut to its interval.
                if (Accuracy.CompareLength(TrimmedCurve.Create(nurbsCurve, nurbsRange).Length, edgeLength) == 1)
                {
                    //Optimization: Often we will be getting a curve that has the same parameter space as the painted curve,
                    //but is much longer than the edge.  Proceed to trim the curve.
                    nurbsCurve = nurbsCurve.Subset(edge.Interval);
                }
            }

            return nurbsCurve;
        }

        private static bool GetNurbsEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal,
                                             IModelerCurve nurbsCurve, bool isReversedOverride, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            // First, make sure this NURBS curve is trimmed as expected, it's often larger than needed.
            nurbsCurve = TrimNurbsCurveIfNecessary(edge, nurbsCurve);
            if(nurbsCurve == null)
            {
                ints = null;
                doubles = null;
                eval = null;
                return false;
            }

            NurbsData nurbsData;
            IList<ControlPoint> controlPoints;
            nurbsCurve.GetNurbsData(out nurbsData, out controlPoints);

            int degree = nurbsData.Degree;
            IList<double> knotVector = GetKnotVector(nurbsData.Knots);

            Interval nurbsRange = GetRange(degree, knotVector);

            bool isPeriodic = nurbsData.IsPeriodic;
            Interval bounds = nurbsCurve.GetInterval();

            if (isPeriodic && IsClamped(nurbsData))
            {
                // If the Nurbs curve is periodic and clamped, there will be no coincident control points to join the periodic seams together.
                // For edges that don't traverse the seam:
                //   GVS will see they are periodic, and clamped so it will treat the curve as NOT periodic automatically.
                //   PELRAVEX will see they are periodic and will splice together the seams, resulting in geometry that's too long.
                // For edges that traverse the seam exactly once:
                //   GVS will treat this curve as non-periodic, but will then try to render it from 0...2pi
                //   PELRAVEX will see they are periodic and will splice together the seams, resulting in the correct geometry
                // Any edges that traverse the seam more than once cause problems, so those are invalid edges for exportation.
                // 
                // This change resolves the cases where the edge traverses the seam either once or not at all.
                
                if (edge.Start != edge.End && SpansSeam(bounds, nurbsRange))
                {
                    // Clamped periodic curves whose open edge crosses the seam cannot be exported
                    // consistently, so they are rejected.
                    ints = new int[]{};
                    doubles = new double[]{};
                    eval = null;
                    return false;
                }

                // From here on the curve is sent as non-periodic, and the period written later is
                // 0.
                isPeriodic = false;
            }

            bool processReverse = edge.IsReversed;
            if (isReversedOverride)
                processReverse = !processReverse;

            // Layout: sense, rational, closed, periodic, a fixed 0, control point count, knot
            // count, degree.
            ints = new[]
            {
                processReverse ? 0 : 1, //Sense
                IsRational(controlPoints) ? 1 : 0,    //Rational
                nurbsData.IsClosed ? 1 : 0,             //Closed
                isPeriodic ? 1 : 0,             //Periodic
                0,
                controlPoints.Count,
                knotVector.Count,
                degree
            };

            // 4 header values, xyz per control point, all knots and one weight per point when
            // rational. 5 points, 9 knots, rational: 4+15+9+5 = 33.
            int dataCount = 4 + 3 * controlPoints.Count + knotVector.Count;

            if (IsRational(controlPoints))
                dataCount += controlPoints.Count;

            doubles = new double[dataCount];

            int index = 0;
            doubles[index++] = bounds.Start;
            doubles[index++] = bounds.End;
            doubles[index++] = isPeriodic ? bounds.Span : 0;
            doubles[index++] = Accuracy.DoubleAccuracy;

            foreach (ControlPoint cp in controlPoints)
            {
                Point3D p = toWorldFromLocal*cp.Position;
                doubles[index++] = p.X;
                doubles[index++] = p.Y;
                doubles[index++] = p.Z;
            }

            foreach (double knot in knotVector)
                doubles[index++] = knot;

            if (IsRational(controlPoints))
            {
                foreach (ControlPoint cp in controlPoints)
                    doubles[index++] = cp.Weight;
            }

            eval = new MelmedexEdgeEvaluator(edge, tessellation, toWorldFromLocal);
            return true;
        }

        private static bool GetGenericEdgeData(IEdge edge, IBodyFaceting tessellation, Matrix toWorldFromLocal, ICurve curve, bool isReversedOverride, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            Interval bounds = edge.Interval;

            ints = new[]
            {
                edge.IsReversed != isReversedOverride ? 0 : 1 //Sense
            };

            doubles = new[]
            {
                bounds.Start,
                bounds.End
            };

            eval = new MelmedexEdgeEvaluator(edge, tessellation, toWorldFromLocal);
            return true;
        }

        private static bool SpansSeam(Interval bounds, Interval range)
        {
            // Counts whole periods from the range start to each bound; different counts mean the
            // interval crosses a seam. With range 0 to 1, bounds 0.8 to 1.2 give 0 and 1.
            int preChange = (int)Math.Floor((bounds.Start - range.Start) / range.Span);
            int postChange = (int)Math.Floor((bounds.End - range.Start) / range.Span);
            return (preChange < postChange);
        }

        private static bool IsRational(IList<ControlPoint> controlPoints)
        {
            foreach (ControlPoint cp in controlPoints)
            {
                // One weight that differs from 1 within tolerance makes the whole curve rational.
                if (Accuracy.CompareDoubles(cp.Weight, 1) != 0)
                    return true;
            }
            return false;
        }

        private static bool IsClamped(NurbsData data)
        {
            var knots = data.Knots;
            int order = data.Order;
            // Clamped means the first and last knots both repeat order times, so the curve touches
            // its end control points.
            return ListHelper.GetHead(knots).Multiplicity == order && ListHelper.GetTail(knots).Multiplicity == order;
        }

        private static Interval GetRange(int degree, IList<double> knotVector)
        {
            // The valid range runs from knot index degree to count-1-degree. Degree 2 with knots
            // 0,0,0,1,1,1 gives 0 to 1.
            int start = degree;
            int end = knotVector.Count - 1 - degree;
            return Interval.CreatePositive(knotVector[start], knotVector[end]);
        }
        
        /// <summary>
        /// Expands each knot by its multiplicity into the flat list, so parameter 0 with
        /// multiplicity 3 gives 0,0,0.
        /// </summary>
        private static IList<double> GetKnotVector(IEnumerable<Knot> knots)
        {
            var result = new List<double>();

            foreach (Knot k in knots)
            {
                for (int i = 0; i < k.Multiplicity; i++)
                    result.Add(k.Parameter);
            }
            return result;
        }
    }
}
