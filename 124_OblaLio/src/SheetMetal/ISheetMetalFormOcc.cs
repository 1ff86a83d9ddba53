/*
 * Describes a form feature reached as an occurrence. It joins the form contract with the
 * occurrence, transform, base-occurrence and parameter-occurrence contracts. It adds only Original
 * and Master, and both return the plain form interface rather than the occurrence type.
 */
using OblaLio.Geometry;

namespace OblaLio.SheetMetal
{
    public partial interface ISheetMetalFormOcc : ISheetMetalForm, ISheetMetalObjectWithParameters<SheetMetalFormParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalFormParameterType>>, ICompositeFaceObject, IHasMoniker<ISheetMetalForm>, ISheetMetalHasFrame, IOccurrence<ISheetMetalForm>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalFormParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalFormParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>
    {
        /// <summary>
        /// Typed as ISheetMetalForm, so form members of the referenced object can be used without
        /// casting back from the occurrence.
        /// </summary>
        ISheetMetalForm Original { get; }
        ISheetMetalForm Master { get; }
    }
}
