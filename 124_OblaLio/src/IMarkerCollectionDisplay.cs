/*
 * A physics condition marker that also exposes the colour its annotations are drawn in.
 */
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMarkerCollectionDisplay : IPhysicsConditionMarker, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		Color AnnotationColor { get; }
	}
}
