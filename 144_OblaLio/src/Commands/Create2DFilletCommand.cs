using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a round (or chamfer) between two sketch curves: the change table holds the new
    /// round curve under the null key and, when trimmed, the pieces that stay of each of the two
    /// curves. A mirror selection of the context applies the change mirrored too.
    /// </summary>
    public class Create2DFilletCommand : SketchCurveModificationCommand
    {
        public Create2DFilletCommand(IRootContext rootContext, Sketch2DRoundOptions options, ModifiedCurveTable table)
            : base(rootContext, Resources.SketchRound, SketchCommandType.Sketch2DFillet, false, table, options)
        {
        }

        /// <summary>
        /// Runs the round of the table in the plane between the start and end curves, and gives
        /// the sketch curves made or changed.
        /// </summary>
        public static ICollection<ISketchCurve> Execute(IRootContext rootContext, IInteractionContext context, Sketch2DRoundOptions options,
            ModifiedCurveTable table, IPlane plane, ISegment startCurve, ISegment endCurve)
        {
            ICollection<IEvaluation> mirrors;
            if (context != null && context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrors))
                SketchMirrorHelper.Filter(table, mirrors, plane ?? context.SketchingPlane);
            var command = new Create2DFilletCommand(rootContext, options, table);
            Session.Current.ExecuteCommand(command);
            return command.ChangedOrCreatedCurves;
        }

        /// <summary>
        /// The change table of a round of the radius between two sketch curves near the picked
        /// points, in the plane, trimming against the other curves: the round (a line between its
        /// ends for a chamfer) under the null key and, with trim, the pieces kept of each curve
        /// (null for none). False when no round can be made.
        /// </summary>
        internal static bool TryGetTable(Sketch2DRoundOptions options, ISegment startCurve, ISegment endCurve, Point3D startPoint, Point3D endPoint,
            double radius, IPlane plane, IList<ITrimmedCurve> allCurves, out ModifiedCurveTable table, out ITrimmedCurve filletCurve)
        {
            table = null;
            filletCurve = null;
            ITrimmedCurve startTrimmed, endTrimmed;
            if (startCurve == null || endCurve == null || plane == null
                || !startCurve.TryGetTrimmedCurve(out startTrimmed) || !endCurve.TryGetTrimmedCurve(out endTrimmed))
                return false;

            ParamPoint p1 = FilletHelper.GetCurveParamPoint(startTrimmed, startPoint);
            ParamPoint p2 = FilletHelper.GetCurveParamPoint(endTrimmed, endPoint);
            IList<ITrimmedCurve> p1Parts, p2Parts;
            if (!FilletHelper.MakeFillet(plane, p1, p2, radius, allCurves, out filletCurve, out p1Parts, out p2Parts) || filletCurve == null)
                return false;

            table = new ModifiedCurveTable();
            table.Add(null, options != null && options.Chamfer ? new LineSegment(filletCurve.StartPoint, filletCurve.EndPoint) : filletCurve);
            if (options == null || options.Trim)
            {
                AddPieces(table, startCurve, p1Parts);
                if (endCurve != startCurve)
                    AddPieces(table, endCurve, p2Parts);
            }
            return true;
        }

        /// <summary>The pieces kept of a master sketch curve without subcurves (null when none is kept).</summary>
        private static void AddPieces(ModifiedCurveTable table, ISegment curve, IList<ITrimmedCurve> parts)
        {
            SketchCurve master = Occurrence.GetMaster<ISegment>(curve) as SketchCurve;
            if (master == null || master.TrimmedCurve.SubCurves.Count != 0)
                return;
            if (parts.Count > 0)
                table.AddRange((ISketchCurve)curve, parts);
            else
                table.Add((ISketchCurve)curve, null);
        }
    }
}
