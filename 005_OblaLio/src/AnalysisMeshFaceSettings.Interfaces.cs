/*
 * Declares the contract for mesh settings attached to a set of faces. A definition holds face
 * monikers, an evaluation holds face objects, and an occurrence is typed with Original and Master.
 * Both layers read one current value per AnalysisMeshSettingsParameterType through GetCurrentValue
 * and list resettable properties through ListOfPropertiesForReset. Each layer's CopyAllSettings
 * takes another object of its own layer.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;

namespace OblaLio
{
	#region Evaluation interface
	public interface IAnalysisMeshFaceSettings : IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IMelmedexMeshSettingsParameters
	{
		IMoniker<IAnalysisMeshFaceSettings> Moniker { get; }
		IMoniker<IAnalysisMeshFaceSettings> GetTargetMoniker(IEvalContext sourceContext);
		IAnalysisMeshFaceSettingsDef Definition { get; }

		IPart Parent { get; set; }
		ICollection<INominalFace> Faces { get; set; }

		IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);

		ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset { get; }

		/// <summary>
		/// Takes an explicit list, so a caller can pass all of ListOfPropertiesForReset or only
		/// part of it.
		/// </summary>
		void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList);

		void RemoveFacesFromSettings(ICollection<INominalFace> nomFaces);
		void ClearSettings();
		void CopyAllSettings(IAnalysisMeshFaceSettings other);

	}

	public interface IAnalysisMeshFaceSettingsDef : IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable
	{
		IAnalysisMeshFaceSettings GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalFace>> Faces { get; set; }

		IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);

		ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset { get; }

		void RemoveFacesFromSettings(ICollection<IMoniker<INominalFace>> nomFaces);
		/// <summary>
		/// The definition declares no revert method; this member takes the same list type as the
		/// evaluation's RevertPropertyListToTheirDefaults.
		/// </summary>
		void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList);
		void ClearSettings();
		void CopyAllSettings(IAnalysisMeshFaceSettingsDef otherDef);

	}

	public interface IAnalysisMeshFaceSettingsOcc : IAnalysisMeshFaceSettings, IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IOccurrence<IAnalysisMeshFaceSettings>, IObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>,
			IEvaluationOcc, IOccurrence<IEvaluation>
	{
		IAnalysisMeshFaceSettings Original { get; }
		IAnalysisMeshFaceSettings Master { get; }

	}
	#endregion
}
