/*
 * Declares the contract for a mesh match control. A definition stores faces, low faces, axis
 * entries and vertex entries as monikers. An evaluation exposes a transformation option, a default
 * tolerance, a rotation angle, and axis and vertex entries as evaluations. GetEvaluation maps a
 * definition to its evaluation for a context. The occurrence interface's body declares no members
 * of its own.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using BriveVik.MeshModeler;

namespace OblaLio
{
	#region Evaluation interface
	public partial interface IAnalysisMeshMatchControl : IObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>, IEvaluation
	{
		IMoniker<IAnalysisMeshMatchControl> Moniker { get; }
		IMoniker<IAnalysisMeshMatchControl> GetTargetMoniker(IEvalContext sourceContext);
		IAnalysisMeshMatchControlDef Definition { get; }

		IPart Parent { get; set; }
		MatchTransformationOptions Transformation { get; set; }
		/// <summary>
		/// Tolerance and angle are nullable, so either can be absent whatever Transformation holds.
		/// </summary>
		double? DefaultTolerance { get; set; }
		double? RotationAngle { get; set; }

		ICollection<IEvaluation> AxisCollection { get; }
		ICollection<IEvaluation> VertexCollection { get; }

		/// <summary>
		/// The collection is passed by value, so an implementation fills the object it is given
		/// rather than replacing it.
		/// </summary>
		void GetMatchControlCollection(ILorlaLin ansModeler, IMatchControlCollection mapMatchColl);
	}

	public interface IAnalysisMeshMatchControlDef : IObjectWithFlexibleParametersDef<AnalysisMeshMatchControlParameterType>, IDefinition, ICloneable
	{
		IAnalysisMeshMatchControl GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalFace>> Faces { get; }
		ICollection<IMoniker<INominalFace>> LowFaces { get; }
		ICollection<IMoniker<IEvaluation>> AxisCollection { get; }
		ICollection<IMoniker<IEvaluation>> VertexCollection { get; }

		void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces);

		/// <summary>
		/// Low faces come first, then axis and vertex entries; among the members declared here,
		/// Faces changes only through RemoveFaces.
		/// </summary>
		void Update(ICollection<IMoniker<INominalFace>> lowFaces, ICollection<IMoniker<IEvaluation>> axisEvals, ICollection<IMoniker<IEvaluation>> vertexEvals);

	}

	public partial interface IAnalysisMeshMatchControlOcc : IAnalysisMeshMatchControl, IObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>, IEvaluation, IOccurrence<IAnalysisMeshMatchControl>, IObjectWithFlexibleParametersOcc<AnalysisMeshMatchControlParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshMatchControlParameterType>>,
			IEvaluationOcc, IOccurrence<IEvaluation>
	{
	}
	#endregion

}
