/*
 * Zig-zag of a dimension break, owned by an IDimensionGraphics parent, with its zig-zag points and
 * a try-style location.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionBreakZigZagHandle: IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IDimensionGraphics Parent { get; set; }
        IOccurrence CreateOccurrence(IInstance instance);
        bool TryGetLocation(out Point3D pt);
        Point3D[] ZigZag { get; }
    }
}
