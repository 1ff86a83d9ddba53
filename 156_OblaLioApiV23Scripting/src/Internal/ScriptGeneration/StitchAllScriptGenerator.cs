/*
 * Records a Stitch All run as script text. GeneratePreScript turns each excluded area into an
 * ExcludeProblemArea line, keeping only the bodies its selection points touch. GenerateScript
 * returns null unless recording is enabled, and otherwise puts an options block from
 * GenerateOptionsString first. With nothing excluded it then calls FindAndFix directly. Otherwise
 * it builds a StitchFaces command, finds problem areas, replays the stored exclusions and fixes.
 * GeneratePreScript must run before GenerateScript, because the exclusion lines come from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script Generator for Stitch All command
    /// </summary>
    public class StitchAllScriptGenerator : ScriptGenerator<StitchAllWithToleranceCommandInitializer>
    {
        /// <summary>
        /// Ready-made ExcludeProblemArea lines, one per excluded area, each ending in a newline.
        /// </summary>
        private StringBuilder selectionString;

        public override void GeneratePreScript(StitchAllWithToleranceCommandInitializer initializer)
        {
            selectionString = new StringBuilder();
            // Each area is reduced to body selections. A point whose target is a body is kept as
            // it is. A point whose target's parent is a body adds a new selection point on that
            // parent, with the same selection info.
            foreach (var area in initializer.ExcludedAreas)
            {
                IList<ISelectionPoint> points = new List<ISelectionPoint>();
                // Tracks the bodies already added for this area only, so two faces of the same
                // body yield one entry. The set starts empty again for the next area.
                OblaLio.Collections.Set<IEvaluation> addedEvals = new OblaLio.Collections.Set<IEvaluation>();
                foreach (SelectionPoint point in area)
                {
                    IEvaluation eval = point.Target;
                    // Targets that are already deleted are skipped, so they add nothing to the
                    // exclusion.
                    if (eval.IsDeleted)
                        continue;

                    INominalBody body = eval as INominalBody;
                    if (body != null && !addedEvals.Contains(eval))
                    {
                        addedEvals.Add(eval);
                        points.Add(point);
                    }

                    body = eval.Parent as INominalBody;
                    if (body != null && !addedEvals.Contains(eval.Parent))
                    {
                        addedEvals.Add(eval.Parent);
                        points.Add(new SelectionPoint(eval.Parent, point.SelectionInfo));
                    }
                }

                string selection = ScriptingHelper.GenerateSelection(points, null, true, false);
                selectionString.AppendLine(string.Format("command.ExcludeProblemArea({0})", selection));
            }
        }

        /// <summary>
        /// Each setting is compared with its parameter default (0.0001, false, false, true). A
        /// setting gets a line only when it differs from that default or verbose recording is on,
        /// and an empty result means no options object is needed. For example, maxDistance 0.0002
        /// with the other values at their defaults gives the StitchOptions line plus one
        /// MaximumDistance line.
        /// </summary>
        private string GenerateOptionsString(double maxDistance = 0.0001, bool checkCoincidence = false, bool allowMulti = false, bool maintainComponents = true)
        {
            string options_str = string.Empty;

            if (!Accuracy.EqualDoubles(maxDistance, 0.0001)
                    || checkCoincidence || allowMulti
                    || maintainComponents == false
                    || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options_str = "options = StitchOptions()\n";
                if (!Accuracy.EqualDoubles(maxDistance, 0.0001) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options_str += string.Format("options.MaximumDistance = {0}\n", ScriptingHelper.GenerateCodeForLength(maxDistance));
                if (checkCoincidence || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options_str += string.Format("options.CheckForCoincidence = {0}\n", ScriptingHelper.GenerateCodeForParameter(checkCoincidence));
                if (allowMulti || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options_str += string.Format("options.AllowMultipleBodies = {0}\n", ScriptingHelper.GenerateCodeForParameter(allowMulti));
                if (!maintainComponents || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord) // Maintain components default is true.
                    options_str += string.Format("options.MaintainComponents = {0}\n", ScriptingHelper.GenerateCodeForParameter(maintainComponents));
            }

            return options_str;
        }

        public override string GenerateScript(StitchAllWithToleranceCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;


            ICommandInfo commandInfo = initializer.CommandInfo;
            string object_str = commandInfo == null ? string.Empty : commandInfo.Name;
            // The name is needed in two forms: bare, as the only argument, and with a leading
            // comma, to follow the options argument.
            string comma_object_str = commandInfo == null ? string.Empty : ", " + object_str;

            string options_str = GenerateOptionsString(
                maxDistance: initializer.MaxGap,
                checkCoincidence: initializer.FindCoincidentSurfaces,
                allowMulti: initializer.AllowMultipleBodies,
                maintainComponents: initializer.MaintainComponents); // Maintain components default is true.

            StringBuilder scriptString = new StringBuilder();

            // With no excluded areas, the options text, which already ends in a newline, is placed
            // directly before the FindAndFix call.
            if (!initializer.ExcludedAreas.Any())
            {
                if (string.IsNullOrEmpty(options_str))
                {
                    scriptString.Append(options_str);
                    scriptString.AppendLine(string.Format("result = StitchFaces.FindAndFix({0})", object_str));
                }
                else
                {
                    scriptString.AppendLine(
                        options_str + string.Format(@"result = StitchFaces.FindAndFix(options{0})", comma_object_str));
                }

                return scriptString.ToString();
            }

            if (string.IsNullOrEmpty(options_str))
            {
                scriptString.Append(options_str);
                scriptString.AppendLine(string.Format(@"command = StitchFaces()"));
            }
            else
            {
                scriptString.AppendLine(options_str + @"command = StitchFaces(options)");
            }

            // The stored exclusion lines go between FindProblemAreas and Fix, on the same command
            // variable.
            scriptString.AppendLine(@"problemAreas = command.FindProblemAreas()");
            if (!string.IsNullOrEmpty(selectionString.ToString()))
            {
                scriptString.Append(selectionString);
            }

            scriptString.AppendLine(string.Format(@"result = command.Fix({0})", object_str));
            return scriptString.ToString();
        }
    }
}
