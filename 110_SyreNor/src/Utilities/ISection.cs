/*
 * Recognises a closed twelve-segment profile and turns it into an "I" section definition.
 * GetSection requires the profile to hold a single loop that passes IsPolygon, rotates the world
 * frame by the given quarter turns, and tries each segment ordering from WalkLoop until TryGetData
 * accepts one. TryGetData reads values from the first eight segments through MatchLine and derives
 * t3 and w3. It then tests the last four segments against values read earlier and sets the origin
 * at the midpoint of the first segment. PropertyValues writes the result as a space-separated
 * string that does not depend on culture.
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
    /// Holds the data relevant to an I section
    /// </summary>
    class ISection : SectionDefinition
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
        /// Private, so only GetSection creates instances, once TryGetData has succeeded;
        /// nQuarterTurns and origin go to the base class.
        /// </summary>
        private ISection(int nQuarterTurns, PointUV origin, double w1, double w2, double w3, double t1, double t2, double t3) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.w3 = w3;
            this.t1 = t1;
            this.t2 = t2;
            this.t3 = t3;
        }


        public override string PropertyType => @"I";

        public override string PropertyValues
        {
            get
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // Six values followed by four zeros, ten fields in all, formatted with the
                // invariant culture so the decimal separator is always '.'.
                return string.Format(@"{0} {1} {2} {3} {4} {5} 0 0 0 0", w1.ToString(culture), w2.ToString(culture), w3.ToString(culture), t1.ToString(culture), t2.ToString(culture), t3.ToString(culture));
            }
        }

        public static SectionDefinition GetSection(IList<ICollection<ITrimmedCurve>> profile, int nQuarterTurns, out Frame rotatedFrame)
        {
            ICollection<ITrimmedCurve> segments;
            //Must have a single closed loop
            if (
                !profile.TryGetSingleMember(out segments) ||
                !IsPolygon(segments, 12))
            {
                // Rejects a profile with more than one loop, or a loop that fails IsPolygon with
                // 12, the number of segments TryGetData reads; rotatedFrame stays at its default.
                rotatedFrame = default(Frame);
                return null; ;
            }
            // The frame whose directions TryGetData tests; it is still returned when no ordering
            // matches and null comes back at the end.
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            // Orderings from WalkLoop are tried in turn, and the first accepted one wins.
            foreach (IEnumerable<ITrimmedCurve> curveLoop in WalkLoop(segments))
            {
                if (TryGetData(curveLoop, rotatedFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3))
                {
                    return new ISection(nQuarterTurns, origin, w1, w2, w3, t1, t2, t3);
                }
            }
            return null;
        }

        //Calculate section properties
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double w3, out double t1, out double t2, out double t3)
        {
            // The segments are read in the direction sequence x, y, -x, y, x, y, -x, -y, x, -y,
            // -x, -y; any mismatch returns through TryGetHelper.Failed with every output assigned.
            Direction x = profileFrame.DirX;
            Direction y = profileFrame.DirY;
            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // Unlike the channel, the origin here is the midpoint of the first segment: both
                // endpoints are projected onto each frame direction and averaged, so a segment
                // from (0,0) to (10,0) with x = (1,0) and y = (0,1) gives (5, 0).
                double dMaxVx = (x.X * enumerator.Current.StartPoint.X + x.Y * enumerator.Current.StartPoint.Y + x.X * enumerator.Current.EndPoint.X + x.Y * enumerator.Current.EndPoint.Y) / 2;
                double dMaxVy = (y.X * enumerator.Current.StartPoint.X + y.Y * enumerator.Current.StartPoint.Y + y.X * enumerator.Current.EndPoint.X + y.Y * enumerator.Current.EndPoint.Y) / 2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out double h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // Twice the third run is taken off the first, so w1 = 100 and h = 45 give t3 = 10.
                t3 = w1 - 2 * h;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out double b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, x, out double b3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, y, out t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);
                // The three upward runs add up to w3, so t1 = 8, b2 = 84 and t2 = 8 give w3 = 100.
                w3 = t1 + b2 + t2;

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, out w2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                // t2 takes a new value from this segment and replaces the one read at the sixth
                // segment; w3 has already used the earlier value.
                if (!MatchLine(enumerator.Current, -y, out t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                // From here on, b3, b2, h and t1 are passed in instead of taken out, so each of
                // the last four segments is matched against a value read earlier in the walk.
                if (!MatchLine(enumerator.Current, x, b3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, b2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -x, h))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -y, t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out t1, out t2, out t3);

                // The origin is the first segment's midpoint in frame coordinates.
                origin = PointUV.Create(dMaxVx, dMaxVy);

                return true;
            }
        }

    }

}
