/*
 * Describes a junction reached as an occurrence, with Original and Master typed as the plain
 * junction interface so junction members of either are usable without casting.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJunctionOcc : ISheetMetalJunction, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalJunction>, IHasIndirectParentBody, IOccurrence<ISheetMetalJunction>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        ISheetMetalJunction Original { get; }

        ISheetMetalJunction Master { get; }
    }
}
