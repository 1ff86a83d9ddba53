/*
 * Records a 2D fillet or chamfer between two sketch curves as script text, in two calls on one
 * instance. GeneratePreScript projects each picked fillet point onto its curve and stores two
 * selection-point assignments in preString. GenerateScript then writes that text, adds an options
 * object only when a setting differs from the defaults, and appends the Sketch2DRound.Create call
 * with the fillet radius. GeneratePreScript must therefore run before GenerateScript for the same
 * initializer.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class Create2DFilletScriptGenerator : ScriptGenerator<Create2DFilletCommandInitializer>
    {
        /// <summary>
        /// Pre-script text shared between the two calls; when it is empty, GenerateScript writes
        /// nothing else.
        /// </summary>
        private string preString;

        public override void GeneratePreScript(Create2DFilletCommandInitializer initializer)
        {
            var preScripts = new StringBuilder();
            ISegment startCurve = initializer?.StartCurve;
            ISegment endCurve = initializer?.EndCurve;
            OblaLio.Geometry.ITrimmedCurve startTrimmedCurve;
            OblaLio.Geometry.ITrimmedCurve endTrimmedCurve;
            // If either curve is missing or has no trimmed curve, the method returns before
            // assigning preString, so preString keeps its earlier value.
            if (startCurve == null ||
                !startCurve.TryGetTrimmedCurve(out startTrimmedCurve) ||
                endCurve == null ||
                !endCurve.TryGetTrimmedCurve(out endTrimmedCurve))
            {
                return;
            }
            // The curve parameter of the projected fillet start point fixes where on the start
            // curve the selection lands.
            double startParam = startTrimmedCurve.Curve.ProjectPoint(initializer.FilletStart).Param;
            preScripts.AppendLine(string.Format("curveSelPoint1 = {0}", ScriptingHelper.GenerateSelectionPoint(startCurve, new double?[] { startParam })));
            double endParam = endTrimmedCurve.Curve.ProjectPoint(initializer.FilletEnd).Param;
            preScripts.AppendLine(string.Format("curveSelPoint2 = {0}", ScriptingHelper.GenerateSelectionPoint(endCurve, new double?[] { endParam })));
            this.preString = preScripts.ToString();
        }

        public override string GenerateScript(Create2DFilletCommandInitializer initializer)
        {
            var script = new StringBuilder();
            // Without the stored selection lines, the Create call would refer to undefined
            // curveSelPoint variables, so the stored value is returned as is.
            if (string.IsNullOrEmpty(this.preString))
            {
                return this.preString;
            }

            script.Append(this.preString);
            bool verbose = false;
            var options = initializer?.Fillet2DOptions;
            if (options != null)
            {
                // With verbose off, Chamfer false and Trim true, no options line is written and
                // the call ends with the radius; with Chamfer true, only the Chamfer line is
                // added.
                verbose = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer || !options.Trim;
                if (verbose)
                {
                    script.AppendLine("options = Sketch2DRoundOptions()");
                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer)
                    {
                        script.AppendLine(string.Format("options.Chamfer = {0}", ScriptingHelper.GenerateCodeForParameter(options.Chamfer)));
                    }

                    if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !options.Trim)
                    {
                        script.AppendLine(string.Format("options.Trim = {0}", ScriptingHelper.GenerateCodeForParameter(options.Trim)));
                    }
                }
            }

            // The trailing "\n" plus AppendLine leaves a blank line after the call.
            script.AppendLine(string.Format("result = Sketch2DRound.Create(curveSelPoint1, curveSelPoint2, {0}{1})\n",
                ScriptingHelper.GenerateCodeForLength(initializer.FilletRadius), verbose ? ", options" : string.Empty));
            return script.ToString();
        }
    }
}
