/*
 * Turns a finished find-and-fix-beam-connections run into script text for the script recorder.
 * GeneratePreScript must run first, because it turns every gap of the initializer into a selection
 * expression and stores the results in _points, which GenerateScript reads later. GenerateScript
 * writes an options block only for settings that differ from their defaults, or for every setting
 * when verbose recording is on. It then picks one of three script shapes: exclude the stored gaps
 * from a full search, fix only the selected gaps as a group, or find and fix everything in one
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using CommandOptions = OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting;

#nullable enable

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllBeamConnectionsScriptGenerator : ScriptGenerator<FixAllConnectBeamsCommandInitializer>
    {
        /// <summary>
        /// Holds one selection expression per gap, in the order of initializer.Gaps. It is null
        /// until GeneratePreScript runs, and in that case GenerateScript falls through to the
        /// FindAndFix form.
        /// </summary>
        private ICollection<string>? _points;

        public override void GeneratePreScript(FixAllConnectBeamsCommandInitializer initializer)
        {
            // Each gap is a pair whose two items supply the selection points. The single-gap
            // generator's GetSelectionPoints is reused, so a gap is turned into selection points
            // the same way in both generators.
            _points = initializer.Gaps.Select(p => ScriptingHelper.GenerateSelection(FixBeamConnectionsScriptGenerator.GetSelectionPoints(p.Item1, p.Item2))).ToList();
        }

        public override string? GenerateScript(FixAllConnectBeamsCommandInitializer initializer)
        {
            // Nothing is recorded when there is no scripting context or recording is off, and null
            // tells the caller that there is no script.
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var result = new StringBuilder();
            var optionsBuilder = new StringBuilder();

            // Verbose recording writes every option, even one that is at its default value.
            if (!Accuracy.EqualLengths(initializer.Distance, CommandOptions.FixBeamConnectionsOptions.DefaultDistance) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsBuilder.AppendLine($"options.Distance = {ScriptingHelper.GenerateCodeForLength(initializer.Distance)}");
            }
            if (initializer.FreeEndsOnly || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsBuilder.AppendLine($"options.FreeEndsOnly = {ScriptingHelper.GenerateCodeForParameter(initializer.FreeEndsOnly)}");
            }

            var shouldAddParameter = false;
            // Example: with Distance at its default, FreeEndsOnly false and verbose recording off,
            // the builder stays empty. No options object is then created, and the calls below get
            // no options argument.
            if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
            {
                result.AppendLine("options = FixBeamConnectionsOptions()");
                result.Append(optionsBuilder);
                shouldAddParameter = true;
            }

            // Outside a selection, the stored points are the gaps to skip. The script searches all
            // problem areas, excludes each stored gap, then fixes the rest.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                result.AppendLine($"command = Beam.FixBeamConnections({(!shouldAddParameter ? string.Empty : "options")})");
                result.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (var point in _points)
                {
                    result.AppendLine($"command.ExcludeProblemArea({point})");
                }

                result.AppendLine($"result = command.Fix()");
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                // From a selection, the stored points are the gaps to fix. They are gathered into
                // a list that is passed to FixGroup.
                result.AppendLine("group = List[ISelection]()");

                foreach (var point in _points)
                {
                    result.AppendLine($"group.Add({point})");
                }

                if (shouldAddParameter)
                {
                    result.AppendLine($"result = Beam.FixBeamConnections.FixGroup(group, options)");
                }
                else
                {
                    result.AppendLine($"result = Beam.FixBeamConnections.FixGroup(group)");
                }
            }
            else
            {
                // With no stored points, the script searches and fixes in one call.
                if (shouldAddParameter)
                {
                    result.AppendLine($"result = Beam.FixBeamConnections.FindAndFix(options)");
                }
                else
                {
                    result.AppendLine($"result = Beam.FixBeamConnections.FindAndFix()");
                }
            }

            return result.ToString();
        }
    }
}
