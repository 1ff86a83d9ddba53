/*
 * Declares an occurrence of an angle dimension proxy, joining the invertable and plain dimension,
 * constraint, evaluation, moniker and occurrence interfaces in one type.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Dimensions
{
    public interface IAngleDimensionProxyOcc : IAngleDimensionProxy, IInvertableSketchDimensionProxy, ISketchDimensionProxy, IHasMoniker<ISketchDimensionProxy>, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<IAngleDimensionProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IAngleDimensionProxy Original { get; }

        IAngleDimensionProxy Master { get; }
    }
}
