/*
 * Combines evaluation, delete state, moniker, transform and bounds interfaces, and adds a typed
 * target moniker and a center point.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IClipView :
        IEvaluation,
        IDeleteStateProvider,
        IHasMoniker<IEvaluation>,
        ITransformable,
        IBounded
    {
        IMoniker<IClipView> GetTargetMoniker(IEvalContext sourceContext);
        Point3D Center { get; }
    }
}
