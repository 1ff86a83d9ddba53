/*
 * Extends the boundary condition with an origin point, an evaluation the origin can reference, and
 * flags about keeping the origin updated.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IRemoteCondition : INominalBoundaryCondition, IHasOrigin
    {
        void SetOrigin(Point3D origin, bool unsetKeepOriginUpdated);

        IEvaluation OriginReference { get; set; }

        bool KeepOriginUpdated { get; set; }

        bool CanUpdateOrigin { get; }
    }
}
