#region Using directives

using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

#endregion

namespace OblaLio.Commands
{
    /// <summary>
    /// Helpers that turn trimmed points and split curves into coincident constraints or curve maps
    /// for the D-Cubed solver. Nothing here solves; results are queued or returned for a caller to
    /// apply.
    /// </summary>
    public class ConstraintPropagationHelper
    {
        /// <summary>
        /// Link the trimmed point to the corresponsing sketch curve by applying the coincident constraint.
        /// </summary>
        /// <param name="candidateSketchCurve">The sketch curve which will participate in the coincident constraint</param>
        /// <param name="trimmedPoint">The trimmed point to be connected to the trimmed curve</param>
        /// <param name="constraintPropagationHandler">The constraint propagation handler which is managing the current attach surface and all the constraints.</param>
        /// <param name="isSmallUnits">Indicates if the normal fit tolerance should be converted to small fit tolerance</param>
        /// <returns>Successfully established a coincident constraint</returns>
        public static bool DefineCoincidentConstraintAtTrimmedPoint(IHasCurveProxy candidateSketchCurve, ICurvePoint trimmedPoint, ConstraintPropagationHandler constraintPropagationHandler, bool isSmallUnits = false)
        {
            // Both sides must be solver-backed; a non-DCM curve or point cannot take part in a
            // coincident constraint, so nothing is queued and false is returned.
            if (!SketchHelper.IsDCubed(candidateSketchCurve) || !SketchHelper.IsDCubed(trimmedPoint))
            {
                DCMProviderManager.Instance.WriteDebugLine("Failed DCM curve type check");
                return false;
            }

            var trimmedPointSketchSelection = SketchSelection.Create(constraintPropagationHandler.Datum, trimmedPoint, trimmedPoint.Point);
            if (trimmedPointSketchSelection == null)
            {
                DCMProviderManager.Instance.WriteDebugLine("Failed given point sketch selection creation");
                return false;
            }

            // With small units the tolerance shrinks a thousandfold, e.g. a fit tolerance of 1e-5
            // becomes 1e-8, so nearby points on tiny geometry are not wrongly taken as the curve's
            // ends.
            int factor = 1;
            if (isSmallUnits)
            {
                factor = 1000;
            }
            double tolerance = Accuracy.FitTolerance / factor;
            bool isStartPoint = candidateSketchCurve.ProxyTrimmedCurve.StartPoint.IsInVicinity(trimmedPoint.Point, tolerance);
            bool isEndPoint = candidateSketchCurve.ProxyTrimmedCurve.EndPoint.IsInVicinity(trimmedPoint.Point, tolerance);
            ISegmentPoint segmentPoint = null;
            // When the point lies at both ends (a closed or degenerate curve), the end point check
            // below runs last and wins.
            if (isStartPoint)
            {
                segmentPoint = (candidateSketchCurve as ISegment)?.GetCurvePoint(candidateSketchCurve.ProxyTrimmedCurve.StartPoint);
            }
            if (isEndPoint)
            {
                segmentPoint = (candidateSketchCurve as ISegment)?.GetCurvePoint(candidateSketchCurve.ProxyTrimmedCurve.EndPoint);
            }
            // A point at an end is tied to the curve's own end point; otherwise it is tied to the
            // curve itself at the trimmed location, which puts the point on the curve rather than
            // merging two points.
            var existingPointsSketchSelection = segmentPoint != null ?
                SketchSelection.Create(constraintPropagationHandler.Datum, segmentPoint, segmentPoint.Point) :
                SketchSelection.Create(constraintPropagationHandler.Datum, candidateSketchCurve, trimmedPoint.Point);
            if (existingPointsSketchSelection == null)
            {
                DCMProviderManager.Instance.WriteDebugLine("Failed curve determined point sketch selection creation");
                return false;
            }

            DCMProviderManager.Instance.WriteDebugLine("Defining coincident constraint at trimmed point");

            var coincidentConstraintCreationData = DCMConstraintCreationData.CreateConstraintCreationData(trimmedPointSketchSelection,
                new List<SketchSelection> { existingPointsSketchSelection },
                ConstraintType.Coincident);

            // The constraint is only queued on the handler; it is created later, when the handler
            // applies its queued data.
            constraintPropagationHandler.AddConstraintCreationData(coincidentConstraintCreationData);
            return true;
        }

        /// <summary>
        /// Link the corresponsing sketchCurve by applying the coincident constraint to a DCM tool
        /// </summary>
        /// <param name="datum">The datum of the sketch curve and the trimmed point.</param>
        /// <param name="sketchCurve">The sketch curve which will participate in the coincident constraint</param>
        /// <param name="endPoint">This is an end point of an incoming rubber band curve</param>
        public static DCMConstraintCreationData IdentifyCoincidentConstraint(IDatum datum, ISketchCurve sketchCurve, ICurvePoint endPoint)
        {
            // A null datum or a non-DCM curve or point yields null rather than an exception, so
            // callers must check the result.
            if (datum == null ||
                !SketchHelper.IsDCubed(sketchCurve) ||
                !SketchHelper.IsDCubed(endPoint))
            {
                return null;
            }

            // ReSharper disable once RedundantArgumentDefaultValue
            var startSketchSelection = SketchSelection.Create(datum, endPoint, default(Point3D?));
            if (startSketchSelection == null)
            {
                return null;
            }

            ICurvePoint approxSegmentPoint = null;
            // Only an exact end match (squared distance zero within accuracy) picks the curve's
            // end point; any other position constrains the point onto the curve body.
            if (Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(sketchCurve.StartPoint, endPoint.Point)) ||
                Accuracy.LengthSquaredIsZero(Point3D.GetDistanceSquaredOfTwoPoints(sketchCurve.EndPoint, endPoint.Point)))
            {
                approxSegmentPoint = sketchCurve.GetCurvePoint(endPoint.Point);
            }

            // ReSharper disable once RedundantArgumentDefaultValue
            var existingProxySketchSelection = approxSegmentPoint != null ? 
                SketchSelection.Create(datum, approxSegmentPoint, default(Point3D?)) : 
                SketchSelection.Create(datum, sketchCurve, default(Point3D?));

            if (existingProxySketchSelection == null)
            {
                return null;
            }

            // The result is returned, not queued; the caller decides whether to apply it.
            return DCMConstraintCreationData.CreateConstraintCreationData(startSketchSelection,
                new List<SketchSelection> { existingProxySketchSelection },
                ConstraintType.Coincident);
        }

        /// <summary>
        /// Returns sketch curve to all curves associated (create of split decomposition of previous curve) dictionary.
        /// This must be called before the updation of new geometry is complete.
        /// </summary>
        /// <param name="sketchCurve2TrimmedCurvesDictionary">sketch curve to trimmed curves</param>
        /// <param name="newCurves">updated sketch Curves after new geometry</param>
        /// <returns>sketch curve to all curves associated (create of split decomposition of previous curve) dictionary</returns>
        public static IDictionary<ISketchCurve, IList<ISketchCurve>> DetermineUpdatedSketchCurvesMap(IDictionary<ISketchCurve, ICollection<ITrimmedCurve>> sketchCurve2TrimmedCurvesDictionary, ICollection<ISketchCurve> newCurves)
        {
            var updatedCurveList = new Dictionary<ISketchCurve, IList<ISketchCurve>>();
            // If any new curve is not solver-backed, an empty map is returned and no curve is
            // mapped at all, not just the bad one.
            if (newCurves == null || newCurves.IsEmpty() || newCurves.Any(curve => !SketchHelper.IsDCubed(curve)))
            {
                return updatedCurveList;
            }

            foreach (var curveToTrims in sketchCurve2TrimmedCurvesDictionary)
            {
                IList<ISketchCurve> allCurves = new List<ISketchCurve>();
                // Each trimmed piece maps to at most one new curve: the first coincident match
                // stops the inner search.
                foreach (var triimedCurve in curveToTrims.Value)
                {
                    foreach (var newCurve in newCurves)
                    {
                        // Splines may be refitted and so fail the plain coincidence test; for
                        // them, equal form is accepted as a match too.
                        if (TrimmedCurve.AreCoincident(newCurve.TrimmedCurve, triimedCurve) || (newCurve.IsGeometry<ISpline>() && GeometryComparisonHelper.EqualForms(newCurve.TrimmedCurve, triimedCurve)))
                        {
                            // AddUnique keeps a new curve from being listed twice when several
                            // trimmed pieces match it.
                            allCurves.AddUnique(newCurve);
                            break;
                        }
                    }
                }

                // Original curves with no surviving match are left out, so a missing key means no
                // match, never an empty list.
                if (!allCurves.IsEmpty())
                {
                    updatedCurveList[curveToTrims.Key] = allCurves;
                }
            }

            return updatedCurveList;
        }
    }
}
