/*
 * Describes a gusset reached as an occurrence, combining the gusset contract with the occurrence,
 * transform, base-occurrence and parameter-occurrence contracts. Original and Master both return
 * the plain gusset interface, so code holding an occurrence can use gusset members of either
 * object without casting.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalGussetOcc : ISheetMetalGusset, ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IHasMoniker<ISheetMetalGusset>, ISheetMetalHasFrame, IOccurrence<ISheetMetalGusset>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalGussetParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalGussetParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>
    {
        /// <summary>
        /// Unlike the inherited occurrence members, this one is typed to the gusset itself.
        /// </summary>
        ISheetMetalGusset Original { get; }
        ISheetMetalGusset Master { get; }
    }
}
