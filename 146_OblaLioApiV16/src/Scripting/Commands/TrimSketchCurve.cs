using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V16.Geometry.Point;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Class TrimSketchCurve.
    /// </summary>
    public class TrimSketchCurve
    {
        /// <summary>
        /// Generates the script trim.
        /// </summary>
        /// <param name="generator">The generator.</param>
        /// <returns>System.String.</returns>
        internal static string GenerateScriptTrim(IGenerateCurveScript generator)
        {
            StringBuilder sb = new StringBuilder();
            // Each change emits its own selection line and Execute call, so several changed curves
            // give several script lines.
            foreach (var change in generator.Changes)
            {
                RecordInfo info;
                string selectionScript = generator.RecordSelection(change.Key, out info, "selection");
                // A curve whose selection cannot be recorded is skipped entirely, leaving no line
                // for it.
                if (selectionScript != null)
                {
                    sb.AppendLine(selectionScript);
                    // With no remaining pieces, the whole curve was deleted, so Execute is
                    // recorded without a point.
                    if (change.Value == null ||
                        change.Value.All(v => v == null))
                    {
                        sb.AppendLine("result = TrimSketchCurve.Execute(selection)");
                    }
                    else
                    {
                        var curve = Geometry.TrimmedCurve.Unwrap("curve", info.Curve);
                        var par = curve.Parameterization;
                        // Starts from the full bounds of the original curve; taking away each
                        // surviving piece leaves only the removed intervals.
                        var intervals = new OblaLio.Geometry.IntervalSet(
                            curve.Parameterization,
                            Geometry.Interval.Unwrap("interval", info.Curve.Bounds));
                        //remove all interval segments that remain
                        intervals = change.Value.Aggregate(intervals, (current, curve1) => current - new OblaLio.Geometry.IntervalSet(par,
                            Geometry.Interval.Unwrap("interval", curve1.Bounds)));

                        // If several pieces were removed, only the longest one is replayed.
                        // An empty set yields a default interval.
                        var maximumInterval = intervals.Intervals.DefaultIfEmpty().Aggregate((max, inter) =>
                                inter.Span > max.Span ? inter : max);
                        // A default interval is treated as nothing removed and falls back to
                        // removing the whole curve.
                        if (maximumInterval == default(OblaLio.Geometry.Interval))
                        {
                            sb.AppendLine("result = TrimSketchCurve.Execute(selection)");
                        }
                        else
                        {
                            // The midpoint of the removed interval is used so the replay lands
                            // inside that segment, e.g. an interval of 2 to 6 gives 4.
                            var point = maximumInterval.Start + (maximumInterval.Span / 2);
                            sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "result = TrimSketchCurve.Execute(selection, {0})",
                                point));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Trims a single curve that is in the currently active sketch based on the input options.
        /// The curve is selected using the input selection.
        /// </summary>
        /// <param name="selection">The only evaluation of this selection must be a sketch curve to trim.</param>
        /// <param name="pointOnCurve">The point to determine the segment to remove. Consider the input curve is split by intersections - the segment that contains the point is removed. If no point is given, the entire curve is removed.</param>
        public static CommandResults.SketchCurveResult Execute(ISelection selection, Point? pointOnCurve = null)
        {
            // The selection must resolve to exactly one object; null, empty and multiple
            // selections are all rejected the same way.
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }
            
            ISketchCurve onlyCurve = selection.GetEvaluations().First() as ISketchCurve;
            if (onlyCurve == null)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }


            ModifiedCurveTable modifyTable;
            SketchCurveModificationCommandInitializer commandInitializer;

            //if no point is given, we are removing all of the curve
            if (!pointOnCurve.HasValue)
            {
                ModifiedCurveTable table = new ModifiedCurveTable();
                // A null replacement in the table means the curve is deleted outright.
                table.Add(onlyCurve, null);
                modifyTable = table;
            }
            else //if there is a point, we remove all of the segment containing the selection point
            {

                IList<ITrimmedCurve> remainingSegments;
                ITrimmedCurve curveSegmentRemoved;
                ICollection<ISketchCurve> startCurves, endCurves;
                // The curves in active sketches are passed in because they split the curve; only
                // the piece between the cuts around the point is removed.
                if (!SketchHelper.RemoveCurveSegment(onlyCurve,
                    Point.Unwrap("point", pointOnCurve.Value), InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().CurvesInActiveSketches, out remainingSegments, out curveSegmentRemoved,
                    out startCurves, out endCurves
                    ))
                {
                    //we were unsuccessful in removing a segment, so quit
                    return new CommandResults.SketchCurveResult(false, null);
                }

                modifyTable = new ModifiedCurveTable();
                // If nothing remains after the cut, the whole curve is deleted; otherwise the
                // surviving pieces replace it.
                if (remainingSegments.Count == 0)
                {
                    modifyTable.Add(onlyCurve, null);
                }
                else
                {
                    modifyTable.AddRange(onlyCurve, remainingSegments);
                    // Start and end curves are kept per curve so the surviving pieces stay joined
                    // to their neighbours at their ends.
                    modifyTable.StartCurves.AddRange(onlyCurve, startCurves);
                    modifyTable.EndCurves.AddRange(onlyCurve, endCurves);
                }
            }

            // Sets the sketch plane from the curve before the command runs, so the trim works in
            // that curve's plane.
            ScriptSketchHelper.SketchPlaneFromCurves(new List<Geometry.ITrimmedCurve> {Geometry.TrimmedCurve.Wrap(onlyCurve.TrimmedCurve)}, true);
            

            commandInitializer = new SketchCurveModificationCommandInitializer(
                                             InteractionWindow.ActiveWindow.RootContext,
                                             SketchCommandType.Trim, false, modifyTable, null);       
            
            var success = commandInitializer.Execute();

            return new CommandResults.SketchCurveResult(success, commandInitializer.CreatedOrModifiedCurves);
            
        }

        /// <summary>
        /// Removes the curve segment at the indicated parameter point.
        /// </summary>
        /// <param name="selection">The only evaluation of this selection must be a sketch curve.</param>
        /// <param name="param">The parameter on the curve.</param>
        public static CommandResults.SketchCurveResult Execute(ISelection selection, double param)
        {
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }

            ISketchCurve onlyCurve = selection.GetEvaluations().First() as ISketchCurve;
            if (onlyCurve == null)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }

            // The parameter is turned into a 3D point on the trimmed curve, and the point overload
            // then finds the segment to remove.
            var point = Point.Wrap(onlyCurve.TrimmedCurve.Evaluate(param).Point);
            return Execute(selection, point);
        }
    }
}
