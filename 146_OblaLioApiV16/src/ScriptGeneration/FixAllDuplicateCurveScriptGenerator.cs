/*
 * Records a fix-all-duplicate-curves command. GeneratePreScript turns each group of points into a
 * selection string and keeps the list in _points. GenerateScript needs that list already built,
 * and writes either a find-then-exclude script, a group fix over the selections, or a plain
 * find-and-fix call. Nothing is written unless script recording is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for the Fix Duplicate Curves command.
    /// </summary>
    public class FixAllDuplicateCurveScriptGenerator : ScriptGenerator<FixAllDuplicateCurvesCommandInitializer>
    {
        /// <inheritdoc/>
        public override void GeneratePreScript(FixAllDuplicateCurvesCommandInitializer initializer)
        {
            // Each group yields one selection string. The cast lets each group go through the
            // ISelectionPoint overload, with the remaining arguments fixed at null and true.
            _points = (from p in initializer.Points
                select ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
        }

        /// <inheritdoc/>
        public override string GenerateScript(FixAllDuplicateCurvesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder script = new StringBuilder();
            OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
            // The command name is written bare inside Fix and FindAndFix, but after the group
            // argument in FixGroup it needs a leading comma, hence the two strings.
            string commandInfoScript = commandInfo == null ? string.Empty : commandInfo.Name;
            string optionsScript = string.IsNullOrEmpty(commandInfoScript) ? string.Empty : ", " + commandInfoScript;

            // When not from selection, the listed groups are the areas to exclude after the
            // command finds all problem areas, so only the remaining areas are fixed.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                script.AppendLine("command = FixDuplicateCurves()");
                script.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string point in _points)
                {
                    script.AppendLine($"command.ExcludeProblemArea({point})");
                }

                script.AppendLine($"result = command.Fix(" + commandInfoScript + ")");
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                script.AppendLine("group = List[ISelection]()");
                foreach (string point in _points)
                {
                    script.AppendLine($"group.Add({point})");
                }

                script.AppendLine($"result = FixDuplicateCurves.FixGroup(group" + optionsScript + ")");
            }
            else
            {
                script.AppendLine($"result = FixDuplicateCurves.FindAndFix(" + commandInfoScript + ")");
            }

            return script.ToString();
        }

        private ICollection<string> _points;
    }
}
