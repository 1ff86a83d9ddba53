// Stand-in for the electronics layout database library's Transform: a placement in the layout plane: a rotation
// (radians, about the origin), a mirror about the Y axis, then an offset (metres). The identity by default.
namespace Melmedex.Prireza.Edb.Utility
{
    public class Transform
    {
        public Transform()
        {
        }

        public Transform(double rotation, bool mirror, double xOffset, double yOffset)
        {
            Rotation = rotation;
            Mirror = mirror;
            XOffset = xOffset;
            YOffset = yOffset;
        }

        public double Rotation { get; set; }

        public bool Mirror { get; set; }

        public double XOffset { get; set; }

        public double YOffset { get; set; }
    }
}
