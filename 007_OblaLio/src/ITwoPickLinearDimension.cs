/*
 * Declares a planar linear dimension measured between two derived geometry items, with a settable
 * alignment direction and an ITwoPickLinearDimensionDef definition.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface ITwoPickLinearDimension : IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<ITwoPickLinearDimension>
    {
        IMoniker<ITwoPickLinearDimension> GetTargetMoniker(IEvalContext sourceContext);


        // Properties
        IMoniker<ITwoPickLinearDimension> Moniker { get; }
        ITwoPickLinearDimensionDef Definition { get; }
        IDerivedGeometry ItemOne { get; set; }
        IDerivedGeometry ItemTwo { get; set; }
        /// <summary>
        /// Declared without the nullable marker used on the length dimension's AlignmentDirection;
        /// the definition reports validity through HasValidAlignmentDirection.
        /// </summary>
        AlignmentDirection AlignmentDirection { get; set; }

    }

}
