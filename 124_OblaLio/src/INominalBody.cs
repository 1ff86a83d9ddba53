/*
 * An evaluated body in a part, made of nominal faces and edges over a form, with the display,
 * bounds, transform, scale and modification-lock contracts. It labels modeler faces and edges with
 * nominal ones, separates, deletes and creates bodies, and reports its volume and transform
 * changes. Face separation ties in with OnFacesSeparated and TransferFaceProperties, which both
 * take a map from each face to its original face.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalBody : IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<INominalBody>, ITransformable, IScalable, IHasModificationLock
	{
		int EdgeColor { get; set; }

		RenderingStyle RenderingStyle { get; set; }

		FinishStyle FinishStyle { get; set; }

		IMoniker<INominalBody> Moniker { get; }

		IMoniker<INominalBody> GetTargetMoniker(IEvalContext sourceContext);

		INominalBodyDef Definition { get; }

		IPart Parent { get; set; }

		ICollection<INominalFace> Faces { get; }

		ICollection<INominalEdge> Edges { get; }

		INominalForm Form { get; }

		void LabelFace(IFace modFace, INominalFace nomFace);

		void LabelEdge(IEdge modEdge, INominalEdge nomEdge);

		INominalBody SeparateFaces(ICollection<INominalFace> faces, bool heal, CopyTracker copyTracker);

		/// <summary>
		/// Returns the master body and passes back through trans the matrix that goes with it.
		/// </summary>
		INominalBodyMaster GetMaster(out Matrix trans);

		/// <summary>
		/// The transform by which the body has moved since the given change state.
		/// </summary>
		bool TryGetTransformChange(ChangeState sinceState, out Matrix trans);

		bool TryGetVolume(out double volume);

		bool DeleteFaces(ICollection<INominalFace> faces);

		/// <summary>
		/// The body tracker is optional and defaults to null.
		/// </summary>
		bool DeleteEdges(ICollection<INominalEdge> edges, INominalBodyTracker nomBodyTracker = null);

		/// <summary>
		/// Builds a body from a modeler solid body under the given parent and labels it as
		/// LabelOptions directs.
		/// </summary>
		INominalBody CreateNewBody(IPart parent, ISolidBody modelerBody, LabelOptions labelOptions);

		void OnFacesSeparated(ICollection<INominalBody> createdBodies, IDictionary<INominalFace, INominalFace> faceToOriginal);

		void TransferFaceProperties(INominalBody targetBody, INominalFace targetFace, IDictionary<INominalFace, INominalFace> faceToOriginal);

		bool IsLightweight { get; }
	}
}
