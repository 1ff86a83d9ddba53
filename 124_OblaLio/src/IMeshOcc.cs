/*
 * An occurrence of a mesh that keeps the full IMesh contract plus a transform through
 * ITransformOcc, and exposes the Original mesh and the Master mesh.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMeshOcc : IMesh, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMesh>, IHasLayer, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasSuppressState, ITransformable, IOccurrence<IMesh>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc
	{
		IMesh Original { get; }

		IMesh Master { get; }
	}
}
