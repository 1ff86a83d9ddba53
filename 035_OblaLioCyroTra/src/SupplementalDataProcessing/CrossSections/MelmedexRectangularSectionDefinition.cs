using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// A solid rectangular section (the solver's RECT: width and height).
    /// </summary>
    internal class MelmedexRectangularSectionDefinition : MelmedexSectionDefinition
    {
        private readonly double w;
        private readonly double h;

        private MelmedexRectangularSectionDefinition(int nQuarterTurns, ParamUV origin, double w, double h) : base(nQuarterTurns, origin)
        {
            this.w = w;
            this.h = h;
        }

        public override string PropertyType => "RECT";

        public override string PropertyValues => string.Format("{0} {1} 0 0 0 0 0 0 0 0", w.ToString(CultureInfo.InvariantCulture), h.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// A profile of a single loop of four lines that make a rectangle; the origin is its lower-left corner.
        /// Otherwise null.
        /// </summary>
        public static MelmedexSectionDefinition GetSection(IList<ICollection<MelmedexCurveSegment>> profile, int nQuarterTurns)
        {
            if (!CollectionHelper.TryGetSingleMember<ICollection<MelmedexCurveSegment>>(profile, out var segments) || !IsPolygon(segments, 4))
                return null;

            Frame rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            foreach (IEnumerable<MelmedexCurveSegment> loop in WalkLoop(segments))
            {
                if (TryGetData(loop, rotatedFrame, out var center, out var width, out var height))
                    return new MelmedexRectangularSectionDefinition(nQuarterTurns, new ParamUV(center.U - width / 2, center.V - height / 2), width, height);
            }
            return null;
        }

        /// <summary>
        /// Four lines in the order +X, +Y, -X, -Y of the frame, starting at the lower-left corner: the rectangle's
        /// center (in the frame's X and Y), width and height. The rectangular tube reads both of its loops so.
        /// </summary>
        public static bool TryGetData(IEnumerable<MelmedexCurveSegment> segments, Frame profileFrame, out ParamUV center, out double width, out double height)
        {
            Direction profileFrameX = profileFrame.DirX, profileFrameY = profileFrame.DirY;

            using (IEnumerator<MelmedexCurveSegment> enumerator = segments.GetEnumerator())
            {
                // line 1: +x, from the lower-left corner
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameX, out width))
                    return TryGetHelper.Failed(out center, out width, out height);
                Point3D start = GetStart(enumerator.Current);
                double u0 = profileFrameX.X * start.X + profileFrameX.Y * start.Y;
                double v0 = profileFrameY.X * start.X + profileFrameY.Y * start.Y;

                // line 2: +y
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, profileFrameY, out height))
                    return TryGetHelper.Failed(out center, out width, out height);

                // line 3: -x, as long as line 1
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -profileFrameX, width))
                    return TryGetHelper.Failed(out center, out width, out height);

                // line 4: -y, as long as line 2
                enumerator.MoveNext();
                if (!MatchLine(enumerator.Current, -profileFrameY, height))
                    return TryGetHelper.Failed(out center, out width, out height);

                center = new ParamUV(u0 + width / 2, v0 + height / 2);
                return true;
            }
        }
    }
}
