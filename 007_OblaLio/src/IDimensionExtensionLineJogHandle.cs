/*
 * Handle for one jog on an extension line, identified by Index and the IsStart flag, with a
 * try-style location lookup.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionExtensionLineJogHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IDimensionGraphics Parent { get; set; }

        IOccurrence CreateOccurrence(IInstance instance);

        bool TryGetLocation(out Point3D pt);

        int Index { get; }

        bool IsStart { get; }
    }
}
