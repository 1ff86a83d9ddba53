/*
 * Declares the contract for a face-level mesh control in three layers. A definition stores faces
 * and side, corner and end edge points as monikers. An evaluation exposes the same faces and
 * points as objects, together with element size, division count, method, boundary and mesh-type
 * settings. An occurrence adds Original and Master links typed as the evaluation. A definition
 * yields its evaluation for a given context through GetEvaluation, and an evaluation reaches back
 * to its definition through Definition.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using BriveVik.MeshModeler;

namespace OblaLio
{
	#region Evaluation interface
	public interface IAnalysisMeshFaceControl : IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>, IEvaluation
	{
		IMoniker<IAnalysisMeshFaceControl> Moniker { get; }
		IMoniker<IAnalysisMeshFaceControl> GetTargetMoniker(IEvalContext sourceContext);
		IAnalysisMeshFaceControlDef Definition { get; }

		IPart Parent { get; set; }
		/// <summary>
		/// ElementSize and NumberDivision are nullable, so an implementation can report either one
		/// as unset, separately from SizeActive.
		/// </summary>
		double? ElementSize { get; set; }
		ActiveMapSize SizeActive { get; set; }
		int? NumberDivision { get; set; }
		MapMeshMethod Method { get; set; }
		MapMeshConstrainBoundary ConstrainBoundary { get; set; }
		MapMeshType MeshType { get; set; }
		ICollection<INominalFace> Faces { get; }

		void RemoveFaces(ICollection<INominalFace> nomFaces);

		ICollection<IEdgePoint> SideVertices { get; }
		ICollection<IEdgePoint> CornerVertices { get; }
		ICollection<IEdgePoint> EndVertices { get; }

		/// <summary>
		/// Side, corner and end points come in that order, matching the order of the three getters
		/// above; because all three arguments share one type, swapping them still compiles.
		/// </summary>
		void Update(ICollection<IEdgePoint> sideVertices, ICollection<IEdgePoint> cornerVertices, ICollection<IEdgePoint> endVertices);

		/// <summary>
		/// The collection is passed by ref, so an implementation may replace the caller's reference
		/// and not only fill the object; callers should read the variable after the call rather
		/// than a copy taken before it.
		/// </summary>
		void GetControlCollection(ILorlaLin ansModeler, ref IMapMeshingCollection mapMeshingColl);

	}

	public interface IAnalysisMeshFaceControlDef : IObjectWithFlexibleParametersDef<AnalysisMeshFaceControlParameterType>, IDefinition, ICloneable
	{
		IAnalysisMeshFaceControl GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalFace>> Faces { get; }
		ICollection<IMoniker<IEdgePoint>> SideVertices { get; }
		ICollection<IMoniker<IEdgePoint>> CornerVertices { get; }
		ICollection<IMoniker<IEdgePoint>> EndVertices { get; }

		void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces);

		void Update(ICollection<IMoniker<IEdgePoint>> sideVertices, ICollection<IMoniker<IEdgePoint>> cornerVertices, ICollection<IMoniker<IEdgePoint>> endVertices);

	}

	public interface IAnalysisMeshFaceControlOcc : IAnalysisMeshFaceControl, IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>, IEvaluation, IOccurrence<IAnalysisMeshFaceControl>, IObjectWithFlexibleParametersOcc<AnalysisMeshFaceControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshFaceControlParameterType>>,
			IEvaluationOcc, IOccurrence<IEvaluation>
	{
		IAnalysisMeshFaceControl Original { get; }
		IAnalysisMeshFaceControl Master { get; }

	}
	#endregion

}
