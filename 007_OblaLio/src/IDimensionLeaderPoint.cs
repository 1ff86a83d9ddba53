/*
 * Leader terminator point of a dimension's graphics, identified by Index. It carries the arrow
 * shape and fill style plus a try-style arrow head display lookup.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IDimensionLeaderPoint : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IDimensionGraphics Parent { get; set; }

        IOccurrence CreateOccurrence(IInstance instance);

        int Index { get; }
        LeaderTerminatorFillStyle ArrowFillStyle { get; }
        LeaderTerminatorShape ArrowShape { get; }        
        bool TryGetArrowHeadDisplay(out ArrowHeadDisplay display);
    }
}
