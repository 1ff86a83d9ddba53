/*
 * Holds one immutable result set once by the constructor: an optional angle, a minimum and a
 * maximum angle, and a flag saying whether the angle is uniform.
 */
namespace OblaLio.Api.V23.Scripting
{
    public class AdjacentFacesInfo
    {
        public readonly double? Angle;

        public readonly double MinAngle;

        public readonly double MaxAngle;

        public readonly bool UniformAngle;

        public AdjacentFacesInfo(double? angle, double minAngle, double maxAngle, bool uniformAngle)
        {
            Angle = angle;
            MinAngle = minAngle;
            MaxAngle = maxAngle;
            UniformAngle = uniformAngle;
        }
    }
}
