/*
 * Records a fix of all imprints. GeneratePreScript turns each excluded area into a selection
 * string. GenerateScript writes an optional FixImprintOptions block from GetOptions. When there
 * are no exclusions it then writes a one-shot FindAndFix call. Otherwise it writes a FixImprint
 * command that finds problem areas, excludes each stored area and runs Fix. GeneratePreScript must
 * run first because GenerateScript reads the list it fills.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllImprintsScriptGenerator : ScriptGenerator<FixAllImprintCommandInitializer>
    {
        private List<string> _excludedAreas;

        public override void GeneratePreScript(FixAllImprintCommandInitializer initializer)
        {
            _excludedAreas = new List<string>();
            foreach (var area in initializer.ExcludedAreas)
            {
                // Each area becomes its own selection, so each one later yields a separate
                // ExcludeProblemArea line.
                _excludedAreas.Add(ScriptingHelper.GenerateSelection(area.Cast<ISelectionPoint>().ToList(), null, true));
            }
        }
        public override string GenerateScript(FixAllImprintCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            string options = GetOptions(initializer.Tolerance, initializer.SearchFaces, initializer.SearchEdges, initializer.SearchCurves);
            // An empty string from GetOptions means every setting is at its default, so no options
            // variable is written.
            if (!string.IsNullOrEmpty(options)) sb.AppendLine(options.Trim());

            ICommandInfo commandInfo = initializer.CommandInfo;
            string bindingName = (commandInfo == null ? string.Empty : $", {((IScriptObject)commandInfo).Name}");
            string outputName = (commandInfo == null ? string.Empty : ((IScriptObject)commandInfo).Name);
            if (_excludedAreas.Any())
            {
                // The options variable is passed only if it was written above.
                sb.AppendLine($"command = FixImprint({(string.IsNullOrEmpty(options) ? string.Empty : "options")})");
                sb.AppendLine($"problemAreas = command.FindProblemAreas()");
                foreach (var exclusion in _excludedAreas) sb.AppendLine($"command.ExcludeProblemArea({exclusion})");

                sb.AppendLine($"result = command.Fix({outputName})");
            }
            else
            {
                // Without options, the output name is the only argument; with options, it follows
                // after a comma.
                sb.AppendLine(string.IsNullOrEmpty(options) ? $"result = FixImprint.FindAndFix({outputName})" : $"result = FixImprint.FindAndFix(options{bindingName})");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string when verbose recording is off and all four values are defaults:
        /// the tolerance equals FixImprintOptions.DeaultTolerance and all three search flags are
        /// true. Otherwise it writes the constructor line plus each setting that is verbose or
        /// non-default. For example, a false SearchEdges alone gives the constructor line and
        /// `options.SearchEdges = False`.
        /// </summary>
        internal static string GetOptions(double distance, bool faces, bool edges, bool curves)
        {
            StringBuilder sb = new StringBuilder();
            if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord && Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance) && faces && edges && curves)
            {
                return string.Empty;
            }
            sb.AppendLine("options = FixImprintOptions()");

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(distance, FixImprintOptions.DeaultTolerance))
            {
                sb.AppendLine($"options.Tolerance = {ScriptingHelper.GenerateCodeForLength(distance)}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !faces)
            {
                sb.AppendLine($"options.SearchFaces = {faces}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !edges)
            {
                sb.AppendLine($"options.SearchEdges = {edges}");
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !curves)
            {
                sb.AppendLine($"options.SearchCurves = {curves}");
            }

            return sb.ToString().Trim();
        }
    }
}
