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
    /// Defines a hat section.
    /// </summary>
    internal class HatSection : SectionDefinition
    {
        /// <summary>
        /// Width of vertical protrusion on the left.
        /// </summary>
        private readonly double w1;
        /// <summary>
        /// Width of horizontal protrusion on the left.
        /// </summary>
        private readonly double w2;
        /// <summary>
        /// Width of vertical protrusion on the right.
        /// </summary>
        private readonly double w3;
        /// <summary>
        /// Width of horizontal protrusion on the right.
        /// </summary>
        private readonly double w4;
        /// <summary>
        /// Thickness of vertical protrusion on the left.
        /// </summary>
        private readonly double t1;
        /// <summary>
        /// Thickness of horizontal protrusion on the left.
        /// </summary>
        private readonly double t2;
        /// <summary>
        /// Thickness of vertical protrusion on the right.
        /// </summary>
        private readonly double t3;
        /// <summary>
        /// Thickness of horizontal protrusion on the right.
        /// </summary>
        private readonly double t4;
        /// <summary>
        /// Thickness of middle.
        /// </summary>
        private readonly double t5;
        private HatSection(int nQuarterTurns, PointUV origin, double w1, double w2, double w3, double w4, double t1, double t2, double t3, double t4, double t5) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.w3 = w3;
            this.w4 = w4;
            this.t1 = t1;
            this.t2 = t2;
            this.t3 = t3;
            this.t4 = t4;
            this.t5 = t5;
        }
        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public override string PropertyType => "HATS";
        /// <summary>
        /// Gets the section definition values.
        /// </summary>
        public override string PropertyValues => string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} 0", w1.ToString(CultureInfo.InvariantCulture), w2.ToString(CultureInfo.InvariantCulture),
            w3.ToString(CultureInfo.InvariantCulture), w4.ToString(CultureInfo.InvariantCulture), t1.ToString(CultureInfo.InvariantCulture), t2.ToString(CultureInfo.InvariantCulture),
            t3.ToString(CultureInfo.InvariantCulture), t4.ToString(CultureInfo.InvariantCulture), t5.ToString(CultureInfo.InvariantCulture));
        /// <summary>
        /// If the profile describes a valid hat profile, returns the corresponding section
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
            // Only a single loop of exactly twelve straight segments can be a hat.
            if (!CollectionHelper.TryGetSingleMember<ICollection<ITrimmedCurve>>(profile, out var segments) || !IsPolygon(segments, 12))
            {
                rotatedFrame = new Frame();
                return null;
            }
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            foreach (IEnumerable<ITrimmedCurve> loop in WalkLoop(segments))
            {
                if (TryGetData(loop, rotatedFrame, out var origin, out var w1, out var w2, out var w3, out var w4, out var t1, out var t2, out var t3, out var t4, out var t5))
                    return new HatSection(nQuarterTurns, origin, w1, w2, w3, w4, t1, t2, t3, t4, t5);
            }
            return null;
        }
        private static bool TryGetData(IEnumerable<ITrimmedCurve> segments, Frame profileFrame, out PointUV origin, out double w1, out double w2, out double w3, out double w4, out double t1, out double t2, out double t3, out double t4, out double t5)
        {
            // The twelve edges must appear in the order +X, +Y, +X, -Y, +X, +Y, -X, +Y, -X, -Y,
            // -X, -Y, starting at the lower-left corner of the left flange.
            Direction profileFrameX = profileFrame.DirX, profileFrameY = profileFrame.DirY;

            using (IEnumerator<ITrimmedCurve> enumerator = segments.GetEnumerator())
            {
                //line 1: +x
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameX, out w1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //calculate the rough center of the section
                double v0;
                double u0;
                // The origin is the first edge's geometric start, which is the end point when the
                // segment is reversed, so it is always the lower-left corner.
                if (enumerator.Current.IsReversed)
                {
                    v0 = profileFrameY.X * enumerator.Current.EndPoint.X + profileFrameY.Y * enumerator.Current.EndPoint.Y;
                    u0 = profileFrameX.X * enumerator.Current.EndPoint.X + profileFrameX.Y * enumerator.Current.EndPoint.Y;
                }
                else
                {
                    v0 = profileFrameY.X * enumerator.Current.StartPoint.X + profileFrameY.Y * enumerator.Current.StartPoint.Y;
                    u0 = profileFrameX.X * enumerator.Current.StartPoint.X + profileFrameX.Y * enumerator.Current.StartPoint.Y;
                }
                //line 2: +y
                enumerator.MoveNext();
                double v1;
                if (!MatchLine(enumerator.Current, profileFrameY, out v1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //line 3: +x
                enumerator.MoveNext();
                double v;
                if (!MatchLine(enumerator.Current, profileFrameX, out v))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                // line 4: -y
                enumerator.MoveNext();
                // This overwrites the length from line 2; v1 now holds the depth of the drop into
                // the middle, which t3 uses below.
                if (!MatchLine(enumerator.Current, -profileFrameY, out v1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //line 5: +x
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameX, out w2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //line 6: +y
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameY, out t2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //line 7: -x
                enumerator.MoveNext();
                double v2;
                if (!MatchLine(enumerator.Current, -profileFrameX, out v2))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                // Example: w2 = 50 and v2 = 40 give a middle thickness t5 = 10.
                t5 = w2 - v2;
                //line 8: +y
                enumerator.MoveNext();
                double v3;
                if (!MatchLine(enumerator.Current, profileFrameY, out v3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                // Total height is the outer flange edge plus the rise from line 8. Example: t2 =
                // 5, v3 = 55 gives w4 = 60.
                w4 = t2 + v3;
                // Subtracting the drop depth stored in v1 leaves the thickness above it. Example:
                // w4 = 60, v1 = 52 gives t3 = 8.
                t3 = w4 - v1;
                //line 9: -x
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -profileFrameX, out w3))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                // Removes the middle thickness and the inner width from line 3 from the top span
                // w3.
                t4 = w3 - t5 - v;
                // line 10: -y
                enumerator.MoveNext();
                double v5;
                if (!MatchLine(enumerator.Current, -profileFrameY, out v5))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                // This value is overwritten by the line-12 match just below, so only the final
                // edge length is kept for t1.
                t1 = w4 - v5;
                //line 11: -x
                enumerator.MoveNext();
                double v6;
                if (!MatchLine(enumerator.Current, -profileFrameX, out v6))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);
                //line 12: -y
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -profileFrameY, out t1))
                    return TryGetHelper.Failed(out origin, out w1, out w2, out w3, out w4, out t1, out t2, out t3, out t4, out t5);

                // The origin is the first vertex, not a center, despite the comment above.
                origin = PointUV.Create(u0, v0);
                return true;
            }
        }
    }
}
