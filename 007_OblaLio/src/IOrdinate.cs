/*
 * Declares ordinate dimension evaluations: IOrdinateDimension is a planar linear dimension tied to
 * an IOrdinateDimensionDef, and IOffsetOrdinateDimension extends it with a derived geometry item
 * and a base ordinate dimension.
 */
namespace OblaLio
{
    using OblaLio.Annotations;

    public interface IOrdinateDimension : IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<IOrdinateDimension>
    {
        IMoniker<IOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        IMoniker<IOrdinateDimension> Moniker { get; }
        IOrdinateDimensionDef Definition { get; }

    }

    /// <summary>
    /// Redeclares GetTargetMoniker, Moniker and Definition with offset-specific types, hiding the
    /// IOrdinateDimension members, so code holding the base interface gets the base-typed results.
    /// </summary>
    public interface IOffsetOrdinateDimension : IOrdinateDimension, IPlanarLinearDimension, ILinearDimension, IDimension, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDimension>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IValidEvaluation, IHasMoniker<ILinearDimension>, IPlanarDimension, IHasMoniker<IPlanarDimension>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IHasMoniker<IPlanarLinearDimension>, IHasMoniker<IOrdinateDimension>, IHasMoniker<IOffsetOrdinateDimension>
    {
        IMoniker<IOffsetOrdinateDimension> GetTargetMoniker(IEvalContext sourceContext);

        // Properties
        IMoniker<IOffsetOrdinateDimension> Moniker { get; }
        IOffsetOrdinateDimensionDef Definition { get; }
        IDerivedGeometry ItemA { get; set; }
        /// <summary>
        /// Read-only here, as is the base dimension moniker on the definition; neither interface
        /// offers a setter for the base dimension.
        /// </summary>
        IBaseOrdinateDimension BaseDimension { get; }

    }
}
