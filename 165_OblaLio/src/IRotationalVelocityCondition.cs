/*
 * Rotational velocity condition with a settable origin and two read-only flags that report whether
 * the velocity and the origin are automatic.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IRotationalVelocityCondition : INominalBoundaryCondition, IHasOrigin
    {
        void SetOrigin(Point3D value);

        bool IsRotationalVelocityAutomatic { get; }

        bool IsRotationalVelocityOriginAutomatic { get; }
    }
}
