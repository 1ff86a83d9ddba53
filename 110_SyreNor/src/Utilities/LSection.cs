using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Defines a L (angle) section.
    /// </summary>
    internal class LSection : SectionDefinition
    {
        /// <summary>
        /// Width of vertical protrusion.
        /// </summary>
        private readonly double w1;
        /// <summary>
        /// Width of horizontal protrusion.
        /// </summary>
        private readonly double w2;
        /// <summary>
        /// Thickness of vertical protrusion.
        /// </summary>
        private readonly double t1;
        /// <summary>
        /// Thickness of horizontal protrusion.
        /// </summary>
        private readonly double t2;
        private LSection(int nQuarterTurns, PointUV origin, double w1, double w2, double t1, double t2) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.t1 = t1;
            this.t2 = t2;
        }
        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public override string PropertyType => "L";
        /// <summary>
        /// Gets the section definition values
        /// </summary>
        public override string PropertyValues => string.Format("{0} {1} {2} {3} 0 0 0 0 0 0", w1.ToString(CultureInfo.InvariantCulture), w2.ToString(CultureInfo.InvariantCulture), t1.ToString(CultureInfo.InvariantCulture), t2.ToString(CultureInfo.InvariantCulture));
        /// <summary>
        /// If the profile describes a valid L-shaped profile, returns the corresponding section
        /// definition.  Otherwise, returns null.
        /// </summary>
        /// <param name="profile">
        /// The profile that defines the section.
        /// - It is an ordered list of loops, from outer to inner (i.e., the outer loop is
        /// first, followed by optional inner loops).
        /// - Each loop is given as a set of segments in either direction, connected end-to-end
        /// (allowing for some error, of course).
        /// </param>
        /// <param name="nQuarterTurns">Number of 90-degree turns about Z.</param>
        /// <param name="rotatedFrame">The frame for calculating section dimensions.
        /// This frame has a plane that contains the section, and an origin equal to the
        /// point (0, 0, Z) nearest to the section, where (0, 0) is the beam centroid.</param>
        public static SectionDefinition GetSection(IList<ICollection<ITrimmedCurve>> profile, int nQuarterTurns, out Frame rotatedFrame)
        {
            // Only a single loop of exactly six straight segments can be an angle; anything with
            // holes or other edge counts is rejected before any measuring.
            if (!CollectionHelper.TryGetSingleMember<ICollection<ITrimmedCurve>>(profile, out var segments) || !IsPolygon(segments, 6))
            {
                rotatedFrame = new Frame();
                return null;
            }
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            // Each starting edge of the loop is tried in turn, and the first walk that matches the
            // edge pattern wins.
            foreach (IEnumerable<ITrimmedCurve> loop in WalkLoop(segments))
            {
                if (TryGetData(loop, rotatedFrame, out var origin, out var w1, out var w2, out var t1, out var t2))
                    return new LSection(nQuarterTurns, origin, w1, w2, t1, t2);
            }
            // No rotation matched; the caller receives null, but rotatedFrame has already been
            // set.
            return null;
        }
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double t1, out double t2)
        {
            // The walk checks edges in a fixed order (+X, +Y, -X, +Y, -X, -Y), so the loop must
            // start at the outer corner of the horizontal leg; other starting edges fail and the
            // caller tries the next rotation of the loop.
            Direction profileFrameX = profileFrame.DirX, profileFrameY = profileFrame.DirY;

            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                //first line +x
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameX, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                //first line +y
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameY, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                //calculate the rough center of the section
                double v0 = (profileFrameY.X * enumerator.Current.StartPoint.X + profileFrameY.Y * enumerator.Current.StartPoint.Y
                    + profileFrameY.X * enumerator.Current.EndPoint.X + profileFrameY.Y * enumerator.Current.EndPoint.Y) / 2;
                //second line -x
                enumerator.MoveNext();
                double v;
                if (!MatchLine(enumerator.Current, -profileFrameX, out v))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                // The -X edge runs back from the leg end to the inner corner, so w1 minus its
                // length is the other leg's thickness. Example: w1 = 100, v = 90 gives t2 = 10.
                t2 = w1 - v;
                //second line +y
                enumerator.MoveNext();
                double v2;
                if (!MatchLine(enumerator.Current, profileFrameY, out v2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                // Total height is the short end edge plus the long inner +Y edge. Example: t1 = 8,
                // v2 = 72 gives w2 = 80.
                w2 = t1 + v2;
                //third line -x
                enumerator.MoveNext();
                // The top edge must be exactly as long as the thickness derived earlier, which
                // confirms the shape is a true angle.
                if (!MatchLine(enumerator.Current, -profileFrameX, t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                //calculate the rough center of the section
                double u0 = (profileFrameX.X * enumerator.Current.StartPoint.X + profileFrameX.Y * enumerator.Current.StartPoint.Y
                    + profileFrameX.X * enumerator.Current.EndPoint.X + profileFrameX.Y * enumerator.Current.EndPoint.Y) / 2;
                //third line -y
                enumerator.MoveNext();
                // The closing edge must span the full height w2, which also confirms the loop
                // closes at the start corner.
                if (!MatchLine(enumerator.Current, -profileFrameY, w2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out t1, out t2);
                origin = PointUV.Create(u0, v0);
                return true;
            }
        }
    }
}
