/*
 * Describes a sheet metal object reached as an occurrence, with Original and Master returning the
 * plain object interface so its definition and parent are reachable without casting.
 */
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalObjectOcc : ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IOccurrence<ISheetMetalObject>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>
    {
        ISheetMetalObject Original { get; }
        ISheetMetalObject Master { get; }
    }
}
