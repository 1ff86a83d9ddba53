/*
 * Definition side of the remote condition. It holds the origin reference as an
 * IMoniker<IEvaluation>, where the evaluation exposes an IEvaluation, and has the same origin
 * flags and setter.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IRemoteConditionDef : INominalBoundaryConditionDef, IHasOrigin
    {
        IMoniker<IEvaluation> OriginReferenceMoniker { get; set; }

        bool KeepOriginUpdated { get; set; }

        bool CanUpdateOrigin { get; }

        void SetOrigin(Point3D origin, bool unsetKeepOriginUpdated);
    }
}
