/*
 * Records a fix-short-edges command as script text. GeneratePreScript turns each group of
 * selection points in the initializer into a selection expression and keeps the results in
 * _points. GenerateScript reads that field, so it must come after GeneratePreScript. The script
 * may build an options object, then takes one of three forms: exclude recorded problem areas, fix
 * a recorded group, or find and fix everything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands;
using CommandOptions = OblaLio.Api.V16.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllShortEdgesScriptGenerator : ScriptGenerator<FixAllShortEdgesCommandInitializer>
    {
        /// <summary>
        /// Holds one selection expression per group in initializer.Points, in the same order, and
        /// stays null until GeneratePreScript runs.
        /// </summary>
        ICollection<string> _points;

        public override void GeneratePreScript(FixAllShortEdgesCommandInitializer initializer)
        {
            _points = initializer.Points.Select
                 (p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList<ISelectionPoint>())).ToList();
        }

        public override string GenerateScript(FixAllShortEdgesCommandInitializer initializer)
        {
            // With no scripting context, or with recording off, the caller gets null rather than
            // an empty script.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder result = new StringBuilder();
            StringBuilder options = new StringBuilder();

            // The tolerance is written only when it differs from the default maximum edge length,
            // or always in verbose recording.
            if (!Accuracy.EqualLengths(initializer.Tolerance, CommandOptions.FixShortEdgesOptions.DefaultMaxEdgeLength) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
                options.AppendLine(string.Format("options.MaxEdgeLength = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Tolerance)));

            bool hasOptions = false;

            // An empty options buffer means no options object is written, and hasOptions keeps
            // later lines from passing an undefined variable. For example, the default tolerance
            // without verbose recording yields "command = FixShortEdges()".
            if (options.ToString() != string.Empty)
            {
                result.AppendLine("options = FixShortEdgesOptions()");
                result.Append(options.ToString());
                hasOptions = true;
            }

            // When the command did not come from a selection, the recorded groups are problem
            // areas that Fix must skip.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                result.AppendLine(string.Format("command = FixShortEdges({0})", hasOptions ? "options" : string.Empty));
                result.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string point in _points)
                    result.AppendLine(string.Format("command.ExcludeProblemArea({0})", point));

                result.AppendLine(string.Format("result = command.Fix()", new object[] { }));
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                // When the command came from a selection, the groups are collected and fixed
                // directly. If no groups were recorded, either way the script falls back to
                // FindAndFix.
                result.AppendLine("group = List[ISelection]()");

                foreach (string point in _points)
                    result.AppendLine(string.Format("group.Add({0})", point));

                result.AppendLine(hasOptions ? string.Format("result = FixShortEdges.FixGroup(group, options)", new object[] { }) : string.Format("result = FixShortEdges.FixGroup(group)", new object[] { }));
            }
            else
                result.AppendLine(string.Format("result = FixShortEdges.FindAndFix({0})", hasOptions ? "options" : string.Empty));

            return result.ToString();
        }
    }
}
