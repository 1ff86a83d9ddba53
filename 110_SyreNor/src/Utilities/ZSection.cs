/*
 * Recognises a closed eight-segment profile and turns it into a "Z" section definition. GetSection
 * requires the profile to hold a single loop that passes IsPolygon, rotates the world frame by the
 * given quarter turns, and tries each segment ordering from WalkLoop until TryGetData accepts one.
 * TryGetData reads and derives six dimensions and checks the last two segments against differences
 * of earlier values. It rejects the ordering if any dimension is negative. The origin's x is the
 * mean of two corner projections and its y is the midpoint of the second segment. PropertyValues
 * writes the result as a culture-invariant string.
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
    /// Holds the data relevant to a Z section
    /// </summary>
    class ZSection : SectionDefinition
    {
        /// <summary>
        /// Six dimensions that TryGetData produces, in the order PropertyValues writes them, and
        /// never changed after construction.
        /// </summary>
        private readonly double w1;
        private readonly double w2;
        private readonly double w3;
        private readonly double t1;
        private readonly double t2;
        private readonly double t3;

        private ZSection(int nQuarterTurns, PointUV origin, double w1, double w2, double w3, double t1, double t2, double t3) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.w3 = w3;
            this.t1 = t1;
            this.t2 = t2;
            this.t3 = t3;
        }


        public override string PropertyType => @"Z";

        public override string PropertyValues
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Six values followed by four zeros, ten fields in all, formatted with the
                // invariant culture so '.' is always the decimal separator.
                return string.Format(@"{0} {1} {2} {3} {4} {5} 0 0 0 0", w1.ToString(culture), w2.ToString(culture), w3.ToString(culture), t1.ToString(culture), t2.ToString(culture), t3.ToString(culture));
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
                if (TryGetData(curveLoop, rotatedFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3))
                {
                    return new ZSection(nQuarterTurns, origin, w1, w2, w3, t1, t2, t3);
                }
            }
            return null;
        }

        //Calculate section properties
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3)
        {
            Direction x = profileFrame.DirX;
            Direction y = profileFrame.DirY;
            // The segments are read in the direction sequence x, y, -x, y, -x, -y, x, -y; any
            // mismatch returns through TryGetHelper.Failed with every output assigned.
            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                double dMaxVx;
                // One corner of the first segment is projected onto x, using EndPoint when
                // IsReversed is set and StartPoint otherwise.
                if (enumerator.Current.IsReversed)
                {
                    dMaxVx = x.X * enumerator.Current.EndPoint.X + x.Y * enumerator.Current.EndPoint.Y;
                }
                else
                {
                    dMaxVx = x.X * enumerator.Current.StartPoint.X + x.Y * enumerator.Current.StartPoint.Y;
                }

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // The origin's y is the midpoint of the second segment projected onto the frame's
                // y direction.
                double dMaxVy = (y.X * enumerator.Current.StartPoint.X + y.Y * enumerator.Current.StartPoint.Y + y.X * enumerator.Current.EndPoint.X + y.Y * enumerator.Current.EndPoint.Y) / 2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out double h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // t3 is the first run less the third, so w1 = 50 and h = 40 give t3 = 10.
                t3 = w1 - h;

                double dOtherVx;
                // The third segment's endpoints are chosen the opposite way round from the
                // first's; averaging the two projections gives the origin's x, so dMaxVx 0 and
                // dOtherVx 40 give dAvgVx 20.
                if (enumerator.Current.IsReversed)
                {
                    dOtherVx = x.X * enumerator.Current.StartPoint.X + x.Y * enumerator.Current.StartPoint.Y;
                }
                else
                {
                    dOtherVx = x.X * enumerator.Current.EndPoint.X + x.Y * enumerator.Current.EndPoint.Y;
                }
                double dAvgVx = (dMaxVx + dOtherVx) / 2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out double b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // w3 is the first two rises together, so t1 = 8 and b2 = 42 give 50.
                w3 = t1 + b2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out w2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, out t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                // The seventh segment is matched against w2 - t3, so w2 = 50 and t3 = 10 require
                // 40.
                if (!MatchLine(enumerator.Current, x, w2 - t3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                // The last segment is matched against w3 - t2.
                if (!MatchLine(enumerator.Current, -y, w3 - t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                // Every dimension must be zero or more; this compares directly with 0, with no
                // length tolerance such as the T section's Accuracy check.
                if (w1 < 0 || w2 < 0 || w3 < 0 || t1 < 0 || t2 < 0 || t3 < 0)
                {
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                }
                // The origin pairs the averaged x with the midpoint y of the second segment.
                origin = PointUV.Create(dAvgVx, dMaxVy);

                return true;
            }
        }

    }

}
