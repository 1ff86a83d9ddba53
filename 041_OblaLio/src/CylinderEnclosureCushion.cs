/*
 * Holds a cylinder cushion as an axial low/high pair plus one radial distance, set only by the
 * constructor because both fields are readonly; ConvertFrom turns another cushion shape into this
 * form, returning the same instance when it already is one.
 */
using OblaLio.Serialization;
using System;

namespace OblaLio
{
    /// <summary>
    /// A transferrable representation of cushion data for a Cylinder enclosure
    /// </summary>
    [Serializable]
    public class CylinderEnclosureCushion : IEnclosureCushion
    {
        private readonly AxisCushion axis;
        private readonly double radius;

        private CylinderEnclosureCushion()
        { }

        /// <summary>
        /// Create a new CylinderEnclosureCushion with the given values
        /// </summary>
        public CylinderEnclosureCushion(double axisLow, double axisHigh, double radius)
        {
            this.axis = new AxisCushion(axisLow, axisHigh);
            this.radius = radius;
        }

        /// <summary>
        /// Axial distance
        /// </summary>
        public AxisCushion Axis
        {
            get { return axis; }
        }
        /// <summary>
        /// Radial distance
        /// </summary>
        public double Radius
        {
            get { return radius; }
        }

        public static CylinderEnclosureCushion ConvertFrom(IEnclosureCushion other)
        {
            if (other is BoxEnclosureCushion)
            {
                BoxEnclosureCushion box = (BoxEnclosureCushion)other;
                // Only the Z axis of a box is used, as the cylinder axis; the radius is the
                // smaller Z end, e.g. Z low 2 and high 5 give axis 2..5 and radius 2, and X and Y
                // are dropped.
                double r = Math.Min(box.Z.Low, box.Z.High);
                return new CylinderEnclosureCushion(
                    box.Z.Low, box.Z.High, r);
            }
            if (other is CylinderEnclosureCushion)
                return (CylinderEnclosureCushion)other;
            if (other is SphereEnclosureCushion)
            {
                SphereEnclosureCushion cushion = (SphereEnclosureCushion)other;
                // A sphere's single radius fills both axial ends and the radius.
                return new CylinderEnclosureCushion(
                    cushion.Radius, cushion.Radius, cushion.Radius);
            }
            return null;
        }
    }
}
