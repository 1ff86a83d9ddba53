/*
 * Declares the contract for a face style control, laid out like the face control. A definition
 * stores faces and side, corner and end edge points as monikers. An evaluation exposes them as
 * objects, along with element size, division count, method, boundary and mesh-type settings. An
 * occurrence adds Original and Master typed as the evaluation. GetEvaluation maps a definition to
 * its evaluation for a context, and Definition leads back.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using BriveVik.MeshModeler;

namespace OblaLio
{
	#region Evaluation interface
	public interface IAnalysisMeshFaceStyleControl : IObjectWithFlexibleParameters<AnalysisMeshFaceStyleControlParameterType>, IEvaluation
	{
		IMoniker<IAnalysisMeshFaceStyleControl> Moniker { get; }
		IMoniker<IAnalysisMeshFaceStyleControl> GetTargetMoniker(IEvalContext sourceContext);
		IAnalysisMeshFaceStyleControlDef Definition { get; }

		IPart Parent { get; set; }
		/// <summary>
		/// Both size values are nullable, so either can be left unset independently of SizeActive.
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
		/// The argument order is side, corner, end; the three share one type, so a swapped call
		/// compiles without error.
		/// </summary>
		void Update(ICollection<IEdgePoint> sideVertices, ICollection<IEdgePoint> cornerVertices, ICollection<IEdgePoint> endVertices);

		/// <summary>
		/// Unlike the face control, the collection is passed by value, so an implementation can
		/// only change or add to the object it receives; the caller's reference stays the same.
		/// </summary>
		void GetControlCollection(ILorlaLin ansModeler, IMapMeshingCollection mapMeshingColl);

	}

	public interface IAnalysisMeshFaceStyleControlDef : IObjectWithFlexibleParametersDef<AnalysisMeshFaceStyleControlParameterType>, IDefinition, ICloneable
	{
		IAnalysisMeshFaceStyleControl GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalFace>> Faces { get; }
		ICollection<IMoniker<IEdgePoint>> SideVertices { get; }
		ICollection<IMoniker<IEdgePoint>> CornerVertices { get; }
		ICollection<IMoniker<IEdgePoint>> EndVertices { get; }

		void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces);

		void Update(ICollection<IMoniker<IEdgePoint>> sideVertices, ICollection<IMoniker<IEdgePoint>> cornerVertices, ICollection<IMoniker<IEdgePoint>> endVertices);

	}

	public interface IAnalysisMeshFaceStyleControlOcc : IAnalysisMeshFaceStyleControl, IObjectWithFlexibleParameters<AnalysisMeshFaceStyleControlParameterType>, IEvaluation, IOccurrence<IAnalysisMeshFaceStyleControl>, IObjectWithFlexibleParametersOcc<AnalysisMeshFaceStyleControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshFaceStyleControlParameterType>>,
			IEvaluationOcc, IOccurrence<IEvaluation>
	{
		IAnalysisMeshFaceStyleControl Original { get; }
		IAnalysisMeshFaceStyleControl Master { get; }

	}
	#endregion

}
