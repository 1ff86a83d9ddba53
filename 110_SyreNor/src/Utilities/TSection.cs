/*
 * Recognises a closed eight-segment profile and turns it into a "T" section definition. GetSection
 * requires the profile to hold a single loop that passes IsPolygon, rotates the world frame by the
 * given quarter turns, and tries each segment ordering from WalkLoop until TryGetData accepts one.
 * TryGetData reads and derives four dimensions and rejects a negative t2. It then tests the
 * remaining segments against earlier values and builds the origin from the midpoints of the first
 * two segments. PropertyValues writes the result as a culture-invariant string.
 */
#region Melmedex.Net using statements
using OblaLio;
using OblaLio.Collections;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Extensibility;
using System.Collections.Generic;
using System.Globalization;

#endregion

namespace SyreNor.Utilities
{
    /// <summary>
    /// Holds the data relevant to a T section
    /// </summary>
    class TSection : SectionDefinition
    {
        /// <summary>
        /// Four dimensions that TryGetData produces, in the order PropertyValues writes them.
        /// </summary>
        private readonly double w1;
        private readonly double w2;
        private readonly double t1;
        private readonly double t2;

        private TSection(int nQuarterTurns, PointUV origin, double w1, double w2, double t1, double t2) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.t1 = t1;
            this.t2 = t2;
        }

        public override string PropertyType => @"T";

        public override string PropertyValues
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Four values followed by six zeros, which keeps the same ten fields as the
                // six-value sections; the invariant culture fixes '.' as the decimal separator.
                return string.Format(@"{0} {1} {2} {3} 0 0 0 0 0 0", w1.ToString(culture), w2.ToString(culture), t1.ToString(culture), t2.ToString(culture));
            }
        }

        public static SectionDefinition GetSection(IList<ICollection<ITrimmedCurve>> profile, int nQuarterTurns, out Frame rotatedFrame)
        {
            ICollection<ITrimmedCurve> segments;
            //Must have a single closed loop
            if (
                !profile.TryGetSingleMember(out segments) ||
                !IsPolygon(segments, 8))
            {
                // Rejects a profile with more than one loop, or a loop that fails IsPolygon with
                // 8, the number of segments TryGetData reads; rotatedFrame stays at its default.
                rotatedFrame = default(Frame);
                return null; ;
            }
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            // The first ordering from WalkLoop that TryGetData accepts wins; if none does, null is
            // returned with rotatedFrame already set.
            foreach (IEnumerable<ITrimmedCurve> curveLoop in WalkLoop(segments))
            {
                if (TryGetData(curveLoop, rotatedFrame, out PointUV origin, out double w1, out double w2, out double t1, out double t2))
                {
                    return new TSection(nQuarterTurns, origin, w1, w2, t1, t2);
                }
            }
            return null;
        }

        //Calculate section properties
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double t1, out double t2)
        {
            Direction x = profileFrame.DirX;
            Direction y = profileFrame.DirY;
            // The segments are read in the direction sequence x, y, -x, y, -x, -y, -x, -y; any
            // mismatch returns through TryGetHelper.Failed with every output assigned.
            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                // The origin's x comes from the midpoint of the first segment, projected onto the
                // frame's x direction.
                double dMaxVx = (x.X * enumerator.Current.StartPoint.X + x.Y * enumerator.Current.StartPoint.Y + x.X * enumerator.Current.EndPoint.X + x.Y * enumerator.Current.EndPoint.Y) / 2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                double dMaxVy = (y.X * enumerator.Current.StartPoint.X + y.Y * enumerator.Current.StartPoint.Y + y.X * enumerator.Current.EndPoint.X + y.Y * enumerator.Current.EndPoint.Y) / 2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out double h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                // The x-direction runs w1, h, t2 and h close the loop, so t2 = w1 - 2h; w1 = 100
                // and h = 45 give t2 = 10.
                t2 = w1 - h * 2;

                // A third run longer than half the first makes t2 negative, for example w1 = 100
                // and h = 55 give -10, and that ordering is rejected.
                if (Accuracy.LengthIsNegative(t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out double b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                // w2 is the total rise, so t1 = 8 and b2 = 92 give w2 = 100.
                w2 = t1 + b2;

                enumerator.MoveNext();
                // The fifth segment is matched against the derived t2, and the next three against
                // b2, h and t1, which the walk must repeat.
                if (!MatchLine(enumerator.Current, -x, t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);

                // The origin combines the two midpoint projections taken above.
                origin = PointUV.Create(dMaxVx, dMaxVy);

                return true;
            }
        }

    }

}
