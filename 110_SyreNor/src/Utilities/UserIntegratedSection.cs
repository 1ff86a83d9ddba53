/*
 * Describes a beam cross-section tagged "ASEC" that carries no dimensions of its own: GetSection
 * wraps any beam, and PropertyValues reads that beam's section properties at each access.
 */
using System.Globalization;

using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;

namespace SyreNor.Utilities
{
    internal class UserIntegratedSection : SectionDefinition
    {
        private readonly Beam _beam;
        /// <summary>
        /// Private, so instances come only from GetSection; zero quarter turns means the section
        /// carries no rotation.
        /// </summary>
        private UserIntegratedSection(Beam beam, PointUV origin) : base(0, origin)
        {
            _beam = beam;
        }
        /// <summary>
        /// Gets the section type name.
        /// </summary>
        public override string PropertyType => "ASEC";
        /// <summary>
        /// Gets the section definition values.
        /// </summary>
        public override string PropertyValues
        {
            get
            {
                SectionProperties property = _beam.SectionProperties;
                // Uses the same ten-value layout as the MESH section: area, three second moments,
                // warping and torsion constants, then centroid and shear center coordinates, all
                // in invariant culture.
                return string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", property.Area.ToString(CultureInfo.InvariantCulture), property.Ixx.ToString(CultureInfo.InvariantCulture), property.Ixy.ToString(CultureInfo.InvariantCulture), property.Iyy.ToString(CultureInfo.InvariantCulture),
                    property.WarpingConstant.ToString(CultureInfo.InvariantCulture), property.TorsionConstant.ToString(CultureInfo.InvariantCulture), property.Centroid.U.ToString(CultureInfo.InvariantCulture), property.Centroid.V.ToString(CultureInfo.InvariantCulture), property.ShearCenter.U.ToString(CultureInfo.InvariantCulture), property.ShearCenter.V.ToString(CultureInfo.InvariantCulture));
            }
        }
        public static SectionDefinition GetSection(Beam beam)
        {
            // Unlike the MESH section, the beam's profile is not checked here, so this does not
            // return null, and the origin is UV (0, 0).
            return new UserIntegratedSection(beam, PointUV.Origin);
        }
    }
}
