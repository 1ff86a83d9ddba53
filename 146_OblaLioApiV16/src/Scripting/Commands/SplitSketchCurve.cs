/*
 * Splits a sketch curve into two pieces at a curve parameter and turns recorded splits back into
 * script. GenerateScriptSplit writes a selection line for each recorded change. When that change
 * produced exactly two pieces, it also writes a call to the parameter overload of Execute. Both
 * Execute overloads resolve the selected sketch curve and pass a parameter to ExecuteCommand.
 * ExecuteCommand builds the two trimmed pieces on the same underlying curve and submits them to
 * the sketch split command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Extensibility;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Geometry;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using ITrimmedCurve = OblaLio.Api.V16.Geometry.ITrimmedCurve;
using Point = OblaLio.Api.V16.Geometry.Point;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class SplitSketchCurve
    {
        internal static string GenerateScriptSplit(IGenerateCurveScript generator)
        {
            var builder = new StringBuilder();

            // Each change maps an original curve to the pieces it was split into.
            foreach (var removeChange in generator.Changes)
            {
                RecordInfo info;
                var command = generator.RecordSelection(removeChange.Key, out info, "selection");
                // A change whose curve yields no selection command produces no lines.
                if (command != null)
                {
                    builder.AppendLine(command);
                    // Only two-piece changes yield an Execute line; other counts leave just the
                    // selection line.
                    if ((removeChange.Value != null) && (removeChange.Value.Count == 2))
                    {
                        var interval1 = removeChange.Value.First().Bounds;
                        var interval2 = removeChange.Value.Skip(1).First().Bounds;
                        double paramToSplit;
                        // The split parameter is the bound the two pieces share. Example: pieces
                        // [0, 0.4] and [0.4, 1] match on interval1.End and interval2.Start, giving
                        // 0.4. When no bounds match, interval1.End is used.
                        if (interval1.Start.EqualDoubles(interval2.Start))
                            paramToSplit = interval1.Start;
                        else if (interval1.Start.EqualDoubles(interval2.End))
                            paramToSplit = interval1.Start;
                        else if (interval1.End.EqualDoubles(interval2.Start))
                            paramToSplit = interval1.End;
                        else
                            paramToSplit = interval1.End;

                        // Invariant culture keeps the decimal separator a period, so the emitted
                        // number reads the same regardless of locale.
                        builder.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitSketchCurve.Execute(selection, {0})", paramToSplit));
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Split a sketch curve at the desired split point.
        /// </summary>
        /// <param name="selection">The command selection</param>
        /// <param name="splitPoint">The point to split</param>
        /// <returns>A sketch curve command result</returns>
        public static SketchCurveResult Execute(Selection.ISelection selection, Point splitPoint)
        {
            var curve = ScriptSketchHelper.GetSketchCurveFromSelection(selection);
            // The point is projected onto the curve and the projection's parameter is used, so a
            // point off the curve splits the curve at its projection.
            var param = curve.TrimmedCurve.ProjectPointToCurve(Point.Unwrap("Point", splitPoint));
            return ExecuteCommand(curve, param.Param);
        }

        /// <summary>
        /// Splits the sketch curve in the given selection.
        /// </summary>
        /// <param name="selection">The command selection</param>
        /// <param name="param">The split parameter</param>
        /// <returns>A sketch curve command result</returns>

        public static SketchCurveResult Execute(Selection.ISelection selection, double param)
        {
            var curve = ScriptSketchHelper.GetSketchCurveFromSelection(selection);
            return ExecuteCommand(curve, param);
        }

        /// <summary>
        /// The pieces run from the curve's start to param and from param to its end on the same
        /// underlying curve; with interval [0, 1] and param 0.4 they are [0, 0.4] and [0.4, 1].
        /// Both entries are keyed by the original curve rather than null.
        /// </summary>
        private static SketchCurveResult ExecuteCommand(OblaLio.Sketch.ISketchCurve curve, double param)
        {
            OblaLio.Sketch.ModifiedCurveTable table = new OblaLio.Sketch.ModifiedCurveTable();
            var trimmedCurve = curve.TrimmedCurve;
            var interval1 = new Interval(trimmedCurve.Interval.Start, param);
            var interval2 = new Interval(param, trimmedCurve.Interval.End);
            var circuit1 = new TrimmedCurve(trimmedCurve.Curve, interval1);
            var circuit2 = new TrimmedCurve(trimmedCurve.Curve, interval2);
            table.Add(curve, circuit1);
            table.Add(curve, circuit2);
            // The sketch plane is set from the original trimmed curve before the command runs.
            var traits = new List<ITrimmedCurve> { OblaLio.Api.V16.Geometry.TrimmedCurve.Wrap(trimmedCurve) };
            ScriptSketchHelper.SketchPlaneFromCurves(traits, true);

            OblaLio.Commands.SketchCurveModificationCommandInitializer commandInit = new OblaLio.Commands.SketchCurveModificationCommandInitializer(
                InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Split, false, table, null);

            return new SketchCurveResult(commandInit.Execute(), commandInit.CreatedOrModifiedCurves);
        }
    }
}
