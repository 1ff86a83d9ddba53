/*
 * Recognises a closed eight-segment profile and turns it into a "CHAN" section definition.
 * GetSection requires the profile to hold a single loop that passes IsPolygon, rotates the world
 * frame by the given quarter turns, and tries each segment ordering from WalkLoop until TryGetData
 * accepts one. TryGetData walks the segments in a fixed sequence of frame directions, reads a
 * value from each through MatchLine, derives t3, and places the origin at one end of the first
 * segment. PropertyValues then writes the stored values out as a space-separated string that does
 * not depend on culture.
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
    /// Holds the data relevant to a channel section
    /// </summary>
    class ChannelSection : SectionDefinition
    {
        /// <summary>
        /// Six dimensions that TryGetData reads or derives, kept in the order PropertyValues writes
        /// them and never changed after construction.
        /// </summary>
        private readonly double w1;
        private readonly double w2;
        private readonly double w3;
        private readonly double t1;
        private readonly double t2;
        private readonly double t3;

        /// <summary>
        /// Private, so only GetSection creates instances, and only after TryGetData has accepted a
        /// segment sequence; nQuarterTurns and origin go to the base class.
        /// </summary>
        private ChannelSection(int nQuarterTurns, PointUV origin, double w1, double w2, double w3, double t1, double t2, double t3) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.w3 = w3;
            this.t1 = t1;
            this.t2 = t2;
            this.t3 = t3;
        }

        public override string PropertyType => @"CHAN";

        public override string PropertyValues
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Writes the six values followed by four zeros, ten fields in all; the invariant
                // culture keeps '.' as the decimal separator, so 12.5 never comes out as 12,5
                // under another locale.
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
                // A profile with more than one loop is rejected here, as is a loop that fails
                // IsPolygon with 8, the number of segments TryGetData reads; rotatedFrame is then
                // left at its default.
                rotatedFrame = default(Frame);
                return null; ;
            }
            // The rotated frame supplies the x and y directions that TryGetData tests against; it
            // is returned to the caller even when no ordering matches and null comes back at the
            // end.
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            // Each segment sequence that WalkLoop yields is tried in turn, and the first one
            // TryGetData accepts becomes the section.
            foreach (IEnumerable<ITrimmedCurve> curveLoop in WalkLoop(segments))
            {
                if (TryGetData(curveLoop, rotatedFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3))
                {
                    return new ChannelSection(nQuarterTurns, origin, w1, w2, w3, t1, t2, t3);
                }
            }
            return null;
        }

        //Calculate section properties
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3)
        {
            // The loop is read as eight segments in the direction sequence x, y, -x, y, x, y, -x,
            // -y; any segment that MatchLine rejects ends the attempt through TryGetHelper.Failed,
            // whose out parameters leave every output assigned.
            Direction x = profileFrame.DirX;
            Direction y = profileFrame.DirY;
            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                double dMaxVx, dMaxVy;
                // The origin corner comes from the first segment's EndPoint when IsReversed is set
                // and from its StartPoint otherwise, not from its midpoint; each coordinate is the
                // point's X and Y dotted with a frame direction, so with x = (1,0) and y = (0,1) a
                // point (3,5) gives dMaxVx 3 and dMaxVy 5.
                if (enumerator.Current.IsReversed)
                {
                    dMaxVx = x.X * enumerator.Current.EndPoint.X + x.Y * enumerator.Current.EndPoint.Y;
                    dMaxVy = y.X * enumerator.Current.EndPoint.X + y.Y * enumerator.Current.EndPoint.Y;

                }
                else
                {
                    dMaxVx = x.X * enumerator.Current.StartPoint.X + x.Y * enumerator.Current.StartPoint.Y;
                    dMaxVy = y.X * enumerator.Current.StartPoint.X + y.Y * enumerator.Current.StartPoint.Y;
                }

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out double h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // t3 is the first run less the third, so w1 = 50 and h = 40 give t3 = 10.
                t3 = w1 - h;

                enumerator.MoveNext();
                // b2 and b3 only have to pass MatchLine; neither is stored in the section.
                if (!MatchLine(enumerator.Current, y, out double b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out double b3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out w2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, out w3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                // The origin is the corner taken from the first segment, in frame coordinates.
                origin = PointUV.Create(dMaxVx, dMaxVy);

                return true;
            }
        }

    }

}
