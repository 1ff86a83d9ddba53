/*
 * Holds an immutable pair of points, Min and Max, set once by the constructor.
 */
namespace OblaLio.UserInterface
{
    public class PhysicsMinMax
    {
        public PhysicsMinMax(Geometry.Point3D min, Geometry.Point3D max)
        {
            this.Min = min;
            this.Max = max;
        }

        public readonly Geometry.Point3D Min;
        public readonly Geometry.Point3D Max;
    }
}
