using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Definition for flexible mesh settings for edge/line body.
    /// </summary>
    [ProductAccess(ProductType.Occurrence, ProductType.Definition)]
    [ProductAccess(ProductType.Occurrence, ProductType.Definition, ProductType.CAE)]
    public interface IAnalysisMeshEdgeSettings : OblaLio.IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>,
        IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IObjectWithFlexibleParameters<AnalysisMeshSettingsParameterType>>,
        IHasMoniker<IAnalysisMeshEdgeSettings>, IMelmedexMeshSettingsParameters
    {
        /// <summary>
        /// The defining moniker for this evaluation.
        /// </summary>
        new IMoniker<IAnalysisMeshEdgeSettings> Moniker { get; }

        /// <summary>
        /// Gets the moniker that identifies this settings evaluation under the given source context.
        /// </summary>
        new IMoniker<IAnalysisMeshEdgeSettings> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition defining the content of this evaluation.
        /// </summary>
        IAnalysisMeshEdgeSettingsDef Definition { get; }

        /// <summary>
        /// The parent part for this evaluation.
        /// </summary>
        IPart Parent { get; set; }

        /// <summary>
        /// Indicates if the nominal edges or the vertices are suppressed in the mesh.
        /// </summary>
        bool IsSuppressed { get; set; }

        /// <summary>
        /// Indicates if these settings are vertex settings.
        /// </summary>
        bool IsVertex { get; set; }

        /// <summary>
        /// The nominal edges this settings object is assigned to.
        /// </summary>
        ICollection<INominalEdge> Edges { get; set; }

        /// <summary>
        /// The nominal vertices this settings object is assigned to.
        /// </summary>
        ICollection<IEdgePoint> Vertices { get; set; }

        /// <summary>
        /// The body diagonal for the part/body this settings object is assigned to.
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
        /// Takes in a list of flexible parameters(by enums not numerical values) and reverts a part's settings on thoses parameters to their default.
        /// </summary>
        void RevertPropertyListToTheirDefaults(ICollection<AnalysisMeshSettingsParameterType> propertyList);

        /// <summary>
        /// Method to remove a nominal edge from the edge settings.
        /// </summary>
        void RemoveEdgesFromSettings(ICollection<INominalEdge> edges);

        /// <summary>
        /// Method to remove a nominal vertex from the edge settings.
        /// </summary>
        void RemoveVerticesFromSettings(ICollection<IEdgePoint> points);
        /// <summary>
        /// Takes in a list of flexible parameters(by enums not numerical values) and adds it to the map that stores the property names and their values.
        /// </summary>
        void AddPropertyList(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);

        /// <summary>
        /// Takes in a list of nominal edges and adds it to the part settings.
        /// </summary>
        void AddEdges(ICollection<INominalEdge> nomEdges);

        /// <summary>
        /// Takes in a list of nominal vertices and adds it to the part settings.
        /// </summary>
        void AddVertices(ICollection<IEdgePoint> edgePoints);
        /// <summary>
        /// Update the dictionary that stores edge mapping to settings flags.
        /// This determines if explict (user can change in UI) or implicit (user cannot change in UI) edge suppression is applied.
        /// </summary>
        void UpdateEdgeDictionary(ICollection<INominalEdge> edges, bool isImplicit);
        /// <summary>
        /// Checks dictionary that says if edge is explicitly suppressed by user.
        /// </summary>
        bool IsEdgeExplicitSuppressed(INominalEdge edge);

        /// <summary>
        /// Method to remove entry from edge dictionary, to remove the IsSuppressed flag from an edge.
        /// </summary>
        void RemoveFromEdgeDictionary(ICollection<INominalEdge> edges);

        /// <summary>
        /// Clear all vertex associations from this setting.
        /// </summary>
        void ClearVertices();
    }

    /// <summary>
    /// Definition for edge settings objects that contains edge mesh information.
    /// </summary>
    [ProductAccess(ProductType.Definition)]
    [ProductAccess(ProductType.Definition, ProductType.CAE)]
    [EditableAs(typeof(IAnalysisMeshEdgeSettings))]
    public interface IAnalysisMeshEdgeSettingsDef : IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable
    {
        /// <summary>
        /// Returns the evaluation that this definition represents.
        /// </summary>
        [ProductAccess(ProductType.Definition)]
        IAnalysisMeshEdgeSettings GetEvaluation(IEvalContext context);

        /// <summary>
        /// Indicates if the nominal edges or the vertices are suppressed in the mesh.
        /// </summary>
        bool IsSuppressed { get; set; }

        /// <summary>
        /// Indicates if these settings are vertex settings.
        /// </summary>
        bool IsVertex { get; set; }

        /// <summary>
        /// The nominal edges this settings object is assigned to.
        /// </summary>
        ICollection<IMoniker<INominalEdge>> Edges { get; set; }

        /// <summary>
        /// The nominal vertices this settings object is assigned to.
        /// </summary>
        ICollection<IMoniker<IEdgePoint>> Vertices { get; set; }

        /// <summary>
        /// The body diagonal for the part/body this settings object is assigned to.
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
        /// Method to remove a nominal edge from the edge settings.
        /// </summary>
        void RemoveEdgesFromSettings(ICollection<IMoniker<INominalEdge>> edges);

        /// <summary>
        /// Method to remove a nominal vertex from the edge settings.
        /// </summary>
        void RemoveVerticesFromSettings(ICollection<IMoniker<IEdgePoint>> vertices);


        /// <summary>
        /// Takes in a list of flexible parameters(by enums not numerical values) and removes properties form the map that stores the property name and it's value.
        /// </summary>
        void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList);

        /// <summary>
        /// Takes in a list of flexible parameters(by enums not numerical values) and  adds it to the map that stores the property names and their values.
        /// </summary>
        void AddPropertyListToMap(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList);

        /// <summary>
        /// Takes in a list of nominal edges and adds it to the part settings.
        /// </summary>
        void AddEdges(ICollection<IMoniker<INominalEdge>> nomEdges);

        /// <summary>
        /// Takes in a list of nominal vertices and adds it to the part settings.
        /// </summary>
        void AddVertices(ICollection<IMoniker<IEdgePoint>> edgePoints);
        /// <summary>
        /// Update the dictionary that stores edge mapping to settings flags.
        /// This determines if explict (user can change in UI) or implicit (user cannot change in UI) edge suppression is applied.
        /// </summary>
        void UpdateEdgeDictionary(ICollection<INominalEdge> edges, bool isImplicit);
        /// <summary>
        /// Checks dictionary that says if edge is explicitly suppressed by user.
        /// </summary>
        bool IsEdgeExplicitSuppressed(INominalEdge edge);

        /// <summary>
        /// Method to remove entry from edge dictionary, to remove the IsSuppressed flag from an edge.
        /// </summary>
        void RemoveFromEdgeDictionary(ICollection<INominalEdge> edges);

        /// <summary>
        /// Clear all vertex associations from this setting.
        /// </summary>
        void ClearVertices();
    }
}
