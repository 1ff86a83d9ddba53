/*
 * Declares a part-owned snippet tied to a reference face, exposing a point and a midpoint, with
 * settings in ISnippetDef.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISnippet : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISnippet>
	{
		new IMoniker<ISnippet> Moniker { get; }

		IMoniker<ISnippet> GetTargetMoniker(IEvalContext sourceContext);

		ISnippetDef Definition { get; }

		IPart Parent { get; set; }

		INominalFace ReferenceFace { get; set; }

		Point3D Point { get; }

		Point3D Midpoint { get; }
	}
}
