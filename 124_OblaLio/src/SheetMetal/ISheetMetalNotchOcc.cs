/*
 * Describes a notch reached as an occurrence, joining the notch contract with the occurrence,
 * transform and parameter-occurrence contracts. Original and Master both return the plain notch
 * interface, so the notch type of either can be read without casting.
 */
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalNotchOcc : ISheetMetalNotch, ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>>, IHasMoniker<ISheetMetalNotch>, IOccurrence<ISheetMetalNotch>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalNotchParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalNotchParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        ISheetMetalNotch Original { get; }
        ISheetMetalNotch Master { get; }
    }
}
