/*
 * Records a find-and-fix-beam-splits run as script text. GeneratePreScript must run before
 * GenerateScript, because it stores one argument string per beam intersection in _points. Those
 * intersections come from the included ones when the run came from a selection, and from the
 * excluded ones otherwise. GenerateScript adds the command name from CommandInfo when there is
 * one, and writes an options block only for non-default settings or under verbose recording. It
 * then emits one of three forms: an exclusion list on a full search, a group fix of the selected
 * splits, or a single find-and-fix call.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using CommandOptions = OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

#nullable enable

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixAllBeamSplitsScriptGenerator : ScriptGenerator<FixAllSplitBeamsCommandInitializer>
    {
        /// <summary>
        /// Each entry has the form "selection, in-out type", ready to drop into a call's argument
        /// list. It is null until GeneratePreScript runs.
        /// </summary>
        private ICollection<string>? _points;

        public override void GeneratePreScript(FixAllSplitBeamsCommandInitializer initializer)
        {
            _points = new List<string>();
            // The same list serves two purposes: the splits to fix when the run came from a
            // selection, or the splits to skip in a full search.
            var beamIntersections = initializer.FromSelection ? initializer.Include : initializer.ExcludePoints;
            foreach (var intersection in beamIntersections)
            {
                // The selection pairs the intersection's target point with a point on the tool
                // beam that reuses the target's selection info.
                var selectionString = ScriptingHelper.GenerateSelection(new List<ISelectionPoint>
                {
                    intersection.Intersection.TargetPoint,
                    new SelectionPoint(intersection.Intersection.ToolBeam, intersection.Intersection.TargetPoint.SelectionInfo)
                });
                // Example: a selection expression S and an in-out code T give the entry "S, T". It
                // is later written as command.ExcludeProblemArea(S, T) or as Beam.BeamSplit(S, T).
                _points.Add($"{selectionString}, {ScriptingHelper.GenerateCodeForParameter(intersection.Intersection.InOutType.GetExternal())}");
            }
        }

        public override string? GenerateScript(FixAllSplitBeamsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var result = new StringBuilder();

            var command = initializer.CommandInfo;
            var commandName = command == null ? string.Empty : command.Name;
            // commandParameter carries a leading comma for calls that already have other
            // arguments. commandName, without the comma, is used where the name is the only
            // argument, as in Fix and the plain FindAndFix.
            var commandParameter = string.IsNullOrEmpty(commandName) ? string.Empty : ", " + commandName;

            var optionsBuilder = new StringBuilder();

            // IgnoreSimilarPercent is written when it differs from the default or when verbose
            // recording is on.
            if (!Accuracy.EqualDoubles(initializer.SimilarityValue, CommandOptions.BeamSplitsOptions.DefaultIgnoreSimilarPercent) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsBuilder.AppendLine($"options.IgnoreSimilarPercent = {ScriptingHelper.GenerateCodeForDouble(initializer.SimilarityValue)}");
            }
            // IgnoreEndCases is written when it is false, and always under verbose recording.
            if (!initializer.IgnoreEndCases || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                optionsBuilder.AppendLine($"options.IgnoreEndCases = {ScriptingHelper.GenerateCodeForParameter(initializer.IgnoreEndCases)}");
            }

            var shouldAddParameter = false;
            if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
            {
                result.AppendLine("options = BeamSplitsOptions()");
                result.Append(optionsBuilder);
                shouldAddParameter = true;
            }

            // Outside a selection, the stored points are excluded from the found problem areas
            // before Fix runs.
            if (!initializer.FromSelection && _points != null && _points.Count > 0)
            {
                result.AppendLine($"command = Beam.BeamSplits({(!shouldAddParameter ? string.Empty : "options")})");
                result.AppendLine("problemAreas = command.FindProblemAreas()");

                foreach (var point in _points)
                {
                    result.AppendLine($"command.ExcludeProblemArea({point})");
                }

                result.AppendLine($"result = command.Fix({commandName})");
            }
            else if (initializer.FromSelection && _points != null && _points.Count > 0)
            {
                // Each stored entry is wrapped in Beam.BeamSplit, so the group list holds split
                // objects rather than bare selections.
                result.AppendLine("group = List[Beam.BeamSplit]()");

                foreach (var point in _points)
                {
                    result.AppendLine($"group.Add(Beam.BeamSplit({point}))");
                }

                if (shouldAddParameter)
                {
                    result.AppendLine($"result = Beam.BeamSplits.FixGroup(group, options{commandParameter})");
                }
                else
                {
                    result.AppendLine($"result = Beam.BeamSplits.FixGroup(group{commandParameter})");
                }
            }
            else
            {
                // With no stored points, the whole search and fix happens in one call.
                if (shouldAddParameter)
                {
                    result.AppendLine($"result = Beam.BeamSplits.FindAndFix(options{commandParameter})");
                }
                else
                {
                    result.AppendLine($"result = Beam.BeamSplits.FindAndFix({commandName})");
                }
            }

            return result.ToString();
        }
    }
}
