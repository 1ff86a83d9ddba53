/*
 * Reports a sphere's radius as a GeometryDerivedValue over ISphere. Create turns a geometric
 * evaluation into a derived sphere geometry. GetValue resolves it in the context and returns its
 * Radius. Clone lets the base class build remapped and frozen copies of this type. The value info
 * is the shared RadiusValueInfo.Instance.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    [Serializable]
    public class SphereRadiusDerivedValue : GeometryDerivedValue<ISphere>
    {
        /// <summary>
        /// Private constructor for deserialization
        /// </summary>
        private SphereRadiusDerivedValue()
        {
        }

        /// <param name="derivedSurface">
        ///		Input surface
        /// </param>
        public SphereRadiusDerivedValue(IDerivedGeometry<ISphere> derivedSurface)
            : base(derivedSurface)
        {
        }

        /// <summary>
        /// Keeps the base state of other and replaces the sphere geometry; Clone uses it.
        /// </summary>
        public SphereRadiusDerivedValue(GeometryDerivedValue<ISphere> other, IDerivedGeometry<ISphere> derivedSurface) : base(other, derivedSurface)
        {

        }

        /// <param name="evaluation">
        ///		The spherical surface or face to find the radius for
        /// </param>
        public static SphereRadiusDerivedValue Create(IEvaluation evaluation)
        {
            var geometric = evaluation as IGeometric;
            // Returns null for anything not geometric, or for a geometric value that yields no
            // sphere geometry.
            if (geometric == null)
            {
                return null;
            }
            var derivedObject = GeometryOfGeometric<ISphere>.Create(geometric);
            if (derivedObject == null)
            {
                return null;
            }
            return new SphereRadiusDerivedValue(derivedObject);
        }

        protected override IDerivedValue<double> Clone(IDerivedGeometry<ISphere> newValue)
        {
            return new SphereRadiusDerivedValue(this, newValue);
        }

        public override double? GetValue(IEvalContext context)
        {
            var derivedGeometry = DerivedGeometry.GetDerivedGeometry(context, false);
            // A sphere that does not resolve in this context gives null rather than a radius.
            if (derivedGeometry == null)
            {
                return null;
            }
            return derivedGeometry.Radius;
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return RadiusValueInfo.Instance;
        }
    }
}
