/*
 * Describes a miter reached as an occurrence, joining the miter contract with the occurrence,
 * transform and parameter-occurrence contracts. Original and Master both return the plain miter
 * interface, so the miter type of either can be read without casting.
 */
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalMiterOcc : ISheetMetalMiter, ISheetMetalObjectWithParameters<SheetMetalMiterParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalMiterParameterType>>, IHasMoniker<ISheetMetalMiter>, IOccurrence<ISheetMetalMiter>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalMiterParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalMiterParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        ISheetMetalMiter Original { get; }
        ISheetMetalMiter Master { get; }
    }
}
