/*
 * Describes a length dimension evaluation that measures from one derived geometry item, with an
 * optional alignment direction, and links back to the ILengthDimensionDef that produced it.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface ILengthDimension : IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<ILengthDimension>
    {
        IMoniker<ILengthDimension> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        IMoniker<ILengthDimension> Moniker { get; }
        ILengthDimensionDef Definition { get; }
        IDerivedGeometry ItemOne { get; set; }
        /// <summary>
        /// Nullable, so callers must handle a dimension that has no alignment direction set.
        /// </summary>
        AlignmentDirection? AlignmentDirection { get; set; }
    }
}
