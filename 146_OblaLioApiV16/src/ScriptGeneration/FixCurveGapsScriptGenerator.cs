/*
 * Holds two recorders for curve-gap fixing. The selection recorder caches one selection string in
 * GeneratePreScript and wraps it in FixSpecific. The fix-all recorder caches one selection per
 * point group and writes an options block only when the gap distance is non-default or recording
 * is verbose. It then picks an exclude, group or find-all script. Both return null while script
 * recording is off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script generator for the Fix Gap selection command.
    /// </summary>
    public class FixCurveGapsScriptGenerator : ScriptGenerator<FixCurveGapsCommandInitializer>
    {
        /// <inheritdoc/>
        public override string GenerateScript(FixCurveGapsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            // A null cached string interpolates as empty, giving FixSpecific() with no argument.
            return $"result = FixCurveGaps.FixSpecific({_selectionString})";
        }

        /// <inheritdoc/>
        public override void GeneratePreScript(FixCurveGapsCommandInitializer initializer)
        {
            // Points are read only when a curve table exists. Otherwise the selection string is
            // cleared, so no earlier command's selection is recorded.
            if (initializer.CurveTable != null)
            {
                _selectionString = ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList(), null, true);
            }
            else
            {
                _selectionString = null;
            }
        }

        private string _selectionString;
    }

    /// <summary>
    /// Script generator for the Fix Gaps command.
    /// </summary>
    public class FixAllCurveGapsScriptGenerator : ScriptGenerator<FixAllCurveGapsCommandInitializer>
    {
        /// <inheritdoc/>
        public override void GeneratePreScript(FixAllCurveGapsCommandInitializer initializer)
        {
            // Each group in Points becomes its own selection string, used later either as an
            // excluded area or as a group member.
            points = (from p in initializer.Points
                select ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
        }

        /// <inheritdoc/>
        public override string GenerateScript(FixAllCurveGapsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            StringBuilder script = new StringBuilder();
            StringBuilder optionsScript = new StringBuilder();

            // Distances are compared with length tolerance rather than exact equality. Verbose
            // recording writes the distance even when it equals the default.
            if (!Accuracy.EqualLengths(initializer.Distance, FixCurveGapsOptions.DefaultDistance) ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsScript.AppendLine($"options.Distance = {ScriptingHelper.GenerateCodeForLength(initializer.Distance)}");
            }

            bool useCommandOptions = false;
            // The options object is created only when at least one option line was produced, and
            // useCommandOptions tells each branch below whether to pass it.
            if (!string.IsNullOrEmpty(optionsScript.ToString()))
            {
                script.AppendLine($"options = FixCurveGapsOptions()");
                script.Append(optionsScript);
                useCommandOptions = true;
            }

            // Example: FromSelection false, with two cached groups and the default distance,
            // writes FixCurveGaps(), FindProblemAreas, two ExcludeProblemArea lines and Fix(). In
            // this branch options go only into the constructor.
            if (!initializer.FromSelection && points != null && points.Count > 0)
            {
                script.AppendLine($"command = FixCurveGaps({(useCommandOptions ? "options" : string.Empty)})");
                script.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (string point in points)
                {
                    script.AppendLine($"command.ExcludeProblemArea({point})");
                }

                script.AppendLine($"result = command.Fix()");
            }
            else if (initializer.FromSelection && points != null && points.Count > 0)
            {
                script.AppendLine("group = List[ISelection]()");
                foreach (string point in points)
                {
                    script.AppendLine($"group.Add({point})");
                }

                if (useCommandOptions)
                    script.AppendLine($"result = FixCurveGaps.FixGroup(group, options)");
                else
                    script.AppendLine($"result = FixCurveGaps.FixGroup(group)");

            }
            else
            {
                // With no cached groups, whatever FromSelection says, the script falls back to
                // finding and fixing every gap.
                if (useCommandOptions)
                    script.AppendLine($"result = FixCurveGaps.FindAndFix(options)");
                else
                    script.AppendLine($"result = FixCurveGaps.FindAndFix()");
            }

            return script.ToString();
        }

        private ICollection<string> points;
    }
}
