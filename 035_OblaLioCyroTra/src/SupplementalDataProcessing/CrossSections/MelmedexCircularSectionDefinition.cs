using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// A solid circular section (the solver's CSOLID: the radius).
    /// </summary>
    internal class MelmedexCircularSectionDefinition : MelmedexSectionDefinition
    {
        private readonly double r;

        private MelmedexCircularSectionDefinition(int nQuarterTurns, ParamUV origin, double r) : base(nQuarterTurns, origin)
        {
            this.r = r;
        }

        public override string PropertyType => "CSOLID";

        public override string PropertyValues => string.Format("{0} 0 0 0 0 0 0 0 0 0", r.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// A profile of a single loop that is one full circle; the origin is its center. Otherwise null.
        /// </summary>
        public static MelmedexSectionDefinition GetSection(IList<ICollection<MelmedexCurveSegment>> profile, int nQuarterTurns, out Frame rotatedFrame)
        {
            rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            if (!CollectionHelper.TryGetSingleMember<ICollection<MelmedexCurveSegment>>(profile, out var loop) || !TryGetFullCircle(loop, rotatedFrame, out var center, out var radius))
                return null;

            return new MelmedexCircularSectionDefinition(nQuarterTurns, center, radius);
        }

        /// <summary>
        /// A loop of one segment that is a whole circle: its center (in the frame's X and Y) and radius. The
        /// circular tube reads both of its loops so.
        /// </summary>
        public static bool TryGetFullCircle(ICollection<MelmedexCurveSegment> loop, Frame profileFrame, out ParamUV center, out double radius)
        {
            if (!CollectionHelper.TryGetSingleMember(loop, out var segment))
                return TryGetHelper.Failed(out center, out radius);

            Circle circle = segment.TrimmedCurve.GetGeometry<Circle>();
            if (circle == null || !Accuracy.EqualLengths(segment.TrimmedCurve.Length, 2 * System.Math.PI * circle.Radius))
                return TryGetHelper.Failed(out center, out radius);

            Point3D origin = circle.Frame.Origin;
            center = new ParamUV(profileFrame.DirX.X * origin.X + profileFrame.DirX.Y * origin.Y,
                                 profileFrame.DirY.X * origin.X + profileFrame.DirY.Y * origin.Y);
            radius = circle.Radius;
            return true;
        }
    }
}
