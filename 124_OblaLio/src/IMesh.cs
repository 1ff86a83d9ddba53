/*
 * An evaluated mesh in a part with layer, visibility, colour, fill, material, suppress and
 * transform support. It adds facet and edge colours, rendering and finish styles, and a
 * MasterTransform matrix, and it links to its IMeshDef.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMesh : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IMesh>, IHasLayer, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasSuppressState, ITransformable
	{
		IMoniker<IMesh> Moniker { get; }

		IMoniker<IMesh> GetTargetMoniker(IEvalContext sourceContext);

		IMeshDef Definition { get; }

		IPart Parent { get; set; }

		Pair<int, ColorValue>[] FacetColor { get; set; }

		int EdgeColor { get; set; }

		RenderingStyle RenderingStyle { get; set; }

		FinishStyle FinishStyle { get; set; }

		Matrix MasterTransform { get; }
	}
}
