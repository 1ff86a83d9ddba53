/*
 * Describes a hem reached as an occurrence, joining the hem contract with the occurrence,
 * transform, base-occurrence and parameter-occurrence contracts. Original and Master are both
 * typed as the plain hem interface, so the hem type and bend allowance of either object are
 * reachable without casting.
 */
using OblaLio.Numeric;


namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHemOcc : ISheetMetalHem, ISheetMetalObjectWithParameters<SheetMetalHemParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalHemParameterType>>, IHasMoniker<ISheetMetalHem>, IHasBendAllowance, IOccurrence<ISheetMetalHem>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalHemParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalHemParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>
    {
        ISheetMetalHem Original { get; }
        ISheetMetalHem Master { get; }
    }
}
