/*
 * Records a sketch trim-away command as a script. GeneratePreScript writes one of two things and
 * stores it: a single curve selection point from a pick on a curve, or a list of selection points
 * gathered from a box selection. GenerateScript must follow. It replays that text, adds a
 * TrimSketchCurveOptions block when needed and calls TrimSketchCurve.Execute with the matching
 * variable. Both methods branch on BoxSelection, so the variable written and the one used agree
 * only if that flag is unchanged between the calls.
 */
namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    using global::OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    /// <summary>
    /// Generates the script for trim away command.
    /// </summary>
    public class TrimAwayScriptGenerator : ScriptGenerator<TrimAwayCommandInitializer>
    {
        /// <summary>
        /// Assigned in GeneratePreScript on every path, so no value from an earlier command
        /// remains.
        /// </summary>
        private string _selectionString;

        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(TrimAwayCommandInitializer initializer)
        {
            if (!initializer.BoxSelection)
            {
                // The picked point is projected onto the curve's underlying geometry, and only its
                // parameter is kept for the selection point.
                double param1 = initializer.SketchCurve.TrimmedCurve.Curve.ProjectPoint(initializer.PointOnSketchCurve).Param;
                _selectionString = string.Format(CultureInfo.InvariantCulture, "curveSelPoint = {0}\n",
                ScriptingHelper.GenerateSelectionPoint(initializer.SketchCurve, new double?[] { param1 }));
            }
            else
            {
                // Each entry pairs a curve with the parameters at which it was picked.
                List<System.Tuple<IEvaluation, double?[]>> curvesAndPoints = new List<System.Tuple<IEvaluation, double?[]>>();
                foreach (KeyValuePair<ISketchCurve, List<Point3D>> pair in initializer.SketchCurvesPoints)
                {
                    // Null or deleted curves are skipped and add nothing.
                    if(pair.Key != null && !pair.Key.IsDeleted)
                    {                                       
                        ISketchCurve sketchCurve = pair.Key;
                        if (pair.Value == null || pair.Value.Count == 0)
                        {
                            // A curve with no points gets one entry whose array holds a single
                            // null parameter, so the curve is still listed.
                            curvesAndPoints.Add(new System.Tuple<IEvaluation, double?[]>(sketchCurve, new double?[1]));
                        }
                        else
                        {
                            // A curve with several points gives one entry per point. Example: two
                            // points on one curve produce two entries for that curve.
                            foreach (Point3D point in pair.Value)
                            {
                                double parm1 = sketchCurve.TrimmedCurve.Curve.ProjectPoint(point).Param;
                                curvesAndPoints.Add(new System.Tuple<IEvaluation, double?[]>(sketchCurve, new double?[] { parm1 }));
                            }
                        }
                    }
                }
                // With nothing collected an empty list is written, so no earlier selection remains.
              _selectionString = string.Format(CultureInfo.InvariantCulture, "curveSelPointList = {0}\n",
                  ScriptingHelper.GenerateSelectionPoint(curvesAndPoints));
            }
        }
        
        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(TrimAwayCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder();
            str.Append(_selectionString);
            // The options object is created when verbose recording is on or either flag is set,
            // and the same test decides whether options is passed to Execute.
            bool generateTrimAwayOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.InverseTrim || initializer.NormalBoxSelection;
            if(generateTrimAwayOptions)
            {
                str.AppendLine("options = TrimSketchCurveOptions()");
            }

            // Each flag is written only when it is true or under verbose recording; in verbose
            // mode both appear even if false.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                (initializer.InverseTrim))
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.InverseTrim = {0}",
                ScriptingHelper.GenerateCodeForParameter(initializer.InverseTrim)));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                (initializer.NormalBoxSelection))
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.NormalBoxSelection = {0}",
                ScriptingHelper.GenerateCodeForParameter(initializer.NormalBoxSelection)));
            }

            // This must match the branch taken in GeneratePreScript, since only the variable
            // written there exists in the script.
            if (!initializer.BoxSelection)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = TrimSketchCurve.Execute(curveSelPoint{0})", generateTrimAwayOptions ? ", options" : string.Empty));
            }
            else
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = TrimSketchCurve.Execute(curveSelPointList{0})", generateTrimAwayOptions ? ", options" : string.Empty));
            }
            return str.ToString();
        }
    }
}
