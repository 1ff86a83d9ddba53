using System.Collections.Generic;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// A circular tube section (the solver's CTUBE: inner and outer radius).
    /// </summary>
    internal class MelmedexCircularTubeSectionDefinition : MelmedexSectionDefinition
    {
        private readonly double ri;
        private readonly double ro;

        private MelmedexCircularTubeSectionDefinition(int nQuarterTurns, ParamUV origin, double ri, double ro) : base(nQuarterTurns, origin)
        {
            this.ri = ri;
            this.ro = ro;
        }

        public override string PropertyType => "CTUBE";

        public override string PropertyValues => string.Format("{0} {1} 0 0 0 0 0 0 0 0", ri.ToString(CultureInfo.InvariantCulture), ro.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// A profile of two loops, the outer and the inner, each one full circle about the same center; the origin
        /// is the center. Otherwise null.
        /// </summary>
        public static MelmedexSectionDefinition GetSection(IList<ICollection<MelmedexCurveSegment>> profile, int nQuarterTurns)
        {
            if (!CollectionHelper.TryGetMembers(profile, out var outer, out var inner))
                return null;

            Frame rotatedFrame = RotateFrame(Frame.World, nQuarterTurns);
            if (!MelmedexCircularSectionDefinition.TryGetFullCircle(outer, rotatedFrame, out var outerCenter, out var outerRadius) ||
                !MelmedexCircularSectionDefinition.TryGetFullCircle(inner, rotatedFrame, out var innerCenter, out var innerRadius))
                return null;

            if (!Accuracy.EqualLengths(outerCenter.U, innerCenter.U) || !Accuracy.EqualLengths(outerCenter.V, innerCenter.V) || innerRadius >= outerRadius)
                return null;

            return new MelmedexCircularTubeSectionDefinition(nQuarterTurns, outerCenter, innerRadius, outerRadius);
        }
    }
}
