using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Fixes groups of duplicate (overlapping) sketch curves: in each group the first curve keeps
    /// the stretch the curves share and the others lose it.
    /// </summary>
    public static class FixDuplicateCurvesHelper
    {
        /// <summary>
        /// The changes of the fix: each curve that loses a stretch, with the pieces of it that are
        /// left (none left: the curve is deleted). The curve groups and the interval groups are
        /// co-indexed; within a group each curve has the interval of its own parameter that the
        /// others cover.
        /// </summary>
        public static ModifiedCurveTable FixDuplicates(IEnumerable<ICollection<ISketchCurve>> sketchCurveGroups, IEnumerable<ICollection<Interval>> intervalGroups)
        {
            var removed = new Dictionary<ISketchCurve, List<Interval>>();
            using (IEnumerator<ICollection<Interval>> intervalGroup = intervalGroups.GetEnumerator())
            {
                foreach (ICollection<ISketchCurve> group in sketchCurveGroups)
                {
                    if (!intervalGroup.MoveNext())
                        break;
                    ISketchCurve[] curves = group.ToArray();
                    Interval[] intervals = intervalGroup.Current.ToArray();
                    // The first curve of a group is the one the others are changed to match.
                    for (int i = 1; i < curves.Length && i < intervals.Length; i++)
                    {
                        if (curves[i] == null || curves[i] == curves[0])
                            continue;
                        List<Interval> cuts;
                        if (!removed.TryGetValue(curves[i], out cuts))
                            removed.Add(curves[i], cuts = new List<Interval>());
                        cuts.Add(Interval.CreatePositive(intervals[i].Start, intervals[i].End));
                    }
                }
            }

            var table = new ModifiedCurveTable();
            foreach (KeyValuePair<ISketchCurve, List<Interval>> pair in removed)
            {
                if (pair.Key.IsDeleted)
                    continue;
                ITrimmedCurve trimmedCurve = pair.Key.TrimmedCurve;
                bool anyLeft = false;
                foreach (Interval piece in RemainingPieces(trimmedCurve.Interval, pair.Value))
                {
                    ITrimmedCurve pieceCurve = TrimmedCurve.Create(trimmedCurve.Curve, piece);
                    if (TrimmedCurve.IsBelowMinimumUISize(pieceCurve))
                        continue;
                    table.Add(pair.Key, pieceCurve);
                    anyLeft = true;
                }
                if (!anyLeft)
                    table.Add(pair.Key, null);
            }
            return table;
        }

        /// <summary>
        /// The stretches of the whole interval that none of the cuts covers, in order.
        /// </summary>
        static IEnumerable<Interval> RemainingPieces(Interval whole, IEnumerable<Interval> cuts)
        {
            double position = whole.Low;
            foreach (Interval cut in cuts.OrderBy(c => c.Low))
            {
                if (cut.Low > position)
                    yield return Interval.Create(position, Math.Min(cut.Low, whole.High));
                position = Math.Max(position, cut.High);
                if (position >= whole.High)
                    yield break;
            }
            if (position < whole.High)
                yield return Interval.Create(position, whole.High);
        }
    }
}
