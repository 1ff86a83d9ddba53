/*
 * Definition side of the rotational velocity condition, adding only an origin setter to the base
 * definition.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IRotationalVelocityConditionDef : INominalBoundaryConditionDef, IHasOrigin
    {
        void SetOrigin(Point3D value);
    }
}
