using System;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// All members are static and use no state, so they can be called from any tool.
    /// </summary>
    public class MeasureHelper
    {
        /// <summary>
        /// returns the bounding box of the curve after apply the transformation
        /// </summary>
        public static Box GetBoundingBoxFromEvaluation(IEvaluation eval, Matrix trans)
        {
            IBounded bounded = eval as IBounded;

            // An evaluation that is not bounded gives Box.Empty rather than null, so callers need
            // no null check.
            return bounded != null ? bounded.GetBoundingBox(trans) : Box.Empty;
        }

        /// <summary>
        /// Returns true if the curve is an arc
        /// </summary>
        public static bool IsArc(IEvaluation eval)
        {
            return GetCurveType(eval) == MeasureObjectType.Arc;
        }

        /// <summary>
        /// Gets the span of the curve, which is the angle in radians for angles and the distance for lines
        /// if the curve is not the correct type then 0 is returned
        /// </summary>
        public static double GetCurveSpan(IEvaluation eval)
        {
            ITrimmedCurve curve = GetTrimmedCurve(eval);

            // The span is the length of the parameter interval. What it measures depends on the
            // parameterization, for example an angle for a circle. Anything that is not a segment,
            // or has no trimmed curve, gives 0.
            return curve != null ? curve.Interval.Span : 0;
        }

        /// <summary>
        /// Gets the geometry of the evaluation, if it is a curve
        /// </summary>
        public static ITrimmedCurve GetTrimmedCurve(IEvaluation eval)
        {
            // The cast is only attempted when eval is ISegment. A segment whose TryGetTrimmedCurve
            // fails also returns null.
            if (eval is ISegment && ((ISegment)eval).TryGetTrimmedCurve(out ITrimmedCurve curve))
            {
                return curve;
            }

            return null;
        }

        /// <summary>
        /// Gets the string corresponding to a MeasureObjectType enum
        /// </summary>
        public static string MeasureObjectTypeToString(MeasureObjectType obj)
        {
            // This fixed text is not localized, and it is also the result for values the switch
            // does not list.
            string name = "Unknown entity";
            switch (obj)
            {
                case MeasureObjectType.Line:
                    name = Resources.MeasureObjectTypeLine;
                    break;
                case MeasureObjectType.Circle:
                    name = Resources.MeasureObjectTypeCircle;
                    break;
                case MeasureObjectType.Arc:
                    name = Resources.MeasureObjectTypeArc;
                    break;
                case MeasureObjectType.ConstructionLine:
                    name = Resources.MeasureObjectTypeConstructionLine;
                    break;
                case MeasureObjectType.ConstructionCircle:
                    name = Resources.MeasureObjectTypeConstructionCircle;
                    break;
                case MeasureObjectType.Spline:
                    name = Resources.MeasureObjectTypeSpline;
                    break;
                case MeasureObjectType.Unknown:
                    name = "Unknown entity";
                    break;
                default:
                    break;
            }
            return name;
        }

        /// <summary>
        /// Converts the measureObjectType to an objectNameType
        /// </summary>
        public static ObjectNameType? MeasureObjectTypeToObjectName(MeasureObjectType type)
        {
            switch (type)
            {
                case MeasureObjectType.Line:
                    return ObjectNameType.Line;
                case MeasureObjectType.Circle:
                    return ObjectNameType.Circle;
                case MeasureObjectType.Arc:
                    return ObjectNameType.Arc;
                case MeasureObjectType.ConstructionLine:
                    return ObjectNameType.ConstructionLine;
                case MeasureObjectType.ConstructionCircle:
                    return ObjectNameType.ConstructionCircle;
                case MeasureObjectType.Spline:
                    return ObjectNameType.Spline;
                default:
                    // Unknown and any other value give null, so callers must handle a missing
                    // name.
                    return null;
            }
        }

        /// <summary>
        /// Checks if the evaluation is a transversal with a defined type or if it is unknown
        /// </summary>
        public static MeasureObjectType GetCurveType(IEvaluation eval)
        {
            ITrimmedCurve curve = GetTrimmedCurve(eval);
            if (curve == null)
            {
                return MeasureObjectType.Unknown;
            }

            // Evaluations that are not sketch curves are treated as non-construction.
            bool isConstruction = false;
            ISketchCurve sketchCurve = eval as ISketchCurve;
            if (sketchCurve != null)
            {
                isConstruction = sketchCurve.IsConstruction;
            }

            if (curve.IsGeometry<ILine>())
            {
                if (!isConstruction)
                {
                    return MeasureObjectType.Line;
                }

                return MeasureObjectType.ConstructionLine;
            }
            else if (curve.IsGeometry<ICircle>())
            {
                // The construction check comes before the periodic test, so construction arcs and
                // full construction circles both report ConstructionCircle.
                if (isConstruction)
                {
                    return MeasureObjectType.ConstructionCircle;
                }

                // A circle that is not periodic is only part of a full turn, so it counts as an
                // arc.
                if (!TrimmedCurve.IsPeriodic(curve))
                {
                    return MeasureObjectType.Arc;
                }

                return MeasureObjectType.Circle;
            }
            else if (curve.IsGeometry<ISpline>())
            {
                return MeasureObjectType.Spline;
            }

            return MeasureObjectType.Unknown;
        }

        /// <summary>
        /// Gets a polyline representation of this curve point.
        /// </summary>
        public static Point3D[] GetPolyline(IEvaluation eval, int quality)
        {
            ITrimmedCurve curve = GetTrimmedCurve(eval);

            // The quality number is cast straight to PolylineAccuracy, so it must be one of that
            // enum's values.
            return curve != null ? curve.GetPolyline((PolylineAccuracy)quality) : null;
        }

        /// <summary>
        /// Samples the curvature along the curve and returns the lowest value and where it occurs.
        /// </summary>
        public static void FindMinCurvature(IEvaluation selectedObject, out double minCurvature, out Geometry.Point3D? minCurvatureLocation)
        {
            // GetPolyline returns null for a non-curve, so this method expects a curve evaluation.
            Point3D[] pntArry = GetPolyline(selectedObject, 1);
            // The polyline length only sets the sample count, which is kept between 4 and 20. For
            // example, 3 points give 4 samples, 12 give 12, and 50 give 20.
            int numberOfCurvatureSamples = Math.Max(4, Math.Min(20, pntArry.Length));
            double[] curvature = new double[numberOfCurvatureSamples];

            minCurvature = double.MaxValue;
            minCurvatureLocation = new Geometry.Point3D?();

            ITrimmedCurve curve = GetTrimmedCurve(selectedObject);
            for (int i = 0; i < numberOfCurvatureSamples; ++i)
            {
                // Fractions run from 0 to 1 inclusive, so both ends are sampled. With 4 samples
                // they are 0, 1/3, 2/3 and 1.
                ICurveEvaluation curveEval = curve.Evaluate(curve.Interval[(i / (numberOfCurvatureSamples - 1d))]);

                double curr = curveEval.Curvature;
                curvature[i] = curr;
                // The strict comparison keeps the first sample when several share the lowest
                // curvature.
                if (curr < minCurvature)
                {
                    minCurvature = curr;
                    Geometry.Point3D newLoc = new Geometry.Point3D(curveEval.Point.X, curveEval.Point.Y, curveEval.Point.Z); ;
                    Geometry.Point3D location = newLoc;
                    // The location stays empty only if no sample is below double.MaxValue.
                    minCurvatureLocation = location;
                }
            }
        }
    }
}
