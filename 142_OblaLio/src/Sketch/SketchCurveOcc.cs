/*
 * Pairs a transform instance with an original curve; new occurrences chain by taking this one as
 * their original.
 */
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Sketch
{
	public class SketchCurveOcc : SketchCurveOccBase
	{
		public SketchCurveOcc(ITransformInstance instance, ISketchCurve original) : base(instance, original)
		{
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The cast throws InvalidCastException unless the instance implements
			// ITransformInstance.
			return new SketchCurveOcc((ITransformInstance)instance, this);
		}
	}
}
