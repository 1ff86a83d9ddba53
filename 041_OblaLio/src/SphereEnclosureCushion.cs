/*
 * Holds a sphere cushion as one readonly radial distance set by the constructor; ConvertFrom
 * reduces a box or cylinder cushion to a radius, returns a sphere unchanged and gives null for any
 * other input, including null.
 */
using OblaLio.Serialization;
using System;

namespace OblaLio
{
    /// <summary>
    /// A transferrable representation of cushion data for a Sphere enclosure
    /// </summary>
    [Serializable]
    public class SphereEnclosureCushion : IEnclosureCushion
    {
        private readonly double radius;

        private SphereEnclosureCushion()
        { }

        /// <summary>
        /// Create a new SphereEnclosureCushion with the given values
        /// </summary>
        public SphereEnclosureCushion(double radius)
        {
            this.radius = radius;
        }

        /// <summary>
        /// Radial distance
        /// </summary>
        public double Radius
        {
            get { return radius; }
        }

        public static SphereEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            if (other is BoxEnclosureCushion)
            {
                BoxEnclosureCushion box = (BoxEnclosureCushion)other;
                // The smaller Z end becomes the radius, e.g. Z low 3 and high 1 give 1; the box's
                // X and Y values are ignored.
                double r = Math.Min(box.Z.Low, box.Z.High);
                return new SphereEnclosureCushion(r);
            }
            if (other is CylinderEnclosureCushion)
            {
                CylinderEnclosureCushion cylinder = (CylinderEnclosureCushion)other;
                // Keeps the cylinder's radius and drops its axial ends.
                return new SphereEnclosureCushion(cylinder.Radius);
            }
            if (other is SphereEnclosureCushion)
                return (SphereEnclosureCushion)other;
            return null;
        }
    }
}
