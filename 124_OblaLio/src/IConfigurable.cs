using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>Represents the function block for assembling parts.</summary>
    /// <since>5.1</since>
    public interface IConfigurable
    {
        /// <summary>Add a configuration with the given name.</summary>
        /// <param name = "name">The name to add, must be unique and can't be null or empty string.</param>
        /// <param name = "explodable">If the configuration can be explode.</param>
        /// <param name = "assemblyRoot">The root of the assembly where the configuration would be add on.</param>
        /// <returns>True if successful, false if name could not be added.</returns>
        /// <since>5.1</since>
        bool AddConfiguration(string name, bool explodable, IPart assemblyRoot);

        /// <summary>Copy a configuration to a new configuration with the given name.</summary>
        /// <param name = "source">The source name.</param>
        /// <param name = "name">The name to add, must be unique and can't be null or empty string.</param>
        /// <returns>True if successful, false if name could not be added.</returns>
        /// <since>5.1</since>
        bool CopyConfiguration(string source, string name);

        /// <summary>Delete a configuration with the given name.</summary>
        /// <param name = "name">The name of configuration to delete, must be non-null and non-empty string. Can't be the name of active configuration</param>
        /// <returns>True if successful, false if configuration does not exist.</returns>
        /// <since>5.1</since>
        bool DeleteConfiguration(string name);

        /// <summary>Rename a configuration from the given name to new name.</summary>
        /// <param name = "name">The name of configuration to rename, must be non-null and non-empty string.</param>
        /// <param name = "newName">The new name of configuration to rename to, must be non-null and non-empty string.Can't be the same with existed configurations.</param>
        /// <returns>True if successful, false if configuration does not exist.</returns>
        /// <since>5.1</since>
        bool RenameConfiguration(string name, string newName);

        /// <summary>Checks if a configuration exists.</summary>
        /// <param name = "name">The name of configuration to check.</param>
        /// <returns>True if the configuration exists, false if not.</returns>
        /// <since>5.1</since>
        bool ConfigurationExists(string name);

        /// <summary>Returns the names of the existed configurations</summary>
        /// <returns>A collection of configurations</returns>
        /// <since>5.1</since>
        IEnumerable<string> Configurations { get; }

        /// <summary>Return if the assembly contains configurations.</summary>
        /// <remarks>
        /// If the design has configurations, but not display all the configurations, this property
        /// will return true. If the design didn't contain any configurations, return false.
        /// </remarks>
        /// <returns>True for the assembly contains configurations.</returns>
        /// <since>5.1</since>
        bool HasConfigurations { get; }

        /// <summary>Sets active configuration.</summary>
        /// <param name="name">The name of the configuration.</param>
        /// <returns>True if successful, false if the configuration does not exist.</returns>
        /// <since>5.1</since>
        bool SetActiveConfiguration(string name = null);

        /// <summary>Returns active configuration name if they exist.</summary>
        /// <param name = "name">The name of the configuration.</param>
        /// <returns>True if active configuration exists, false otherwise.</returns>
        /// <since>5.1</since>
        bool TryGetActiveConfiguration(out string name);

        /// <summary>Returns true if active configuration exists.</summary>
        /// <returns>True if active configuration exists, false otherwise.</returns>
        /// <since>5.1</since>
        bool HasActiveConfiguration { get; }

        /// <summary>Indicates whether configurable part has an active configuration that is explodable.</summary>
        /// <returns>True if it has an explodable active configuration, false otherwise.</returns>
        /// <since>6.1</since>
        bool HasActiveExplodableConfiguration { get; }

        /// <summary>Sets the active configuration's transform for a component.</summary>
        /// <param name = "component">The component.</param>
        /// <param name = "transform">The transform to set.</param>
        /// <remarks>If the active configuration already has a transform for that component, it will be replaced.
        /// Call ResetActiveConfigurationTransform to remove the new transform and revert to the original transform.
        /// Call SetReferenceTransform to change the transform that the new transform is relative to.
        /// </remarks>
        /// <since>5.1</since>
        void SetActiveConfigurationTransform(IComponent component, Matrix transform);

        /// <summary>Tries to get the active configuration's transform for a component.</summary>
        /// <param name = "component">The component.</param>
        /// <param name = "transform">The transform of the component.</param>
        /// <returns>True if the transform is successful, false if the component does not have a transform.</returns>
        /// <remarks>
        /// This method first checks for a suppress configuration selection, and returns the suppress configuration transform if one is present.
        /// Then it returns the active configuration transform, if one is present.
        /// </remarks>
        /// <since>5.1</since>
        bool TryGetActiveConfigurationTransform(IComponent component, out Matrix transform);

        /// <summary>Gets or set a flag indicating whether the active configuration is suppressed.</summary>
        /// <returns>True if configurable is suppressed, false otherwise.</returns>
        /// <since>5.1</since>
        bool SuppressActiveConfiguration { get; set; }

        /// <summary>Gets or set a flag indicating whether the active configuration is explodable.</summary>
        /// <returns>True if it is expandable active configuration, false otherwise.</returns>
        /// <since>6.1</since>
        bool IsActiveConfigurationExplodable { get; set; }

        /// <summary>Tries to get the part associated with the configurable.</summary>
        /// <param name="part">The associated part.</param>
        /// <returns>True if we can access to the assoicated part</returns> ///
        /// <since>5.1</since>
        bool TryGetPart(out IPart part);
    }
}
