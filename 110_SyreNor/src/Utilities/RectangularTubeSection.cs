using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;

namespace SyreNor.Utilities
{
    /// <summary>
    /// A hollow rectangle: one outer and one inner loop, each of four straight edges, both aligned
    /// to the rotated frame.
    /// </summary>
    internal class RectangularTubeSection : SectionDefinition
    {
        /// <summary>
        /// Outer width
        /// </summary>
        private readonly double w1;
        /// <summary>
        /// Outer height
        /// </summary>
        private readonly double w2;
        /// <summary>
        /// t1
        /// </summary>
        private readonly double t1;
        /// <summary>
        /// t2
        /// </summary>
        private readonly double t2;
        /// <summary>
        /// t3
        /// </summary>
        private readonly double t3;
        /// <summary>
        /// t4
        /// </summary>
        private readonly double t4;
        private RectangularTubeSection(int nQuarterTurns, PointUV origin, double w1, double w2, double t1, double t2,double t3, double t4) : base(nQuarterTurns, origin)
        {
            this.w1 = w1;
            this.w2 = w2;
            this.t1 = t1;
            this.t2 = t2;
            this.t3 = t3;
            this.t4 = t4;
        }
        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public override string PropertyType => "HREC";
        /// <summary>
        /// Gets the section definition values.
        /// </summary>
        public override string PropertyValues => string.Format("{0} {1} {2} {3} {4} {5} 0 0 0 0", w1.ToString(CultureInfo.InvariantCulture), w2.ToString(CultureInfo.InvariantCulture),
            t1.ToString(CultureInfo.InvariantCulture), t2.ToString(CultureInfo.InvariantCulture), t3.ToString(CultureInfo.InvariantCulture), t4.ToString(CultureInfo.InvariantCulture));
        /// <summary>
        /// If the profile describes a valid rectangular hollow tube profile, returns the corresponding section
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
        public static SectionDefinition GetSection(IList<ICollection<ITrimmedCurve>> profile, int nQuarterTurns)
        {
            // Requires exactly two loops; the first is taken as outer and the second as inner.
            if (!CollectionHelper.TryGetMembers(profile, out var outer, out var inner))
                return null;
            if (!IsPolygon(outer, 4) || !IsPolygon(inner, 4))
                return null;
            Frame rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            foreach (IEnumerable<ITrimmedCurve> outerloop in WalkLoop(outer))
            {
                if (RectangularSection.TryGetData(outerloop, rotatedFrame, out var originOuter, out var outerW, out var outerH))
                {
                    //found outer loop
                    inner = GetReverseLoop(inner);
                    foreach (IEnumerable<ITrimmedCurve> innerloop in WalkLoop(inner))
                    {
                        if (RectangularSection.TryGetData(innerloop, rotatedFrame, out var originInner, out var innerW, out var innerH))
                        {
                            //found inner loop
                            double v1 = originOuter.U - outerW / 2;
                            // Example: outer center U 0, width 100 gives v1 = -50; inner center U
                            // 0, width 80 gives w1 = -40 + 50 = 10.
                            double w1 = originInner.U - innerW / 2 - v1;
                            double v2 = originOuter.U + outerW / 2;
                            double w2 = originInner.U + innerW / 2;
                            double t1 = v2 - w2;
                            double v3 = originOuter.V - outerH / 2;
                            double w3 = originInner.V - innerH / 2 - v3;
                            double v4 = originOuter.V + outerH / 2;
                            double w4 = originInner.V + innerH / 2;
                            double t2 = v4 - w4;
                            PointUV origin = PointUV.Create(v1, v3);
                            return new RectangularTubeSection(nQuarterTurns, origin, outerW, outerH, w1, t1, w3, t2);
                        }
                    }
                    // Once the outer loop matches, no other start is tried; an unmatched inner
                    // loop means null.
                    break;
                }
            }
            return null;
        }
        private static ICollection<ITrimmedCurve> GetReverseLoop(ICollection<ITrimmedCurve> loop)
        {
            ITrimmedCurve[] result = new ITrimmedCurve[loop.Count];
            int nIndex = result.Length;
            foreach (ITrimmedCurve segment in loop)
            {
                // Filling the array from the end while flipping each segment's sense gives the
                // same loop traversed backwards.
                result[--nIndex] = CurveSegment.Create(segment.Geometry, segment.Bounds, !segment.IsReversed);
            }
            return result;
        }
    }
}
