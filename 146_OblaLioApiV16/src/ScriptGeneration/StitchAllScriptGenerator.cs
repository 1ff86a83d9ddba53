/*
 * Records a stitch-all command. GeneratePreScript turns each excluded area into a
 * "command.ExcludeProblemArea(...)" line made of the bodies it touches. GenerateScript combines
 * those lines with an options block from GenerateOptionsString and either calls FindAndFix
 * directly or builds a command, finds problem areas, excludes them and fixes. GenerateScript reads
 * the buffer filled by the pre-script, so the pre-script must run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class StitchAllScriptGenerator : ScriptGenerator<StitchAllWithToleranceCommandInitializer>
    {
        #region Fields

        /// <summary>
        /// Holds one ExcludeProblemArea line per excluded area, in order.
        /// </summary>
        private StringBuilder selectionString;

        #endregion

        #region Methods

        public override void GeneratePreScript(StitchAllWithToleranceCommandInitializer initializer)
        {
            this.selectionString = new StringBuilder();
             
            // Every area produces a line, even when all of its points are deleted and the
            // selection is empty.
            foreach (ICollection<SelectionPoint> excludedArea in initializer.ExcludedAreas)
            {
                IList<ISelectionPoint> selection = new List<ISelectionPoint>();
                // Tracks bodies already added for this area only, so a body appears once per area
                // but may repeat across areas.
                Set<IEvaluation> selectedBodies = new Set<IEvaluation>();

                foreach (SelectionPoint point in excludedArea)
                {
                    IEvaluation target = point.Target;

                    // Points whose target is deleted contribute nothing.
                    if (!target.IsDeleted)
                    {
                        // A point that targets a body directly is kept as it is.
                        if (target is INominalBody && !selectedBodies.Contains(target))
                        {
                            selectedBodies.Add(target);
                            selection.Add(point);
                        }

                        // A point on a child of a body is replaced by a new point on that parent
                        // body that reuses the original SelectionInfo. Faces on one body therefore
                        // collapse to a single body entry.
                        if (target.Parent is INominalBody && !selectedBodies.Contains(target.Parent))
                        {
                            selectedBodies.Add(target.Parent);
                            selection.Add(new SelectionPoint(target.Parent, point.SelectionInfo));
                        }
                    }
                }

                this.selectionString.AppendLine(string.Format("command.ExcludeProblemArea({0})",
                    ScriptingHelper.GenerateSelection(selection)));
            }
        }

        /// <summary>
        /// The defaults match the values treated as unchanged, a distance of 0.0001 with both flags
        /// off, so a call with defaults returns an empty string.
        /// </summary>
        private string GenerateOptionsString(double maxDistance = 0.0001,
            bool checkCoincidence = false, bool allowMulti = false)
        {
            string options = string.Empty;
            // The block is written when any value is not at its default or recording is verbose.
            // Inside it, each setting is written only under its own condition, so maxDistance
            // 0.001 alone gives two lines: the constructor and MaximumDistance.
            if (!Accuracy.EqualDoubles(maxDistance, 0.0001) | checkCoincidence | allowMulti ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                options = "options = StitchOptions()\n";
                if (!Accuracy.EqualDoubles(maxDistance, 0.0001) ||
                    Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.MaximumDistance = {0}\n", ScriptingHelper.GenerateCodeForLength(maxDistance));            
                if (checkCoincidence || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.CheckForCoincidence = {0}\n", ScriptingHelper.GenerateCodeForParameter(checkCoincidence));
                if (allowMulti|| Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                    options += string.Format("options.AllowMultipleBodies = {0}\n", ScriptingHelper.GenerateCodeForParameter(allowMulti));
            }
            return options;
        }

        public override string GenerateScript(StitchAllWithToleranceCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            ICommandInfo commandInfo = initializer.CommandInfo;

            // With a CommandInfo named "info", variableString is "info" and argsString is ",
            // info". Without one, both are empty.
            string variableString = commandInfo == null ? string.Empty : commandInfo.Name;
            string argsString = commandInfo == null ? string.Empty : (", " + variableString);

            string optionsString = GenerateOptionsString(
                initializer.MaxGap, initializer.FindCoincidentSurfaces, initializer.AllowMultipleBodies);

            StringBuilder script = new StringBuilder();
            // With no excluded areas, a single FindAndFix call is enough. The options variable is
            // passed first only when the options block was written.
            if (!initializer.ExcludedAreas.Any())
            {
                // In this branch optionsString is empty, so appending it adds nothing.
                if (string.IsNullOrEmpty(optionsString))
                {
                    script.Append(optionsString);
                    script.AppendLine(string.Format("result = StitchFaces.FindAndFix({0})", variableString));
                }
                else
                {
                    script.AppendLine(optionsString +
                    string.Format("result = StitchFaces.FindAndFix(options{0})", argsString));
                }
                return script.ToString();
            }
            else
            {
                // With excluded areas, the command object is needed so that problem areas can be
                // found and excluded before Fix.
                if (string.IsNullOrEmpty(optionsString))
                {
                    script.Append(optionsString);
                    script.AppendLine("command = StitchFaces()");
                }
                else
                {
                    script.AppendLine(optionsString +
                    "command = StitchFaces(options)");
                }
                script.AppendLine("problemAreas = command.FindProblemAreas()");
                // The exclusion lines must fall between FindProblemAreas and Fix.
                if (!string.IsNullOrEmpty(this.selectionString.ToString()))
                {
                    script.Append(this.selectionString);
                }
                // Fix receives only the CommandInfo name, or no argument when none exists.
                script.AppendLine(string.Format("result = command.Fix({0})", variableString));
                return script.ToString();
            }
        }

        #endregion

    }
}
