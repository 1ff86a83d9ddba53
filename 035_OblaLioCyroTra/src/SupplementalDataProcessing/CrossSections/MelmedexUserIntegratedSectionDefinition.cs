using System.Globalization;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing.CrossSections
{
    /// <summary>
    /// A section given by its integrated properties (the solver's ASEC): the beam's section properties, read when
    /// the values are asked for.
    /// </summary>
    internal class MelmedexUserIntegratedSectionDefinition : MelmedexSectionDefinition
    {
        private readonly IBeam _beam;

        private MelmedexUserIntegratedSectionDefinition(IBeam beam, ParamUV origin) : base(0, origin)
        {
            _beam = beam;
        }

        public override string PropertyType => "ASEC";

        public override string PropertyValues => GetPropertyValues(_beam);

        public static MelmedexSectionDefinition GetSection(IBeam beamBody)
        {
            return new MelmedexUserIntegratedSectionDefinition(beamBody, new ParamUV(0, 0));
        }

        /// <summary>
        /// Area, Ixx, Ixy, Iyy, warping constant, torsion constant, centroid X and Y, shear center X and Y; zeros when
        /// the beam has no section properties.
        /// </summary>
        internal static string GetPropertyValues(IBeam beam)
        {
            BeamProfileAspect profileAspect = BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource);
            BeamProperties property = profileAspect == null ? null : profileAspect.BeamProperties;
            if (property == null)
                return "0 0 0 0 0 0 0 0 0 0";

            return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", property.Area.ToString(CultureInfo.InvariantCulture), property.Ixx.ToString(CultureInfo.InvariantCulture),
                property.Ixy.ToString(CultureInfo.InvariantCulture), property.Iyy.ToString(CultureInfo.InvariantCulture), property.WarpingConstant.ToString(CultureInfo.InvariantCulture),
                property.TorsionalConstant.ToString(CultureInfo.InvariantCulture), property.CentroidX.ToString(CultureInfo.InvariantCulture), property.CentroidY.ToString(CultureInfo.InvariantCulture),
                property.ShearCenterX.ToString(CultureInfo.InvariantCulture), property.ShearCenterY.ToString(CultureInfo.InvariantCulture));
        }
    }
}
