/*
 * Describes a hinge reached as an occurrence, combining the hinge contract with the occurrence,
 * transform and parameter-occurrence contracts. Original and Master both return the plain hinge
 * interface, so face groups and frames of either object can be read without casting.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;



namespace OblaLio.SheetMetal
{
    public interface ISheetMetalHingeOcc : ISheetMetalHinge, IHasBendAllowance, ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>>, IHasMoniker<ISheetMetalHinge>, ISheetMetalHasFrame, IOccurrence<ISheetMetalHinge>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalHingeParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalHingeParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
    {
        ISheetMetalHinge Original { get; }
        ISheetMetalHinge Master { get; }
    }
}
