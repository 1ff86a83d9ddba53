using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Nominal edge of a body with its adjacent faces.
	/// </summary>
	public interface INominalEdge : IHasParentColorOverride, IHasColor, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IClip, IDesignEdge, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, IHasMoniker<IDesignEdge>, IHasMoniker<INominalEdge>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>
	{
		IMoniker<INominalEdge> Moniker { get; }

		IMoniker<INominalEdge> GetTargetMoniker(IEvalContext sourceContext);

		INominalEdgeDef Definition { get; }

		INominalBody Parent { get; set; }

		ICollection<INominalFace> Faces { get; }

		/// <summary>
		/// Receives the location from before the reversal so it can be updated.
		/// </summary>
		void HandleReversed(EdgeLocation oldEdgeLocation);

		EdgeLocation GetLocation();

		/// <summary>
		/// The design edge whose modeler edge this edge is: the edge itself, or for an occurrence the
		/// master's edge (whose modeler edge belongs to the master body).
		/// </summary>
		IDesignEdge DesignEdge { get; }
	}
}
