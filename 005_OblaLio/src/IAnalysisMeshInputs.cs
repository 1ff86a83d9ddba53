/*
 * Declares the container of mesh input settings and controls, which also implements
 * IMelmedexMeshDataContainer. Settings of five kinds (part, body, beam, face and edge) are added
 * one object at a time and looked up by the entity they apply to. They are kept in step with those
 * entities through Update*Mappings calls that carry the added and removed entities together. The
 * container also tracks sweepable bodies and holds edge controls.
 */
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using BriveVik.MeshModeler;

namespace OblaLio
{
	public interface IAnalysisMeshInputs : IEvaluation, IMelmedexMeshDataContainer
	{
		void AddPartSettings(IAnalysisMeshPartSettings partSettings);
		void AddBodySettings(IAnalysisMeshBodySettings bodySettings);
		void AddBeamSettings(IAnalysisMeshBeamBodySettings beamSettings);
		void AddFaceSettings(IAnalysisMeshFaceSettings faceSettings);
		void AddEdgeSettings(IAnalysisMeshEdgeSettings edgeSettings);

		IAnalysisMeshPartSettings FindSettings(IPart part);
		IAnalysisMeshBodySettings FindSettings(INominalBody body);
		IAnalysisMeshFaceSettings FindSettings(INominalFace face);
		IAnalysisMeshEdgeSettings FindSettings(INominalEdge edge);
		IAnalysisMeshBeamBodySettings FindSettings(IBeam beam);

		/// <summary>
		/// Batch lookups return a dictionary keyed by each queried entity, so one call stands in
		/// for a loop over the single-entity overloads.
		/// </summary>
		IDictionary<IPart, IAnalysisMeshPartSettings> FindSettings(ICollection<IPart> parts);
		IDictionary<INominalBody, IAnalysisMeshBodySettings> FindSettings(ICollection<INominalBody> bodies);
		IDictionary<INominalFace, IAnalysisMeshFaceSettings> FindSettings(ICollection<INominalFace> faces);
		IDictionary<IBeam, IAnalysisMeshBeamBodySettings> FindSettings(ICollection<IBeam> beams);

		/// <summary>
		/// Added and removed entities arrive in one call per settings object, so an implementation
		/// can apply both changes to the same mapping in one step.
		/// </summary>
		void UpdatePartSettingsMappings(IAnalysisMeshPartSettings partSettings, ICollection<IPart> addedParts, ICollection<IPart> removedParts);
		void UpdateBodySettingsMappings(IAnalysisMeshBodySettings bodySettings, ICollection<INominalBody> addedBodies, ICollection<INominalBody> removedBodies);
		void UpdateBeamSettingsMappings(IAnalysisMeshBeamBodySettings beamSettings, ICollection<IBeam> addedBeams, ICollection<IBeam> removedBeams);
		void UpdateFaceSettingsMappings(IAnalysisMeshFaceSettings faceSettings, ICollection<INominalFace> addedFaces, ICollection<INominalFace> removedFaces);
		void UpdateEdgeSettingsMappings(IAnalysisMeshEdgeSettings edgeSettings, ICollection<INominalEdge> addedEdges, ICollection<INominalEdge> removedEdges);

		/// <summary>
		/// Removal takes settings as IEvaluation, so one overload pair serves all five settings
		/// kinds.
		/// </summary>
		void RemoveSettings(IEvaluation eval);
		void RemoveSettings(ICollection<IEvaluation> evals);

		void AddSweepableBodyMappings(IPart newPart);
		void AddSweepableBodyMappings(ICollection<INominalBody> newBodies);

		bool IsBodySweepable(INominalBody body);

		/// <summary>
		/// Sweepable mappings are added and removed either for a whole part or for a body
		/// collection, and IsBodySweepable reads the result for one body.
		/// </summary>
		void RemoveSweepableBodyMappings(IPart deletedPart);
		void RemoveSweepableBodyMappings(ICollection<INominalBody> deletedBodies);

		/// <summary>
		/// Edge controls are stored apart from edge settings, with their own add, find-by-edge and
		/// remove members.
		/// </summary>
		void AddEdgeControl(IAnalysisMeshEdgeControl edgeControl);
		IAnalysisMeshEdgeControl FindControl(INominalEdge edge);
		void RemoveControl(IEvaluation eval);
	}
}
