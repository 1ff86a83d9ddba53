/*
 * Holds one bend's inner radius, angle and geometry type. The constructor sets them, and only code
 * in the same assembly can change them afterwards.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    public class BendProperties
    {
        public BendProperties(double innerRadius, double angle, BendGeometryType bendype)
        {
            InnerRadius = innerRadius;
            Angle = angle;
            BendType = bendype;
        }
        public double InnerRadius { get; internal set; }
        public double Angle { get; internal set; }
        public BendGeometryType BendType { get; internal set; }
    }
}
