/*
 * Turns a recorded measure command into script text that measures the same value again, and checks
 * a measured value against the value such a script returned. GenerateScript either hands the whole
 * script to a MeasureHelper recording call (volume, length, area) or builds a selection line plus
 * one assignment that calls a named MeasureHelper method. ScriptMeasureAccurate compares doubles,
 * points and number-direction pairs within 0.0001. GetSegmentPointsSelection builds a selection of
 * a straight segment's two end points, plus the last coordinate system among the evaluations when
 * there is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Selection = OblaLio.Api.V23.Scripting.Selection;
    using ICoordinateSystem = OblaLio.ICoordinateSystem;
    public partial class MeasureScriptGenerator : ScriptGenerator<MeasureCommandInitializer>
    {
        /// <summary>
        /// The script that measures the value again: a length, an area or a volume as the measure
        /// helper records it; the other kinds as the MeasureHelper call that gives them, on the
        /// recorded selection (a distance also on the secondary selection), under the value's
        /// name. A kind no MeasureHelper call gives records nothing.
        /// </summary>
        public override string GenerateScript(MeasureCommandInitializer initializer)
        {
            // A null selection is treated as empty, so both cases produce no script.
            ICollection<IEvaluation> evals = initializer.Selection ?? new List<IEvaluation>();
            if (!evals.Any())
            {
                return null;
            }

            // Volume is checked before the switch, so the IsVolume flag wins whatever DerivedType
            // holds. Its result is returned as is, while length and area go through NullIfEmpty.
            if (initializer.IsVolume || initializer.DerivedType == DerivedValueType.MeasureVolume)
            {
                return Helpers.MeasureHelper.RecordVolumeMeasurement(Selection.Selection.Create(evals.Select(new Func<IEvaluation, IDocObject>(DocObjectGeneral.Wrap))));
            }

            string method;
            switch (initializer.DerivedType)
            {
                case DerivedValueType.Length:
                    // An empty recording becomes null, the same result as "nothing to record".
                    return NullIfEmpty(Helpers.MeasureHelper.RecordLengthMeasurement(evals));
                case DerivedValueType.Area:
                    return NullIfEmpty(Helpers.MeasureHelper.RecordAreaMeasurement(evals));
                case DerivedValueType.OBJECTOBJECTDISTANCE:
                    method = "DistanceBetweenObjects";
                    break;
                case DerivedValueType.ANGLE:
                    method = "AngleBetweenObjects";
                    break;
                case DerivedValueType.ANGLE_TO_SURFACENORMAL:
                    method = "AngleToSurfaceNormal";
                    break;
                case DerivedValueType.FACEOFFSET:
                    method = "FaceOffset";
                    break;
                case DerivedValueType.CURVECURVEOFFSET:
                    method = "CurveOffset";
                    break;
                case DerivedValueType.MAXCURVATURE:
                    method = "MaxCurvature";
                    break;
                case DerivedValueType.MINCURVATURE:
                    method = "MinCurvature";
                    break;
                case DerivedValueType.MIN_LINE_DISTANCE_MIN:
                    method = "MinLineDistance";
                    break;
                case DerivedValueType.MIN_LINE_DISTANCE_MAX:
                    method = "MaxLineDistance";
                    break;
                case DerivedValueType.MeasureCenterOfMass:
                    method = "GetCenterOfMass";
                    break;
                // Any kind without a listed MeasureHelper method ends here, and the caller gets
                // null.
                default:
                    return null;
            }

            // Example: for ANGLE with value name "a" the script is "selection = …" followed by "a
            // = MeasureHelper.AngleBetweenObjects(selection)".
            var script = new StringBuilder();
            script.AppendLine("selection = " + ScriptingHelper.GenerateSelection(evals));
            string arguments = "selection";
            // The secondary selection is used only for a distance; other kinds ignore it, and a
            // null or empty one leaves the single argument. Example: distance "d" with a secondary
            // selection gives "d = MeasureHelper.DistanceBetweenObjects(selection,
            // secondarySelection).Distance".
            if (initializer.DerivedType == DerivedValueType.OBJECTOBJECTDISTANCE && initializer.SecondarySelection != null && initializer.SecondarySelection.Any())
            {
                script.AppendLine("secondarySelection = " + ScriptingHelper.GenerateSelection(initializer.SecondarySelection));
                arguments = "selection, secondarySelection";
            }

            // A distance comes back as a gap; its length is the measured value.
            string suffix = initializer.DerivedType == DerivedValueType.OBJECTOBJECTDISTANCE ? ".Distance" : string.Empty;
            // ValueName is inserted as written and becomes the script variable that holds the
            // result.
            script.AppendLine(string.Format("{0} = MeasureHelper.{1}({2}){3}", initializer.ValueName, method, arguments, suffix));
            return script.ToString();
        }

        static string NullIfEmpty(string script)
        {
            return string.IsNullOrEmpty(script) ? null : script;
        }

        /// <summary>
        /// Returns true only when both values are non-null, share one runtime type, and that type
        /// is double, Point3D or Pair&lt;double, Direction&gt; with every part within 0.0001.
        /// </summary>
        public bool ScriptMeasureAccurate(object measuredValue, object scriptingValue)
        {
            // If failed to retrieve either or type differs, not accurate.
            if (measuredValue == null || scriptingValue == null || measuredValue.GetType() != scriptingValue.GetType())
            {
                return false;
            }

            // Reduced scope to the ones we use and with comparable results.
            // Extend when needed.
            if (measuredValue is double && scriptingValue is double)
            {
                // The tolerance check is left to Accuracy.WithinTolerance with 0.0001.
                return Accuracy.WithinTolerance((double)measuredValue, (double)scriptingValue, 0.0001);
            }
            if (measuredValue is Point3D)
            {
                Point3D measuredPoint = (Point3D)measuredValue;
                if (scriptingValue is Point3D)
                {
                    Point3D scriptedPoint = (Point3D)scriptingValue;
                    // Points match when IsInVicinity holds with 0.0001.
                    return measuredPoint.IsInVicinity(scriptedPoint, 0.0001);
                }
            }
            if (measuredValue is Pair<double, Direction>)
            {
                Pair<double, Direction> measuredValueAsPair = (Pair<double, Direction>)measuredValue;
                if (scriptingValue is Pair<double, Direction>)
                {
                    Pair<double, Direction> scriptingValueAsPair = (Pair<double, Direction>)scriptingValue;
                    // The number is compared first; the direction is checked only when the numbers
                    // agree, and both use 0.0001.
                    if (Accuracy.WithinTolerance(measuredValueAsPair.First, scriptingValueAsPair.First, 0.0001))
                    {
                        return measuredValueAsPair.Second.IsSameAs(scriptingValueAsPair.Second, 0.0001);
                    }
                    return false;
                }
            }
            // Any other type, such as an int or a string, is reported as not accurate even when
            // the values are equal.
            return false;
        }

        /// <summary>
        /// Returns null unless the first segment among the evaluations has a trimmed curve whose
        /// geometry is a line.
        /// </summary>
        public ISelection GetSegmentPointsSelection(ICollection<IEvaluation> evals)
        {
            // Only the first segment counts; later segments are ignored.
            var selectedLine = evals.OfType<ISegment>()?.FirstOrDefault();
            var lastCoordinateSystemAsInferenceResolution = evals.OfType<ICoordinateSystem>().LastOrDefault();
            ITrimmedCurve trimmedCurve = null;
            // If no segment exists or the curve can't be retrieved, trimmedCurve stays null and
            // the method returns null.
            selectedLine?.TryGetTrimmedCurve(out trimmedCurve);
            if (trimmedCurve != null && trimmedCurve.IsGeometry<ILine>())
            {
                var pointEvals = new List<IEvaluation>();
                pointEvals.AddRange(selectedLine?.GetEndPoints());
                // Exactly two end points are required; any other count gives null.
                if(pointEvals.Count != 2)
                {
                    return null;
                }
                // Adding the last coordinate system as a third item leaves the selection with two
                // points and at most one coordinate system.
                if (lastCoordinateSystemAsInferenceResolution != null)
                {
                    pointEvals.Add(lastCoordinateSystemAsInferenceResolution);
                }
                return Selection.Selection.Create(pointEvals.Select(new Func<IEvaluation, IDocObject>(DocObjectGeneral.Wrap)));
            }

            return null;
        }

    }
}
