/*
 * Describes a miter corner reached as an occurrence, joining the miter corner contract with the
 * occurrence, transform and parameter-occurrence contracts. Original and Master both return the
 * plain miter corner interface, so the corner type of either can be read without casting.
 */
namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiterCornerOcc : ISheetMetalMiterCorner, ISheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>>, IHasMoniker<ISheetMetalMiterCorner>, IOccurrence<ISheetMetalMiterCorner>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalMiterCornerParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalMiterCornerParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        ISheetMetalMiterCorner Original { get; }
        ISheetMetalMiterCorner Master { get; }
    }
}
