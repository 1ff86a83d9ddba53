using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Definition for flexible mesh settings for body.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshBodySettings : OblaLio.IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>,
        IHasMoniker<IAnalysisMeshBodySettings>, IMelmedexMeshSettingsParameters
    {
        /// <summary>
        /// The defining moniker for this evaluation.
        /// </summary>
        new IMoniker<IAnalysisMeshBodySettings> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this settings evaluation under the given source context.
        /// </summary>
        new IMoniker<IAnalysisMeshBodySettings> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition defining the content of this evaluation.
        /// </summary>
        IAnalysisMeshBodySettingsDef Definition { get; }

        /// <summary>
        /// The parent part for this evaluation.
        /// </summary>
        IPart Parent { get; set; }

        /// <summary>
        /// The nominal bodies this settings object is assigned to.
        /// </summary>
        ICollection<INominalBody> Bodies { get; set; }

        /// <summary>
        /// The body diagonal for the body this settings object is assigned to.
        /// </summary>
        double BodyDiagonal { get; set; }

        /// <summary>
        /// Method to retrieve the current value of a specific flexible parameter of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve the current value of all flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

        /// <summary>
        /// Method to retrieve the default value of a specific flexible parameter of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve the default value of all flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();

        /// <summary>
        /// Method to change the default values of specific flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

        /// <summary>
        /// Method to retrieve list of flexible parameter properties will be reset in the setting object.
        /// </summary>
        ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset { get; }

        /// <summary>
        /// Method to query if a flexible parameter has been edited.
        /// </summary>
        bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve a list of flexible parameters that have been edited.
        /// </summary>
        ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser { get; }

        /// <summary>
        /// Method to reset all flexible parameters to it's default values.
        /// </summary>
        void RevertAllModifiedSettingsToDefaults();

        /// <summary>
        /// Takes in a list of flexible parameters and reverts the settings on those parameters to their default.
        /// </summary>
        void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList);

        /// <summary>
        /// Method to remove nominal bodies from the body settings.
        /// </summary>
        void RemoveBodiesFromSettings(ICollection<INominalBody> nomBodies);

        /// <summary>
        /// Takes in a list of flexible parameters and adds it to the map that stores the property names and their values.
        /// </summary>
        void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);

        /// <summary>
        /// Copies all settings from another body settings object.
        /// </summary>
        void CopyAllSettings(IAnalysisMeshBodySettings other);

        /// <summary>
        /// The nominal faces used as sweep sources.
        /// </summary>
        ICollection<INominalFace> SweepSourceFaces { get; }

        /// <summary>
        /// Adds nominal faces to the sweep sources.
        /// </summary>
        void AddSweepSourceFaces(ICollection<INominalFace> nomFaces);

        /// <summary>
        /// The nominal edges suppressed in the mesh.
        /// </summary>
        ICollection<INominalEdge> SuppressedEdges { get; }

        /// <summary>
        /// Adds nominal edges to the suppressed edges.
        /// </summary>
        void AddSuppressedEdges(ICollection<INominalEdge> nomEdges);

        /// <summary>
        /// Removes nominal edges from the suppressed edges.
        /// </summary>
        void UnsuppressEdges(ICollection<INominalEdge> nomEdges);

        /// <summary>
        /// The protected nominal edges.
        /// </summary>
        ICollection<INominalEdge> ProtectedEdges { get; }

        /// <summary>
        /// Adds nominal edges to the protected edges.
        /// </summary>
        void AddProtectedEdges(ICollection<INominalEdge> nomEdges);

        /// <summary>
        /// Removes nominal edges from the protected edges.
        /// </summary>
        void RemoveProtectedEdges(ICollection<INominalEdge> nomEdges);
    }

    /// <summary>
    /// Definition for body settings objects that contains body mesh information.
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshBodySettings))]
    public interface IAnalysisMeshBodySettingsDef : IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluation that this definition represents.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshBodySettings GetEvaluation(IEvalContext context);

        /// <summary>
        /// The nominal bodies this settings object is assigned to.
        /// </summary>
        ICollection<IMoniker<INominalBody>> Bodies { get; set; }

        /// <summary>
        /// The body diagonal for the body this settings object is assigned to.
        /// </summary>
        double BodyDiagonal { get; set; }

        /// <summary>
        /// Method to retrieve the current value of a specific flexible parameter of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve the current value of all flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues();

        /// <summary>
        /// Method to retrieve the default value of a specific flexible parameter of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve the default value of all flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues();

        /// <summary>
        /// Method to change the default values of specific flexible parameters of type AnalysisMeshSettingsParameterType.
        /// </summary>
        void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults);

        /// <summary>
        /// Method to retrieve list of flexible parameter properties will be reset in the setting object.
        /// </summary>
        ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset { get; }

        /// <summary>
        /// Method to set the state to be modified/not modified for a flexible parameter.
        /// </summary>
        void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag);

        /// <summary>
        /// Method to query if a flexible parameter has been edited.
        /// </summary>
        bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType);

        /// <summary>
        /// Method to retrieve a list of flexible parameters that have been edited.
        /// </summary>
        ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser { get; }

        /// <summary>
        /// Method to remove nominal bodies from the body settings.
        /// </summary>
        void RemoveBodiesFromSettings(ICollection<IMoniker<INominalBody>> nomBodies);

        /// <summary>
        /// Takes in a list of flexible parameters and removes them from the map that stores the property names and their values.
        /// </summary>
        void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList);

        /// <summary>
        /// Takes in a list of flexible parameters and adds it to the map that stores the property names and their values.
        /// </summary>
        void AddPropertyListToMap(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);

        /// <summary>
        /// Copies all settings from another body settings definition.
        /// </summary>
        void CopyAllSettings(IAnalysisMeshBodySettingsDef otherDef);

        /// <summary>
        /// References to the nominal faces used as sweep sources.
        /// </summary>
        ICollection<IMoniker<INominalFace>> SweepSourceFaces { get; }

        /// <summary>
        /// Adds nominal faces to the sweep sources.
        /// </summary>
        void AddSweepSourceFaces(ICollection<IMoniker<INominalFace>> nomFaces);

        /// <summary>
        /// References to the nominal edges suppressed in the mesh.
        /// </summary>
        ICollection<IMoniker<INominalEdge>> SuppressedEdges { get; }

        /// <summary>
        /// Adds nominal edges to the suppressed edges.
        /// </summary>
        void AddSuppressedEdges(ICollection<IMoniker<INominalEdge>> nomEdges);

        /// <summary>
        /// Removes nominal edges from the suppressed edges.
        /// </summary>
        void UnsuppressEdges(ICollection<IMoniker<INominalEdge>> nomEdges);

        /// <summary>
        /// References to the protected nominal edges.
        /// </summary>
        ICollection<IMoniker<INominalEdge>> ProtectedEdges { get; }

        /// <summary>
        /// Adds nominal edges to the protected edges.
        /// </summary>
        void AddProtectedEdges(ICollection<IMoniker<INominalEdge>> nomEdges);

        /// <summary>
        /// Removes nominal edges from the protected edges.
        /// </summary>
        void RemoveProtectedEdges(ICollection<IMoniker<INominalEdge>> nomEdges);
    }
}
