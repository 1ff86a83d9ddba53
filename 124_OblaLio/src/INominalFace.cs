/*
 * An evaluated face of a nominal body with its edges, its adjacent faces, an area and a face
 * point. It links to its INominalFaceDef through Definition and offers a moniker for lookup from
 * another context.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalFace : IHasParentColorOverride, IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IDesignFace, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<IDesignFace>, IHasMoniker<INominalFace>
	{
		IMoniker<INominalFace> Moniker { get; }

		IMoniker<INominalFace> GetTargetMoniker(IEvalContext sourceContext);

		INominalFaceDef Definition { get; }

		INominalBody Parent { get; set; }

		ICollection<INominalFace> AdjacentFaces { get; }

		ICollection<INominalEdge> Edges { get; }

		IFacePoint GetFacePoint();

		double Area { get; }
	}
}
