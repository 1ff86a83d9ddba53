/*
 * Stands in for an object that has no configuration support: every query reports false or no data,
 * every out parameter is set to null, and every change request is ignored or returns false. The
 * shared instance in Object can be handed out everywhere, since the type holds no state.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A null object for configurations.
    /// </summary>
    public class NoAssemblyConfigurations : IConfigurable
    {
        public bool AddConfiguration(string name, bool explodable, IPart assemblyRoot)
        {
            return false;
        }

        public bool CopyConfiguration(string source, string name)
        {
            return false;
        }
        
        public bool DeleteConfiguration(string name)
        {
            return false;
        }

        public bool RenameConfiguration(string name, string newName)
        {
            return false;
        }

        public bool ConfigurationExists(string name)
        {
            return false;
        }

        public IEnumerable<string> Configurations
        {
            get
            {
                // Yields an empty sequence rather than null.
                yield break;
            }
        }

        public bool HasConfigurations { get { return false; } }

        public bool SetActiveConfiguration(string name = null)
        {
            return false;
        }

        public bool TryGetActiveConfiguration(out string name)
        {
            name = null;
            return false;
        }

        public bool HasActiveConfiguration { get { return false; } }

        public bool HasActiveExplodableConfiguration { get { return false; } }

        /// <summary>
        /// Discards the transform, so TryGetActiveConfigurationTransform still reports none.
        /// </summary>
        public void SetActiveConfigurationTransform(IComponent component, Matrix transform)
        {
        }

        public bool TryGetActiveConfigurationTransform(IComponent component, out Matrix transform)
        {
            transform = null;
            return false;
        }

        public bool SuppressActiveConfiguration
        {
            get { return false; }
            // Assignments are discarded, so reading the property back always gives false.
            set { }
        }

        public bool IsActiveConfigurationExplodable
        {
            get { return false; }
            set { }
        }

        public bool TryGetPart(out IPart part)
        {
            part = null;
            return false;
        }

        /// <summary>
        /// One shared instance is enough because no member reads or writes instance state.
        /// </summary>
        public static readonly IConfigurable Object = new NoAssemblyConfigurations();
    }
}
