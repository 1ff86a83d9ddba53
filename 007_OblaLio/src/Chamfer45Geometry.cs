/*
 * Holds a measurement direction and an extension direction, and counts the pair as usable only
 * when both are nonzero and perpendicular to each other.
 */
using Geometry = OblaLio.Geometry;

namespace OblaLio
{
    public struct Chamfer45Geometry
    {
        private Geometry.Direction measurementDirection;
        private Geometry.Direction extensionDirection;

        public Chamfer45Geometry(Geometry.Direction measurementDirection, Geometry.Direction extensionDirection)
        {
            this.measurementDirection = measurementDirection;
            this.extensionDirection = extensionDirection;
        }
    
        /// <summary>
        /// True when either direction is zero or the two are not perpendicular, so callers should
        /// test this before relying on the directions.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return measurementDirection.IsZero || extensionDirection.IsZero ||
                            !measurementDirection.IsPerpendicularTo(extensionDirection);
            }
        }

        public Geometry.Direction ExtensionDirection
        {
            get { return extensionDirection; }
        }

        public Geometry.Direction MeasurementDirection
        {
            get { return measurementDirection; }
        }

        /// <summary>
        /// Default value, with both directions left at their type's default.
        /// </summary>
        public static readonly Chamfer45Geometry Empty = default(Chamfer45Geometry);
    }
}
