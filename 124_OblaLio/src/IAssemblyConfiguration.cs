using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Provides read-only access to a named configuration.
    /// </summary>
    public interface IAssemblyConfiguration
    {
        /// <summary>
        /// Identity of the configuration; unlike Name it stays the same when the configuration is
        /// renamed.
        /// </summary>
        Guid Id { get; }
        /// <summary>
        /// Configurations can also be looked up by this name, so renaming one changes that lookup.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Whether this configuration allows the assembly to be exploded.
        /// </summary>
        bool Explodable { get; }
        /// <summary>
        /// Returns false when the configuration holds no transform for the component, so callers
        /// must check the result before using transform.
        /// </summary>
        bool TryGetTransform (IComponent component, out Matrix transform);
        /// <summary>
        /// Same lookup keyed directly by ConfigurationTransformKey, for callers that have no
        /// IComponent.
        /// </summary>
        bool TryGetTransform (ConfigurationTransformKey configurationTransformKey, out Matrix transform);
        /// <summary>
        /// All key and matrix pairs held by this configuration; the form matches the transforms
        /// overload of AddConfiguration.
        /// </summary>
        IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> Transforms { get; }
    }

    /// <summary>
    /// Provides access to manage the configurations collection for a part.
    /// </summary>
    public interface IAssemblyConfigurations
    {
        /// <summary>
        /// Add a new configuration.
        /// </summary>
        bool AddConfiguration (string name, bool explodable, IPart assemblyRoot);
        
        /// <summary>
        /// Add a new configuration with a list of existing transforms.
        /// </summary>
        bool AddConfiguration (string name, bool explodable, IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> transforms);
        
        /// <summary>
        /// Delete a configuration by name.
        /// </summary>
        bool DeleteConfiguration (string name);
        
        /// <summary>
        /// Rename a configuration.
        /// </summary>
        bool RenameConfiguration (string name, string newName);
        
        /// <summary>
        /// Try to get a IAssemblyConfiguration by its name.
        /// </summary>
        bool TryGetConfiguration (string name, out IAssemblyConfiguration config);
        
        /// <summary>
        /// Try to get a IAssemblyConfiguration by its identity guid.
        /// </summary>
        bool TryGetConfiguration (Guid id, out IAssemblyConfiguration config);
        
        /// <summary>
        /// Get all IAssemblyConfigurations for this part.
        /// </summary>
        IEnumerable<IAssemblyConfiguration> Configurations { get; }
        
        /// <summary>
        /// True if the part has any configured transforms.
        /// </summary>
        bool HasConfigurations { get; }

        /// <summary>
        /// Set the transform to use for a given component in a given configuration.
        /// </summary>
        void SetConfigurationTransform (string name, IComponent component, Matrix transform, bool backup = true);
        
        /// <summary>
        /// Set the transforms to use for a given set of components in a given configuration.
        /// </summary>
        void SetConfigurationTransforms (string name, IEnumerable<Tuple<IComponent, Matrix>> transforms, bool backup = true);
        
        /// <summary>
        /// Set the active configuration. 
        /// </summary>
        bool SetActiveConfiguration (string name = null);
        
        /// <summary>
        /// Try to get the active configuration.
        /// </summary>
        bool TryGetActiveConfiguration (out IAssemblyConfiguration config);
        
        /// <summary>
        /// Set the active configuration transform for an individual component.
        /// Creates an active configuration if one does not already exist.
        /// </summary>
        void SetActiveConfigurationTransform (IComponent component, Matrix transform);
        
        /// <summary>
        /// Set the transform for an collection of components.
        /// Creates an active configuration if one does not already exist.
        /// </summary>
        void SetActiveConfigurationTransforms (IEnumerable<Tuple<IComponent, Matrix>> transforms);
        
        /// <summary>
        /// True if the active configuration is set to explodable.
        /// </summary>
        bool IsActiveConfigurationExplodable { get; set; }
    }
}
