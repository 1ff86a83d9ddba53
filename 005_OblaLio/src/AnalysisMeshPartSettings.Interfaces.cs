/*
 * Declares the contract for mesh settings attached to whole parts. A definition holds part
 * monikers, an evaluation holds parts, and an occurrence is typed with Original and Master. Each
 * parameter has a current value and a default value. Both can be read one parameter at a time or
 * as a dictionary keyed by AnalysisMeshSettingsParameterType, and each parameter has a
 * user-modified flag. Defaults are replaced through UpdateDefaults, and both layers carry a
 * current MeshContext that is switched, cached and resumed through three methods.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;

namespace OblaLio
{
	#region Evaluation interface
	public interface IAnalysisMeshPartSettings : IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IMelmedexMeshSettingsParameters
	{
		IMoniker<IAnalysisMeshPartSettings> Moniker { get; }
		IMoniker<IAnalysisMeshPartSettings> GetTargetMoniker(IEvalContext sourceContext);
		IAnalysisMeshPartSettingsDef Definition { get; }

		IPart Parent { get; set; }
		ICollection<IPart> Parts { get; set; }
		/// <summary>
		/// PartDiagonal is a plain double with no unset state, unlike the nullable sizes on the
		/// control interfaces.
		/// </summary>
		double PartDiagonal { get; set; }

		IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);
		IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

		IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType);
		IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();
		void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

		/// <summary>
		/// The evaluation can only read the user-modified flag; SetPropertyModifiedByUser is
		/// declared on the definition, so code holding only the evaluation reaches the setter
		/// through Definition.
		/// </summary>
		bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType);
		ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser { get; }

		/// <summary>
		/// The evaluation offers both a full revert and a list revert, and the definition declares
		/// neither; ListOfPropertiesModifiedByUser yields a list of the type
		/// RevertPropertyListToTheirDefaults takes.
		/// </summary>
		void RevertAllModifiedSettingsToDefaults();
		void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList);

		MeshContext CurrentMeshContext { get; }
		/// <summary>
		/// The caller must supply both the context being left and the one being entered, for
		/// example CurrentMeshContext read just before the switch as the old value.
		/// </summary>
		void SwitchMeshingContext(MeshContext oldContext, MeshContext newContext);
		void CacheMeshingContext(MeshContext currentContext);
		void ResumeCachedMeshingContext(MeshContext cachedContext);
	}

	public interface IAnalysisMeshPartSettingsDef : IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable
	{
		IAnalysisMeshPartSettings GetEvaluation(IEvalContext context);

		ICollection<IMoniker<IPart>> Parts { get; set; }
		double PartDiagonal { get; set; }

		IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);
		IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

		IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType);
		IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();
		void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

		/// <summary>
		/// Taking the flag as a bool lets the same call both mark and clear a parameter.
		/// </summary>
		void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag);
		bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType);
		ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser { get; }

		MeshContext CurrentMeshContext { get; }
		void SwitchMeshingContext(MeshContext oldContext, MeshContext newContext);
		void CacheMeshingContext(MeshContext currentContext);
		void ResumeCachedMeshingContext(MeshContext cachedContext);
	}

	public interface IAnalysisMeshPartSettingsOcc : IAnalysisMeshPartSettings, IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IOccurrence<IAnalysisMeshPartSettings>, IObjectWithFlexibleParametersOcc<AnalysisMeshSettingsParameterType>, IOccurrence<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>,
			IEvaluationOcc, IOccurrence<IEvaluation>
	{
		IAnalysisMeshPartSettings Original { get; }
		IAnalysisMeshPartSettings Master { get; }

	}
	#endregion

}
