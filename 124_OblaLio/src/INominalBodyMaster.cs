/*
 * A nominal body that acts as the master and can take over the contents of another body.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalBodyMaster : INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<INominalBody>, ITransformable, IScalable, IHasModificationLock
	{
		/// <summary>
		/// Takes the source body together with maps from its faces and edges to the faces and edges
		/// of this body.
		/// </summary>
		void ReplaceContents(INominalBody sourceNomBody, IDictionary<INominalFace, INominalFace> sourceToThisFaces, IDictionary<INominalEdge, INominalEdge> sourceToThisEdges);
	}
}
