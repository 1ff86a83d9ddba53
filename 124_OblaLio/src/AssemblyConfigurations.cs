namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;
    
    /// <summary>
    /// Store and manage a set of configurations for an assembly.
    /// </summary>
    /// <remarks>
    /// It is recommended that AssemblyConfigurations is immutable, within this programming model.  New copies of this object are generated in most operations.
    /// </remarks>
    [Serializable]
    public class AssemblyConfigurations : ISerializable
    {
        /// <summary>
        /// Name of the active configuration, or null when none is active. It is cleared or renamed
        /// alongside the entry in configurationsByName, so it names an existing key whenever it is
        /// not null.
        /// </summary>
        private string activeConfiguration;
        /// <summary>
        /// Same configurations keyed by Id. Every mutation writes both maps in one assignment so
        /// the two always hold the same objects; both are null, never empty, when there are no
        /// configurations.
        /// </summary>
        private Dictionary<Guid, IAssemblyConfiguration> configurations;
        /// <summary>
        /// Sorted by name, so Configurations enumerates in name order and this map is the one
        /// written out when saving.
        /// </summary>
        private SortedDictionary<string, IAssemblyConfiguration> configurationsByName;

        /// <internalonly/>
        public AssemblyConfigurations()
        {
        }

        /// <summary>
        /// Creates a new set of AssemblyConfigurations as a copy of an existing object.
        /// </summary>
        /// <param name="other">
        /// The other set to be copied.
        /// </param>
        public AssemblyConfigurations(AssemblyConfigurations other)
        {
            // Copies only the dictionaries, not the configurations they hold; entries are replaced
            // rather than edited, so sharing them between copies is intended.
            CheckAssemblyConfigurations(other);
            this.activeConfiguration = other.activeConfiguration;
            // A null map in the source stays null here, which keeps HasConfigurations false for an
            // empty copy.
            if (other.configurations != null)
                this.configurations = new Dictionary<Guid, IAssemblyConfiguration>(other.configurations);
            if (other.configurationsByName != null)
                this.configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>(other.configurationsByName);
        }

        /// <internalonly/>
        protected internal AssemblyConfigurations(IDeserializationProxy proxy)
        {
        }

        /// <summary>
        /// Creates a new configuration based on the current assemblies.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the new configuration.
        /// </param>
        /// <param name="explodable">
        /// Whether or not the assembly is exploded in this configuration.
        /// </param>
        /// <param name="assemblyRoot">
        /// The part representing the root of the assembly used to generate the configuration.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  This must not be null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was added.
        /// </returns>
        public static bool AddConfiguration(AssemblyConfigurations acs, string name, bool explodable, IPart assemblyRoot, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("assemblyRoot", assemblyRoot);
            Argument.IsNotNull("Backup", Backup);

            // Blank names are refused without throwing, so callers treat false as "not added"
            // rather than as an error.
            if (string.IsNullOrWhiteSpace(name))
                return false;
            // Configurations are not added to derived documents.
            if (assemblyRoot.Context.Document is DerivedDocument)
                return false;

            // Delay bail because of undo/version check
            if (acs.configurations == null)
                acs.configurations = new Dictionary<Guid, IAssemblyConfiguration>();
            // The maps are created lazily; if creation happens and a later check bails out, the
            // empty maps stay behind, which is why Backup is called only after every check has
            // passed.
            if (acs.configurationsByName == null)
                acs.configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>();
            else if (acs.configurationsByName.ContainsKey(name))
                return false;

            // Get all the components
            List<IComponent> components = new List<IComponent>();
            // WalkParts order fixes the component order stored in the configuration;
            // UpdateConfigurations rebuilds in the same order.
            foreach (IPart part in assemblyRoot.WalkParts)
            {
                foreach (IComponent component in part.Components)
                    components.Add(component);
            }

            // If nothing else is going to fail (often a problem with undo/versioning), make a backup
            Backup();

            // The new configuration gets its own Id, which keys the Id map; the name keys the
            // sorted map.
            AssemblyConfiguration config = new AssemblyConfiguration(name, explodable, components);
            // The chained assignment stores one instance in both maps, keeping them in step.
            acs.configurations[config.Id] = acs.configurationsByName[name] = config;
            return true;
        }
        /// <summary>
        /// Same as the overload above but from explicit transforms, which must be non-empty with no
        /// null matrix; there is no derived-document check here.
        /// </summary>
        public static bool AddConfiguration(AssemblyConfigurations acs, string name, bool explodable, IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> transforms, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            // Count() and All() each enumerate transforms, and the constructor enumerates it
            // again, so a lazy sequence is evaluated three times.
            Argument.IsTrue("transforms", transforms != null && transforms.Count() > 0 && transforms.All(t => t.Item2 != null));
            Argument.IsNotNull("Backup", Backup);

            if (string.IsNullOrWhiteSpace(name))
                return false;

            // Delay bail because of undo/version check
            if (acs.configurations == null)
                acs.configurations = new Dictionary<Guid, IAssemblyConfiguration>();
            if (acs.configurationsByName == null)
                acs.configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>();
            else if (acs.configurationsByName.ContainsKey(name))
                return false;

            // If nothing else is going to fail (often a problem with undo/versioning), make a backup
            Backup();

            AssemblyConfiguration config = new AssemblyConfiguration(name, explodable, transforms);
            acs.configurations[config.Id] = acs.configurationsByName[name] = config;
            return true;
        }

        /// <summary>
        /// Deletes an existing configuration.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the configuration to be deleted.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  This must not be null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was deleted.
        /// </returns>
        public static bool DeleteConfiguration(AssemblyConfigurations acs, string name, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("Backup", Backup);

            // A null map means there are no configurations, so nothing can be deleted.
            if (string.IsNullOrWhiteSpace(name) || acs.configurationsByName == null)
                return false;

            // Delay bail because of undo/version check
            IAssemblyConfiguration config;
            if (!acs.configurationsByName.TryGetValue(name, out config))
                return false;

            // If nothing else is going to fail (often a problem with undo/versioning), make a backup
            Backup();

            // Both maps are trimmed; when the last configuration goes they are set back to null so
            // HasConfigurations reports false.
            acs.configurations.Remove(config.Id);
            acs.configurationsByName.Remove(name);
            if (acs.configurations.Count == 0)
                acs.configurations = null;
            if (acs.configurationsByName.Count == 0)
                acs.configurationsByName = null;

            // Deleting the active configuration leaves no configuration active rather than
            // pointing at a missing name.
            if (acs.activeConfiguration == name)
                acs.activeConfiguration = null;

            return true;
        }

        /// <summary>
        /// Renames an existing configuration.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The existing name of the configuration.
        /// </param>
        /// <param name="newName">
        /// The new name of the configuration.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  This must not be null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was renamed.
        /// </returns>
        public static bool RenameConfiguration(AssemblyConfigurations acs, string name, string newName, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("Backup", Backup);

            // Renaming to the same name fails, because the ContainsKey check below sees the
            // existing entry.
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(newName))
                return false;
            if (acs.configurationsByName == null)
                return false;

            // Delay bail because of undo/version check
            IAssemblyConfiguration config;
            if (!acs.configurationsByName.TryGetValue(name, out config))
                return false;
            if (acs.configurationsByName.ContainsKey(newName))
                return false;

            // If nothing else is going to fail (often a problem with undo/versioning), make a backup
            Backup();

            // A new instance with the same Id replaces the old one, so lookups by Id stay valid
            // after the rename.
            acs.configurations[config.Id] = acs.configurationsByName[newName] = new AssemblyConfiguration(config, name: newName);
            // The old name is removed only after the new key is written; both are distinct because
            // newName was checked to be absent.
            acs.configurationsByName.Remove(name);

            // Keeps the active name pointing at the renamed entry.
            if (acs.activeConfiguration == name)
                acs.activeConfiguration = newName;

            return true;
        }

        /// <summary>
        /// Gets an assembly configuration by name.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the configuration to retrieve.
        /// </param>
        /// <param name="config">
        /// Contains the found configuration on success, otherwise null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was found.
        /// </returns>
        public static bool TryGetConfiguration(AssemblyConfigurations acs, string name, out IAssemblyConfiguration config)
        {
            CheckAssemblyConfigurations(acs);

            config = null;
            // Lookups on blank names or an empty set return false with config null rather than
            // throwing.
            if (string.IsNullOrWhiteSpace(name) || acs.configurationsByName == null)
                return false;
            return acs.configurationsByName.TryGetValue(name, out config);
        }

        /// <summary>
        /// Gets an assembly configuration by Guid.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="id">
        /// The Id of the configuration to retrieve.
        /// </param>
        /// <param name="config">
        /// Contains the found configuration on success, otherwise null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was found.
        /// </returns>
        public static bool TryGetConfiguration(AssemblyConfigurations acs, Guid id, out IAssemblyConfiguration config)
        {
            CheckAssemblyConfigurations(acs);

            config = null;
            // Guid.Empty is never a stored Id, because loading replaces it with a fresh one, so it
            // is rejected directly.
            if (id == Guid.Empty || acs.configurations == null)
                return false;
            return acs.configurations.TryGetValue(id, out config);
        }

        /// <summary>
        /// Enumerate all of the configurations.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <returns>
        /// The enumerable set of <see cref="IAssemblyConfiguration"/> objects stored in this collection.
        /// </returns>
        public static IEnumerable<IAssemblyConfiguration> Configurations(AssemblyConfigurations acs)
        {
            CheckAssemblyConfigurations(acs);
            
            if (acs.configurationsByName != null)
            {
                // Yields in name order; this is a lazy iterator, so the null check on acs runs on
                // the first MoveNext, not at the call.
                foreach (KeyValuePair<string, IAssemblyConfiguration> pair in acs.configurationsByName)
                    yield return pair.Value;
            }
        }

        /// <summary>
        /// Whether or not this configuration contains any configurations.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <returns>
        /// Whether or not there are any configurations in this assembly.
        /// </returns>
        public static bool HasConfigurations(AssemblyConfigurations acs)
        {
            CheckAssemblyConfigurations(acs);
            // Relies on the map being null, never empty, when there are no configurations.
            return acs.configurations != null;
        }

        /// <summary>
        /// Sets the configuration transform for a single component.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the configuration to update.  This must be a valid configuration name.
        /// </param>
        /// <param name="component">
        /// The component that will be set for the configuration.  This must be a component that is available to the configuration's assembly and must not be null
        /// </param>
        /// <param name="transform">
        /// The new transform for the component.  This must not be null
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  If this is null undo records will not be taken.
        /// </param>
        public static void SetConfigurationTransform(AssemblyConfigurations acs, string name, IComponent component, Matrix transform, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("component", component);
            Argument.IsNotNull("transform", transform);


            // An unknown or blank name is ignored silently, even though the documentation calls it
            // a precondition.
            if (string.IsNullOrWhiteSpace(name) || acs.configurationsByName == null)
                return;
            IAssemblyConfiguration config;

            if (!acs.configurationsByName.TryGetValue(name, out config))
                return;

            // A null Backup skips both the undo record and the SetModified call, so the change is
            // applied without either.
            if (Backup != null)
                Backup();

            // Builds a replacement configuration with one transform changed; the old instance is
            // left untouched for anyone still holding it.
            AssemblyConfiguration assemblyConfiguration = new AssemblyConfiguration(config, new Tuple<ConfigurationTransformKey, Matrix>(new ConfigurationTransformKey(component), transform));
            acs.configurations[config.Id] = acs.configurationsByName[name] = assemblyConfiguration;
            if(Backup != null)
                Occurrence.GetMaster(component).Definition.SetModified();
        }


        /// <summary>
        /// Sets the configuration transform for multiple components at once.
        /// </summary>
        /// <remarks>
        /// This should be used to set multiple transforms at once, since it will be more efficient.
        /// </remarks>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the configuration to update.  This must be a valid configuration name.
        /// </param>
        /// <param name="transforms">
        /// An enumerable list of the component transforms to be updated.  All of the components must be available to the configuration's assembly and must not be null.  All of the transforms must not be null.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  If this is null undo records will not be taken.
        /// </param>
        public static void SetConfigurationTransforms(AssemblyConfigurations acs, string name, IEnumerable<Tuple<IComponent, Matrix>> transforms, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsTrue("transforms", transforms != null && transforms.Count() > 0 && transforms.All(t => t.Item1 != null && t.Item2 != null));

            if (string.IsNullOrWhiteSpace(name) || acs.configurationsByName == null)
                return;
            IAssemblyConfiguration config;

            if (!acs.configurationsByName.TryGetValue(name, out config))
                return;

            if (Backup != null)
                Backup();

            // The cast assumes every stored configuration is an AssemblyConfiguration; any other
            // IAssemblyConfiguration implementation throws InvalidCastException here.
            AssemblyConfiguration assemblyConfiguration = (AssemblyConfiguration)config;
            foreach (Tuple<IComponent, Matrix> pair in transforms)
            {
                // Each pair produces a new instance based on the previous one, so for duplicate
                // components the later transform wins.
                assemblyConfiguration = new AssemblyConfiguration(assemblyConfiguration, pair);
                if(Backup != null)
                    Occurrence.GetMaster(pair.Item1).Definition.SetModified();
            }

            // The chain keeps the Id of the original config, so this overwrites the existing Id
            // entry.
            acs.configurations[assemblyConfiguration.Id] = acs.configurationsByName[name] = assemblyConfiguration;
        }

        /// <summary>
        /// Sets the active configuration for the assembly.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="name">
        /// The name of the configuration that is to be set as the active configuration.  This must be a valid configuration name.  Passing null will deactivate configurations.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  This must not be null.
        /// </param>
        /// <returns>
        /// Whether or not the configuration was activated.
        /// </returns>
        public static bool SetActiveConfiguration(AssemblyConfigurations acs, string name, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("Backup", Backup);

            // Activating the already active name, including null when nothing is active, returns
            // false and takes no backup.
            if (name == acs.activeConfiguration)
                return false;

            // Null deactivates; any other name must already exist.
            if (name != null && (acs.configurationsByName == null || !acs.configurationsByName.ContainsKey(name)))
                return false;

            Backup();

            acs.activeConfiguration = name;
            return true;
        }

        /// <summary>
        /// Gets the current active assembly configuration.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="config">
        /// On success contains the assembly configuration, otherwise will be null.
        /// </param>
        /// <returns>Whether or not there was an active configuration.</returns>
        public static bool TryGetActiveConfiguration(AssemblyConfigurations acs, out IAssemblyConfiguration config)
        {
            CheckAssemblyConfigurations(acs);

            config = null;
            if (acs.activeConfiguration == null)
                return false;
            if (acs.configurationsByName == null)
                return false;
            // False if the active name is no longer present in the map.
            return acs.configurationsByName.TryGetValue(acs.activeConfiguration, out config);
        }

        /// <summary>
        /// Sets the configuration transform for a single component for the active configuration.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="component">
        /// The component that will be set for the assembly's active configuration.  This must be a component that is available to the configuration's assembly and must not be null.
        /// </param>
        /// <param name="transform">
        /// The new transform for the component.  This must not be null.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  If this is null undo records will not be taken.
        /// </param>
        public static void SetActiveConfigurationTransform(AssemblyConfigurations acs, IComponent component, Matrix transform, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("component", component);
            Argument.IsNotNull("transform", transform);

            // Does nothing when no configuration is active.
            string name = acs.activeConfiguration;
            if (name == null)
                return;

            if (acs.configurationsByName == null)
                return;
            IAssemblyConfiguration config;

            if (!acs.configurationsByName.TryGetValue(name, out config))
                return;

            if (Backup != null)
                Backup();

            AssemblyConfiguration assemblyConfiguration = new AssemblyConfiguration(config, new Tuple<ConfigurationTransformKey, Matrix>(new ConfigurationTransformKey(component), transform));
            acs.configurations[config.Id] = acs.configurationsByName[name] = assemblyConfiguration;
            if(Backup != null)
                Occurrence.GetMaster(component).Definition.SetModified();
        }

        /// <summary>
        /// Sets the configuration transform for multiple components at once for the active configuration.
        /// </summary>
        /// <remarks>
        /// This should be used to set multiple transforms at once, since it will be more efficient.
        /// </remarks>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="transforms">
        /// An enumerable list of the component transforms to be updated.  All of the components must be available to the configuration's assembly and must not be null.  All of the transforms must not be null.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  If this is null undo records will not be taken.
        /// </param>
        public static void SetActiveConfigurationTransforms(AssemblyConfigurations acs, IEnumerable<Tuple<IComponent, Matrix>> transforms, Task Backup)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsTrue("transforms", transforms != null && transforms.Count() > 0 && transforms.All(t => t.Item1 != null && t.Item2 != null));

            string name = acs.activeConfiguration;
            if (name == null)
                return;

            if (acs.configurationsByName == null)
                return;
            IAssemblyConfiguration config;

            if (!acs.configurationsByName.TryGetValue(name, out config))
                return;

            if (Backup != null)
                Backup();

            AssemblyConfiguration assemblyConfiguration = (AssemblyConfiguration)config;
            foreach (Tuple<IComponent, Matrix> pair in transforms)
            {
                assemblyConfiguration = new AssemblyConfiguration(assemblyConfiguration, pair);
                if(Backup != null)
                    Occurrence.GetMaster(pair.Item1).Definition.SetModified();
            }

            acs.configurations[assemblyConfiguration.Id] = acs.configurationsByName[name] = assemblyConfiguration;
        }

        /// <summary>
        /// Sets the explodable state for the active configuration.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="explodable">
        /// Whether or not the active configuration should be marked explodable.
        /// </param>
        /// <param name="Backup">
        /// Call this callback before making any modifications to the object so that undo can be supported.  If this is null undo records will not be taken.
        /// </param>
        public static void SetActiveConfigurationExplodable(AssemblyConfigurations acs, bool explodable, Task Backup)
        {
            CheckAssemblyConfigurations(acs);

            string name = acs.activeConfiguration;
            if (name == null)
                return;

            if (acs.configurationsByName == null)
                return;
            IAssemblyConfiguration config;

            // An unchanged value returns early so no undo record is taken for a no-op.
            if (!acs.configurationsByName.TryGetValue(name, out config) || config.Explodable == explodable)
                return;

            if (Backup != null)
                Backup();

            AssemblyConfiguration assemblyConfiguration = new AssemblyConfiguration(config, explodable: explodable);
            acs.configurations[config.Id] = acs.configurationsByName[name] = assemblyConfiguration;
        }

        /// <summary>
        /// Updates all the configurations to match the current state of the assembly.
        /// </summary>
        /// <param name="acs">
        /// The <see cref="AssemblyConfigurations" /> object to update.
        /// </param>
        /// <param name="rootPart">
        /// The root part for the configurations.
        /// </param>
        public static void UpdateConfigurations(AssemblyConfigurations acs, IPart rootPart)
        {
            CheckAssemblyConfigurations(acs);
            Argument.IsNotNull("rootPart", rootPart);

            // With no configurations there is nothing to rebuild, and the maps stay null.
            if (acs.configurationsByName != null)
            {
                // Get the ordered list of components. Each config needs to serialize in the same
                // component order.
                var componentList = new List<IComponent>();
                foreach (IPart part in rootPart.WalkParts)
                    componentList.AddRange(part.Components);

                var configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>();
                foreach (var configurationKVP in acs.configurationsByName)
                {
                    var configuration = configurationKVP.Value;
                    // Keys are resolved against the current components before lookup, so
                    // TryGetTransform can match components from the live document.
                    AssemblyConfiguration.ResolveRuntimeDocumentKeys(configuration, componentList);

                    var newTransforms = new List<Tuple<ConfigurationTransformKey, Matrix>>();
                    // Every configuration ends up with one transform per current component in
                    // WalkParts order, so all of them serialize with the same component order.
                    foreach (var component in componentList)
                    {
                        Matrix transform;
                        if (!configuration.TryGetTransform(component, out transform))
                        {
                            // A component missing from this configuration, for example one added
                            // since it was saved, takes its current evaluated placement.
                            transform = ComponentDef.GetLastIntrinsicEvaluatedTransform(component);
                        }
                        newTransforms.Add(new Tuple<ConfigurationTransformKey, Matrix>(new ConfigurationTransformKey(component), transform));
                    }

                    // Entries go into fresh maps, so the loop never modifies the map it is
                    // enumerating.
                    configurationsByName[configurationKVP.Key] = new AssemblyConfiguration(configuration, newTransforms);
                }
                acs.configurationsByName = configurationsByName;

                // The Id map is rebuilt from the new instances so both maps hold the same objects
                // again.
                acs.configurations = new Dictionary<Guid, IAssemblyConfiguration>();
                foreach (var configurationKVP in acs.configurationsByName)
                {
                    var configuration = configurationKVP.Value;
                    acs.configurations[configuration.Id] = configuration;
                }
            }
        }

        public static int Count(AssemblyConfigurations acs)
        {
            CheckAssemblyConfigurations(acs);
            // Zero when the map is null.
            return acs.configurationsByName != null
                ? acs.configurationsByName.Count
                : 0;
        }

        static void CheckAssemblyConfigurations(AssemblyConfigurations acs)
        {
            Argument.IsNotNull("acs", acs);
        }

        /// <internalonly/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Null or absent values are left out; SetObjectData treats a blank active name as
            // none.
            if (this.activeConfiguration != null)
                info.AddValue("activeConfiguration", this.activeConfiguration);
            // Only the v2 array of configurations is written, each carrying its own name; the old
            // keyed form is only read.
            if (this.configurationsByName != null)
                info.AddValue("configurations_v2", CollectionHelper.ToArray(this.configurationsByName.Values));
            // Loading goes through the AssemblyConfigurations_v1 proxy, which hands the data back
            // to SetObjectData.
            DeserializationProxy.SetType(info, typeof(AssemblyConfigurations_v1));
        }
 
        internal void SetObjectData(AssemblyConfigurations_v1 data)
        {
            // A blank stored name means no active configuration.
            this.activeConfiguration = string.IsNullOrWhiteSpace(data.activeConfiguration) ? null : data.activeConfiguration;
            // The older keyed form takes priority; v2 is read only when it is empty. Both arrays
            // are assumed non-null.
            if (data.configurations.Length > 0)
            {
                this.configurations = new Dictionary<Guid, IAssemblyConfiguration>();
                this.configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>();
                for (int i = 0; i < data.configurations.Length; i++)
                {
                    IAssemblyConfiguration config = data.configurations[i].Value;
                    // Entries saved without an Id get a fresh one so they can be placed in the Id
                    // map; the stored key is used as the name.
                    if (config.Id == Guid.Empty)
                    {
                        AssemblyConfiguration assemblyConfig = new AssemblyConfiguration(data.configurations[i].Key, config.Explodable, config.Transforms);
                        this.configurations[assemblyConfig.Id] = this.configurationsByName[data.configurations[i].Key] = assemblyConfig;
                    }
                    else
                    {
                        this.configurations[config.Id] = this.configurationsByName[data.configurations[i].Key] = config;
                    }
                }
            }
            else if (data.configurations_v2.Length > 0)
            {
                this.configurations = new Dictionary<Guid, IAssemblyConfiguration>();
                this.configurationsByName = new SortedDictionary<string, IAssemblyConfiguration>();
                for (int i = 0; i < data.configurations_v2.Length; i++)
                {
                    IAssemblyConfiguration config = data.configurations_v2[i];
                    // Duplicate names or Ids overwrite earlier entries, so the later one in the
                    // array wins.
                    this.configurations[config.Id] = this.configurationsByName[config.Name] = config;
                }
            }
        }
    }
}
