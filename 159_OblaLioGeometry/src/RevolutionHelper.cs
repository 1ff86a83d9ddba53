/*
 * Returns a characteristic radius for a surface of revolution by testing it as a cylinder, sphere,
 * torus and cone in that order. A torus yields its major radius, and any other surface, null
 * included, yields 0.0.
 */
namespace OblaLio.Geometry
{
    using OblaLio.Collections;

    public static class RevolutionHelper
    {
        public static double GetRadius(ISurface surface)
        {
            ICylinder cylinder = surface as ICylinder;
            if (cylinder != null)
            {
                return cylinder.Radius;
            }
            ISphere sphere = surface as ISphere;
            if (sphere != null)
            {
                return sphere.Radius;
            }
            ITorus torus = surface as ITorus;
            if (torus != null)
            {
                return torus.MajorRadius;
            }
            ICone cone = surface as ICone;
            if (cone != null)
            {
                return cone.Radius;
            }
            return 0.0;
        }
    }
}
