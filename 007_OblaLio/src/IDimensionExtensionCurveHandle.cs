/*
 * Extension curve handle owned by a dimension's graphics; it tells whether it is the start
 * extension and returns its chain as a point array.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionExtensionCurveHandle: IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IDimensionGraphics Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
        bool TryGetExtensionLineChains(out Point3D[] chains);
        bool IsStartExtension { get; }
    }
}
