/*
 * Describes a joggle reached as an occurrence. It builds on the plain object-occurrence contract
 * rather than a parameter one, and Original and Master return the joggle interface.
 */
using OblaLio.Numeric;


namespace OblaLio.SheetMetal
{
    public interface ISheetMetalJoggleOcc : ISheetMetalJoggle, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasBendAllowance, IHasMoniker<ISheetMetalJoggle>, IOccurrence<ISheetMetalJoggle>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectOcc, IOccurrence<ISheetMetalObject>, IEvaluationOcc, IOccurrence<IEvaluation>, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>, ITransformOcc
    {
        ISheetMetalJoggle Original { get; }
        ISheetMetalJoggle Master { get; }
    }
}
