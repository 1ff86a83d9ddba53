using System.Collections.Generic;
using System.Globalization;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// A section no shape is recognized in (the solver's MESH): it is sent by the beam's section properties (area,
    /// moments of inertia, warping and torsion constants, centroid and shear center).
    /// </summary>
    internal class MelmedexArbitrarySectionDefinition : MelmedexSectionDefinition
    {
        private readonly IBeam _beam;

        private MelmedexArbitrarySectionDefinition(IBeam beam, ParamUV origin) : base(0, origin)
        {
            _beam = beam;
        }

        public override string PropertyType => "MESH";

        public override string PropertyValues => MelmedexUserIntegratedSectionDefinition.GetPropertyValues(_beam);

        /// <summary>
        /// The beam's section, when it has a profile; otherwise null.
        /// </summary>
        public static MelmedexSectionDefinition GetSection(IList<ICollection<MelmedexCurveSegment>> profile, IBeam beamBody)
        {
            if (profile.Count == 0)
                return null;

            return new MelmedexArbitrarySectionDefinition(beamBody, new ParamUV(0, 0));
        }
    }
}
