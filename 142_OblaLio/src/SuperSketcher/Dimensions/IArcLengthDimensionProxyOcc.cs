/*
 * Declares an occurrence of an arc length dimension proxy, joining the dimension, constraint,
 * evaluation, delete-state, moniker and occurrence interfaces in one type, without
 * IInvertableSketchDimensionProxy.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;


namespace OblaLio.SuperSketcher.Dimensions
{
    public interface IArcLengthDimensionProxyOcc : IArcLengthDimensionProxy, ISketchDimensionProxy, IHasMoniker<ISketchDimensionProxy>, ISketchConstraintProxy, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy, IOccurrence<IArcLengthDimensionProxy>, IOccurrence, IHasMoniker<IOccurrence>
    {
        IArcLengthDimensionProxy Original { get; }

        IArcLengthDimensionProxy Master { get; }
    }
}
