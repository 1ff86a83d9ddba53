/*
 * Declares the evaluated beam body mesh settings and their definition. Both sides keep a flexible
 * parameter table keyed by AnalysisMeshSettingsParameterType, with separate current and default
 * values and a user-modified flag per parameter. The definition holds beams as monikers, while the
 * evaluation exposes resolved IBeam objects and its owning part. Only the definition can set the
 * modified flag and remove or add entries at map level; the evaluation offers revert and batch-add
 * operations over the same keys. The evaluation is obtained from the definition through
 * GetEvaluation with an eval context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio
{
    public interface IAnalysisMeshBeamBodySettings : IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>, IHasMoniker<IAnalysisMeshBeamBodySettings>, IMelmedexMeshSettingsParameters
    {
        /// <summary>
        /// Typed moniker for these settings; GetTargetMoniker gives one relative to the supplied
        /// source context.
        /// </summary>
        IMoniker<IAnalysisMeshBeamBodySettings> Moniker
        {
            get;
        }

        IMoniker<IAnalysisMeshBeamBodySettings> GetTargetMoniker(
            IEvalContext sourceContext);

        /// <summary>
        /// Definition that this evaluation was produced from through its GetEvaluation.
        /// </summary>
        IAnalysisMeshBeamBodySettingsDef Definition
        {
            get;
        }

        /// <summary>
        /// Owning part, settable on the evaluation only; the definition has no parent member.
        /// </summary>
        IPart Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Resolved beams, settable here; the definition's Beams is a read-only collection of beam
        /// monikers.
        /// </summary>
        System.Collections.Generic.ICollection<IBeam> Beams
        {
            get;
            set;
        }

        /// <summary>
        /// Declared with a setter on both the evaluation and the definition.
        /// </summary>
        double BodyDiagonal
        {
            get;
            set;
        }

        /// <summary>
        /// Current and default values are looked up separately per parameter; the GetAll variants
        /// return each whole table as a dictionary.
        /// </summary>
        IFlexibleParameterValue GetCurrentValue(
            AnalysisMeshSettingsParameterType parameterType);

        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

        IFlexibleParameterValue GetDefaultValue(
            AnalysisMeshSettingsParameterType parameterType);

        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();

        /// <summary>
        /// Takes a dictionary of parameter to value, the same shape GetAllDefaultValues returns.
        /// </summary>
        void UpdateDefaults(
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

        /// <summary>
        /// Parameters a reset covers, kept apart from ListOfPropertiesModifiedByUser.
        /// </summary>
        System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get;
        }

        /// <summary>
        /// Reads the per-parameter flag that only the definition can write, through
        /// SetPropertyModifiedByUser.
        /// </summary>
        bool GetPropertyModifiedByUser(
            AnalysisMeshSettingsParameterType parameterType);

        System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get;
        }

        // Reset all modified settings to their default values
        void RevertAllModifiedSettingsToDefaults();

        // Reset particular settings to default values
        void RevertPropertyListToTheirDefaults(
            System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> propertyList);

        // Remove beam body from the settings
        void RemoveBeamBodiesFromSettings(System.Collections.Generic.ICollection<IBeam> beamBodies);

        // Add a batch of properties. 
        void AddPropertyList(
            System.Collections.Generic.ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);
    }

    /// <summary>
    /// Stores the persisted form of the settings: beam monikers, the body diagonal, the parameter
    /// tables and the modified flags.
    /// </summary>
    public interface IAnalysisMeshBeamBodySettingsDef : IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable
    {
        IAnalysisMeshBeamBodySettings GetEvaluation(
            IEvalContext context);

        System.Collections.Generic.ICollection<IMoniker<IBeam>> Beams
        {
            get;
        }

        double BodyDiagonal
        {
            get;
            set;
        }

        IFlexibleParameterValue GetCurrentValue(
            AnalysisMeshSettingsParameterType parameterType);

        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

        IFlexibleParameterValue GetDefaultValue(
            AnalysisMeshSettingsParameterType parameterType);

        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();

        void UpdateDefaults(
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

        System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get;
        }

        /// <summary>
        /// Writes the flag later read by GetPropertyModifiedByUser; setFlag false clears it.
        /// </summary>
        void SetPropertyModifiedByUser(
            AnalysisMeshSettingsParameterType parameterType,
            bool setFlag);

        bool GetPropertyModifiedByUser(
            AnalysisMeshSettingsParameterType parameterType);

        System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get;
        }

        // Remove given beam bodies from the settings
        void RemoveBeamBodiesFromSettings(System.Collections.Generic.ICollection<IMoniker<IBeam>> beamBodies);

        // Remove given properties from the collection
        void RemovePropertyListFromMap(
            System.Collections.Generic.ICollection<AnalysisMeshSettingsParameterType> propertyList);

        // Add a batch of properties to the collection.
        // IMPORTANT: This method will also delete any properties from the incoming list that are SectionTypes 
        // and have been unassigned since being changed
        void AddPropertyListToMap(
            ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);
    }

}
