/*
 * Records a named set of component transforms for an assembly and lets callers look them up by
 * component. Each entry is keyed by a ConfigurationTransformKey built from the component's master
 * moniker, its occurrence moniker and the runtime key of the master's document; that runtime key
 * is never serialized. The constructors read transforms from components, take them as supplied
 * pairs, or copy another configuration and overlay new pairs on it. GetObjectData writes the
 * entries as parallel arrays, and SetObjectData rebuilds keys without runtime keys and flags them.
 * ResolveRuntimeDocumentKeys must then run with the live components so the stored keys get their
 * runtime keys back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Identifies one component for a configuration entry. Two keys compare equal by moniker first,
    /// and fall back to the runtime document key only when the occurrence monikers do not settle
    /// it.
    /// </summary>
    [Serializable]
    public struct ConfigurationTransformKey : IEquatable<ConfigurationTransformKey>
    {
        private IMoniker<IComponent> masterMoniker;
        private IOccurrenceMoniker<IComponent> occurrenceMoniker;
        /// <summary>
        /// Not serialized, so a key read back from a stream holds the default value until it is
        /// rebuilt from a live component.
        /// </summary>
        [NonSerialized]
        private RuntimeDocumentKey key;

        internal ConfigurationTransformKey(IComponent component)
        {
            // A key always names the master through its moniker, while the occurrence moniker is
            // null whenever the component's own moniker is not an occurrence moniker.
            var master = Occurrence.GetMaster(component);
            this.masterMoniker = master.Moniker;
            this.occurrenceMoniker = component.Moniker as IOccurrenceMoniker<IComponent>;
            // The runtime key comes from the master's definition document, which lets Equals match
            // keys whose occurrence monikers differ or where only one side has one.
            this.key = master.Definition.Document.RuntimeKey;
        }

        /// <summary>
        /// Used when rebuilding from serialized data; the runtime key stays at its default, so
        /// Equals cannot fall back on it for such a key.
        /// </summary>
        internal ConfigurationTransformKey(IMoniker<IComponent> masterMoniker, IOccurrenceMoniker<IComponent> occurrenceMoniker)
        {
            this.masterMoniker = masterMoniker;
            this.occurrenceMoniker = occurrenceMoniker;
            this.key = default(RuntimeDocumentKey);
        }

        internal IMoniker<IComponent> MasterMoniker
        {
            get
            {
                return masterMoniker;
            }
        }

        internal IOccurrenceMoniker<IComponent> OccurrenceMoniker
        {
            get
            {
                return occurrenceMoniker;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ masterMoniker.GetHashCode();
        }

        public bool Equals(ConfigurationTransformKey other)
        {
            if (!masterMoniker.Equals(other.masterMoniker))
            {
                // The two monikers must be equal in all cases, otherwise, clearly these
                // two keys refer to different components.
                return false;
            }
            else if ((occurrenceMoniker == null) && (other.occurrenceMoniker == null))
            {
                // If both occurrence monikers are null, then the key refers to a master
                // component (since top level parts are reference occurrences). In this
                // case, we can return equality without examining the runtime key.
                return true;
            }
            else if ((occurrenceMoniker != null)
                && (other.occurrenceMoniker != null)
                && occurrenceMoniker.Equals(other.occurrenceMoniker))
            {
                // If both occurrence monikers are not null, and they are equal, then
                // the keys refer to the same component, since the two master monikers
                // are equal.
                return true;
            }
            else
            {
                // Otherwise the keys are only equal when both runtime keys are available
                // and match. The runtime keys may be missing after deserialization.
                bool result = false;

                // Example: a key for a master with a null occurrence moniker and a key for the
                // same master with an occurrence moniker are equal only if both carry the same
                // non-default runtime key, so a deserialized key never matches this way.
                if (this.key != default(RuntimeDocumentKey))
                {
                    if (other.key != default(RuntimeDocumentKey))
                    {
                        result = key == other.key;
                    }
                }

                return result;
            }
        }
    }

    [Serializable]
    public class AssemblyConfiguration : IAssemblyConfiguration, ISerializable
    {
        private Guid id;
        private string name;
        private bool explodable;
        /// <summary>
        /// One matrix per key; storing under a key that compares equal to an existing one replaces
        /// that entry's matrix.
        /// </summary>
        private Dictionary<ConfigurationTransformKey, Matrix> transforms;

        /// <summary>
        /// Set only by SetObjectData, and tells ResolveRuntimeDocumentKeys that the stored keys
        /// still lack runtime document keys. It is not serialized, so it is false on every
        /// constructed instance.
        /// </summary>
        [NonSerialized]
        private bool hasUnresolvedKeys;

        /// <summary>
        /// Creates a new AssemblyConfiguration from the last evaluated transforms
        /// of the given components.
        /// </summary>
        public AssemblyConfiguration(string name, bool explodable, IEnumerable<IComponent> components)
        {
            Argument.IsTrue(nameof(name), !string.IsNullOrWhiteSpace(name));
            Argument.IsNotNull(nameof(components), components);

            id = Guid.NewGuid();
            this.name = name;
            this.explodable = explodable;
            transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            // Components that produce equal keys keep only the transform of the last one
            // enumerated.
            foreach (var component in components)
            {
                // Stores the value GetLastIntrinsicEvaluatedTransform returns as it is, whereas
                // the other constructors store a new Matrix built from each supplied one.
                transforms[new ConfigurationTransformKey(component)] = ComponentDef.GetLastIntrinsicEvaluatedTransform(component);
            }
        }

        /// <summary>
        /// Creates a new AssemblyConfiguration where we have mapped all components to
        /// corresponding transforms.
        /// </summary>
        public AssemblyConfiguration(string name, bool explodable, IEnumerable<Tuple<IComponent, Matrix>> transforms)
        {
            Argument.IsTrue(nameof(name), !string.IsNullOrWhiteSpace(name));
            // Every component must be alive and every matrix non-null. An empty sequence passes
            // and gives a configuration with no entries. The sequence is enumerated twice, once
            // here and once in the loop below.
            Argument.IsTrue(nameof(transforms), transforms != null && transforms.All(t => NominalHelper.IsAlive(t.Item1) && (t.Item2 != null)));

            id = Guid.NewGuid();
            this.name = name;
            this.explodable = explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var transform in transforms)
            {
                this.transforms[new ConfigurationTransformKey(transform.Item1)] = new Matrix(transform.Item2);
            }
        }

        /// <summary>
        /// Creates a new AssemblyConfiguration when we have an assembly where each component has
        /// a transform defined against it.
        /// </summary>
        public AssemblyConfiguration(string name, bool explodable, IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> transforms)
        {
            Argument.IsTrue(nameof(name), !string.IsNullOrWhiteSpace(name));
            // Only the matrices are checked here, not the keys.
            Argument.IsTrue(nameof(transforms), transforms != null && transforms.All(t => (t.Item2 != null)));

            id = Guid.NewGuid();
            this.name = name;
            this.explodable = explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var transform in transforms)
            {
                this.transforms[transform.Item1] = new Matrix(transform.Item2);
            }
        }

        /// <summary>
        /// Duplicates an existing configuration with the same or different id, name or explodable status
        /// </summary>
        public AssemblyConfiguration(IAssemblyConfiguration other, Guid? id = null, string name = null, bool? explodable = null)
        {
            Argument.IsNotNull(nameof(other), other);

            // A null id keeps the source's id and a null or empty name keeps its name. No new id
            // is generated here, so a copy shares the source's id unless one is passed in.
            this.id = id ?? other.Id;
            this.name = !string.IsNullOrEmpty(name) ? name : other.Name;
            this.explodable = explodable ?? other.Explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            // Each source matrix is wrapped in a new Matrix, so the copy does not store the
            // source's instances.
            foreach (var transform in other.Transforms)
            {
                this.transforms[transform.Item1] = new Matrix(transform.Item2);
            }
        }

        /// <summary>
        /// Duplicates an existing configuration but overwrites the transform for one of the existing
        /// components or adds a new configuration component if necessary
        /// </summary>
        public AssemblyConfiguration(IAssemblyConfiguration other, Tuple<IComponent, Matrix> transform = null)
        {
            Argument.IsNotNull(nameof(other), other);
            Argument.IsTrue(nameof(transform), transform == null || (NominalHelper.IsAlive(transform.Item1) && (transform.Item2 != null)));

            // The overlay constructors always take the id, name and explodable flag from the
            // source.
            id = other.Id;
            name = other.Name;
            explodable = other.Explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var t in other.Transforms)
            {
                this.transforms[t.Item1] = new Matrix(t.Item2);
            }
            // The extra pair is applied after the copy, so it replaces the source entry whose key
            // compares equal or else adds a new entry.
            if (transform != null)
            {
                this.transforms[new ConfigurationTransformKey(transform.Item1)] = new Matrix(transform.Item2);
            }
        }

        /// <summary>
        /// Same as the other one but keys are passed directly (vs components/moniker-path pairs)
        /// </summary>
        public AssemblyConfiguration(IAssemblyConfiguration other, Tuple<ConfigurationTransformKey, Matrix> transform = null)
        {
            Argument.IsNotNull(nameof(other), other);
            Argument.IsTrue(nameof(transform), transform == null || transform.Item2 != null);

            id = other.Id;
            name = other.Name;
            explodable = other.Explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var t in other.Transforms)
            {
                this.transforms[t.Item1] = new Matrix(t.Item2);
            }
            if (transform != null)
            {
                this.transforms[transform.Item1] = new Matrix(transform.Item2);
            }
        }

        /// <summary>
        /// Duplicates an existing configuration and adds/overwrites the transforms
        /// for existing components or adds a new configuration components if necessary
        /// </summary>
        public AssemblyConfiguration(IAssemblyConfiguration other, IEnumerable<Tuple<IComponent, Matrix>> transforms = null)
        {
            Argument.IsNotNull(nameof(other), other);
            // A non-null sequence must hold at least one pair, each with a live component and a
            // non-null matrix. An empty non-null sequence is rejected here, while the key-based
            // overload below accepts one.
            Argument.IsTrue(nameof(transforms), transforms == null || transforms.Count() > 0 && transforms.All(t => NominalHelper.IsAlive(t.Item1) && (t.Item2 != null)));

            id = other.Id;
            name = other.Name;
            explodable = other.Explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var t in other.Transforms)
            {
                this.transforms[t.Item1] = new Matrix(t.Item2);
            }

            if (transforms != null)
            {
                foreach (var t in transforms)
                {
                    this.transforms[new ConfigurationTransformKey(t.Item1)] = new Matrix(t.Item2);
                }
            }
        }

        public AssemblyConfiguration(IAssemblyConfiguration other, IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> transforms = null)
        {
            Argument.IsNotNull(nameof(other), other);
            // An empty sequence is accepted and simply yields a copy of the source.
            Argument.IsTrue(nameof(transforms), transforms == null || transforms.Count() == 0 || transforms.All(t => t.Item2 != null));

            id = other.Id;
            name = other.Name;
            explodable = other.Explodable;
            this.transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            foreach (var t in other.Transforms)
            {
                this.transforms[t.Item1] = new Matrix(t.Item2);
            }

            if (transforms != null)
            {
                foreach (var t in transforms)
                {
                    this.transforms[t.Item1] = new Matrix(t.Item2);
                }
            }
        }

        protected internal
        AssemblyConfiguration(IDeserializationProxy proxy)
        {
        }

        public Guid Id { get { return id; } }

        public string Name { get { return name; } }

        public bool Explodable { get { return explodable; } }

        public bool TryGetTransform(IComponent component, out Matrix transform)
        {
            Argument.IsNotNull(nameof(component), component);

            // The key built here carries the runtime document key. On a deserialized configuration
            // it can fail to match an entry whose occurrence moniker differs until
            // ResolveRuntimeDocumentKeys has run.
            return TryGetTransform(new ConfigurationTransformKey(component), out transform);
        }

        public bool TryGetTransform(ConfigurationTransformKey configurationTransformKey, out Matrix transform)
        {
            return transforms.TryGetValue(configurationTransformKey, out transform);
        }

        public IEnumerable<Tuple<ConfigurationTransformKey, Matrix>> Transforms
        {
            get
            {
                // Enumerates the live dictionary lazily and yields the stored Matrix instances
                // rather than new ones, in the dictionary's order.
                foreach (var configurationTransform in transforms)
                {
                    yield return new Tuple<ConfigurationTransformKey, Matrix>(configurationTransform.Key, configurationTransform.Value);
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("id", id);
            info.AddValue("name", name);
            info.AddValue("explodable", explodable);

            // Master monikers with their matrices go into one array and occurrence monikers into
            // another of the same length, matched by index.
            var serializeMasterMonikers = new KeyValuePair<IMoniker<IComponent>, Matrix>[transforms.Count];
            var serializeOccurrenceMonikers = new IOccurrenceMoniker<IComponent>[transforms.Count];
            bool hasNonRootMonikers = false;

            var entries = transforms.ToArray();
            for (var i = 0; i < entries.Length; i++)
            {
                serializeMasterMonikers[i] = new KeyValuePair<IMoniker<IComponent>, Matrix>(entries[i].Key.MasterMoniker, entries[i].Value);
                if ((serializeOccurrenceMonikers[i] = entries[i].Key.OccurrenceMoniker) != null)
                {
                    hasNonRootMonikers = true;
                }
            }

            info.AddValue("transforms", serializeMasterMonikers);
            // The occurrence array is written only when at least one entry has an occurrence
            // moniker. Runtime document keys are never written.
            if (hasNonRootMonikers)
            {
                info.AddValue("path", serializeOccurrenceMonikers);
            }

            // Names AssemblyConfiguration_v1 as the type in the serialization info, and
            // SetObjectData later takes an instance of that type.
            DeserializationProxy.SetType(info, typeof(AssemblyConfiguration_v1));
        }

        internal void SetObjectData(AssemblyConfiguration_v1 data)
        {
            id = data.id;
            name = data.name;
            explodable = data.explodable;

            transforms = new Dictionary<ConfigurationTransformKey, Matrix>();
            for (var i = 0; i < data.transforms.Length; i++)
            {
                // Pairs each master entry with the occurrence moniker at the same index and builds
                // keys that have no runtime document key.
                this.transforms[new ConfigurationTransformKey(data.transforms[i].Key, data.path[i])] = data.transforms[i].Value;
            }
            // Marks the keys so that the next ResolveRuntimeDocumentKeys call restores their
            // runtime document keys.
            this.hasUnresolvedKeys = true;
        }

        internal static void ResolveRuntimeDocumentKeys(IAssemblyConfiguration assemblyConfiguration, List<IComponent> components)
        {
            var configuration = assemblyConfiguration as AssemblyConfiguration;
            // Only flagged AssemblyConfiguration instances are processed; any other
            // implementation, or a configuration already resolved, is left untouched.
            if (configuration == null || !configuration.hasUnresolvedKeys) return;

            // The flag is cleared before the loop, so resolution happens at most once, even when
            // some components have no entry.
            configuration.hasUnresolvedKeys = false;

            foreach (var component in components)
            {
                Matrix transform;
                var key = new ConfigurationTransformKey(component);
                // The lookup matches the stored key by its master and occurrence monikers, since
                // the stored key has no runtime key to compare.
                if (configuration.TryGetTransform(key, out transform))
                {
                    // Remove the old entry, which will make sure no equality comparer issues
                    // occur. Add the new key,value pair.
                    configuration.transforms.Remove(key);
                    // Re-adding after Remove stores the live key with its runtime document key.
                    // Assigning through the indexer alone would update the matrix but keep the old
                    // stored key.
                    configuration.transforms[key] = transform;
                }
            }
        }
    }
}
