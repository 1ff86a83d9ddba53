/*
 * Stores a solution's topology optimization settings together with two moniker maps. The first
 * holds result meshes with a smoothed flag each. The second maps, for each key mesh,
 * boundary-condition reference monikers to persistent mesh point monikers. runtimeMap holds that
 * second mapping resolved to live evaluations and is rebuilt from the monikers when a lookup
 * misses, when a map is added, or when Update drops result meshes that no longer resolve. Saving
 * flattens both moniker maps into arrays, and reloading goes through
 * TopologyOptimizationSettingsDef_v1 and SetObjectData.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <inheritdoc />
    [Serializable]
    public class TopologyOptimizationSettingsDef : DefinitionWithUpdate, ITopologyOptimizationSettingsDef
    {
        /// <summary>
        /// The static constructor fills updateWorkerKey before any instance reads UpdateWorkerKey,
        /// so every instance reports the key of the default worker with no post-update, the same
        /// kind that CreateDefinitionUpdateWorker makes.
        /// </summary>
        static TopologyOptimizationSettingsDef()
        {
            updateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        private static readonly DefinitionUpdateWorkerKey updateWorkerKey;

        public sealed override DefinitionUpdateWorkerKey UpdateWorkerKey => updateWorkerKey;

        public sealed override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public sealed override bool Update()
        {
            // Dead monikers are collected first and removed after the loop, because removing them
            // from resultMeshInfo while enumerating its Keys would throw
            // InvalidOperationException. With no context for the document, nothing is collected or
            // removed.
            HashSet<IMoniker<IEvaluation>> invalidMonikers = new HashSet<IMoniker<IEvaluation>>();
            IEvalContext context = DocManager.Instance.GetContext(Document);
            if (context != null)
            {
                foreach (IMoniker<IEvaluation> moniker in resultMeshInfo.Keys)
                {
                    if (NominalHelper.IsAlive(moniker.Resolve(context)))
                    {
                        continue;
                    }

                    invalidMonikers.Add(moniker);
                }
            }

            var needsRebuild = invalidMonikers.Any();
            // Each removal here skips its own runtime map rebuild; the map is rebuilt once below
            // if anything was removed, so three dead meshes cost one rebuild, not three.
            foreach (IMoniker<IEvaluation> moniker in invalidMonikers)
            {
                RemoveResultMesh(moniker);
            }

            if (needsRebuild)
            {
                BuildRuntimeMap();
            }

            return base.Update();
        }

        private ExtensibleEnum<TopologyOptimizationReductionType> reductionType = TopologyOptimizationReductionType.MassReductionPercent;
        private double targetVolume;
        private double percentReduction = TopologyOptimizationSettings.DefaultPercentReduction;
        private double bcInflationSize;
        /// <summary>
        /// Keys are result mesh monikers, and values say whether that mesh is smoothed;
        /// ResultMeshes exposes this key set.
        /// </summary>
        private IDictionary<IMoniker<IEvaluation>, bool> resultMeshInfo = new Dictionary<IMoniker<IEvaluation>, bool>();

        /// <summary>
        /// Mapping of the displayed DesignPoint (in the Topology Settings UI) to the presistent mesh point.
        /// We need to monikerize persistent mesh point since the mesh can be modified after the settings are defined.
        /// </summary>
        private IDictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>> bcRefToPersistentMeshPointsMap =
            new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();

        /// <summary>
        /// Neither GetObjectData nor the copy constructor carries this map over, so a clone or a
        /// reloaded definition starts with it empty and fills it on the first rebuild, such as a
        /// missed lookup in TryGetBcRefToPersistentMeshPointsMap.
        /// </summary>
        private IDictionary<IEvaluation, IDictionary<IEvaluation, IPersistentMeshPoint>> runtimeMap =
            new Dictionary<IEvaluation, IDictionary<IEvaluation, IPersistentMeshPoint>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyOptimizationSettingsDef"/> class.
        /// </summary>
        public TopologyOptimizationSettingsDef(ISpecialResultsSolutionDef parent) : base(parent)
        {
        }

        /// <summary>
        /// Copies the base state and the topology fields of other; the mesh maps are copied so the
        /// two definitions do not share them.
        /// </summary>
        protected TopologyOptimizationSettingsDef(TopologyOptimizationSettingsDef other) : base(other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            reductionType = other.reductionType;
            targetVolume = other.targetVolume;
            percentReduction = other.percentReduction;
            bcInflationSize = other.bcInflationSize;
            // The copies are new dictionaries at both levels, but they hold the same moniker
            // objects as other.
            resultMeshInfo = GetResultMeshInfo(other);
            bcRefToPersistentMeshPointsMap = GetBcRefToPersistentMeshPointsMap(other);
        }

        protected internal sealed override bool ShouldMerge(IDocument newDoc)
        {
            return false;
        }

        /// <inheritdoc />
        public new ITopologyOptimizationSettings GetEvaluation(IEvalContext context)
        {
            return (ITopologyOptimizationSettings)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new TopologyOptimizationSettings(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new TopologyOptimizationSettingsDef(this);
        }

        internal static IDictionary<IMoniker<IEvaluation>, bool> GetResultMeshInfo(ITopologyOptimizationSettingsDef topoOptSettingsDef)
        {
            // The cast to the concrete type throws InvalidCastException for any other
            // ITopologyOptimizationSettingsDef. The copy is one level deep, with the same moniker
            // keys and flags.
            return new Dictionary<IMoniker<IEvaluation>, bool>(((TopologyOptimizationSettingsDef)topoOptSettingsDef).resultMeshInfo);
        }

        internal static IDictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>> GetBcRefToPersistentMeshPointsMap(
            ITopologyOptimizationSettingsDef topoOptSettingsDef)
        {
            var map = new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
            foreach (var keyPair in ((TopologyOptimizationSettingsDef)topoOptSettingsDef).bcRefToPersistentMeshPointsMap)
            {
                // Each inner map is copied too, so changing an inner map of the copy leaves the
                // source untouched.
                var newMap = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(keyPair.Value);
                map.Add(keyPair.Key, newMap);
            }

            return map;
        }

        /// <summary>
        /// Initializes a new instance from serialized data.
        /// </summary>
        protected internal TopologyOptimizationSettingsDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public sealed override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("reductionType", reductionType);
            info.AddValue("targetVolume", targetVolume);
            info.AddValue("percentReduction", percentReduction);
            info.AddValue("bcInflationSize", bcInflationSize);
            info.AddValue("resultMeshInfo", resultMeshInfo.ToArray());

            // Dictionaries are written as arrays of key/value pairs, and the nested map becomes an
            // array of pairs whose values are themselves pair arrays. For example, one key mesh
            // with two boundary-condition references becomes one outer entry holding a two-pair
            // array.
            var allMaps = new List<KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>>();
            foreach (var keyPair in bcRefToPersistentMeshPointsMap)
            {
                var map = new List<KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
                foreach (var keyVal in keyPair.Value)
                {
                    map.Add(new KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>(keyVal.Key, keyVal.Value));
                }

                allMaps.Add(new KeyValuePair<IMoniker<IEvaluation>, KeyValuePair<IMoniker<IEvaluation>, IMoniker<IEvaluation>>[]>(keyPair.Key, map.ToArray()));
            }

            info.AddValue("map", allMaps.ToArray());

            // SetType makes reloading produce a TopologyOptimizationSettingsDef_v1, which
            // SetObjectData then reads.
            DeserializationProxy.SetType(info, typeof(TopologyOptimizationSettingsDef_v1));
        }

        internal void SetObjectData(TopologyOptimizationSettingsDef_v1 data)
        {
            reductionType = data.reductionType;
            targetVolume = data.targetVolume;
            percentReduction = data.percentReduction;
            bcInflationSize = data.bcInflationSize;

            // 1.4: Search for the legacy resultMeshes property. Document upgrade should be able to initialize resultMeshInfo without problems.
            resultMeshInfo = new Dictionary<IMoniker<IEvaluation>, bool>();
            // Monikers from resultMeshes start as not smoothed, and each resultMeshInfo entry then
            // sets its own flag, winning for the same moniker. For example, resultMeshes [A] with
            // resultMeshInfo [(A, true), (B, false)] gives A true and B false.
            foreach (var moniker in data.resultMeshes)
            {
                resultMeshInfo.Add(moniker, false);
            }

            foreach (var keypair in data.resultMeshInfo)
            {
                if (!resultMeshInfo.TryGetValue(keypair.Key, out var _))
                {
                    resultMeshInfo.Add(keypair.Key, keypair.Value);
                }
                else
                {
                    resultMeshInfo[keypair.Key] = keypair.Value;
                }
            }

            bcRefToPersistentMeshPointsMap = new Dictionary<IMoniker<IEvaluation>, IDictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>>();
            // Each outer entry becomes a fresh inner dictionary. A key repeated within one inner
            // array, or across outer entries, makes Add throw ArgumentException.
            for (var i = 0; i < data.map.Length; i++)
            {
                var newMap = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
                for (var j = 0; j < data.map[i].Value.Length; j++)
                {
                    newMap.Add(data.map[i].Value[j].Key, data.map[i].Value[j].Value);
                }

                bcRefToPersistentMeshPointsMap.Add(data.map[i].Key, newMap);
            }
        }

        public ExtensibleEnum<TopologyOptimizationReductionType> ReductionType
        {
            get => this.reductionType;
            set
            {
                // Setting the current value returns early, and any other value is stored directly.
                // The three double setters below work the same way, with an exact comparison.
                if (this.reductionType == value)
                {
                    return;
                }

                this.reductionType = value;
            }
        }

        public double TargetVolume
        {
            get => this.targetVolume;
            set
            {
                if (this.targetVolume == value)
                {
                    return;
                }
                this.targetVolume = value;
            }
        }

        public double PercentReduction
        {
            get => this.percentReduction;
            set
            {
                if (this.percentReduction == value)
                {
                    return;
                }
                this.percentReduction = value;
            }
        }

        public double BCInflationSize
        {
            get => this.bcInflationSize;
            set
            {
                if (this.bcInflationSize == value)
                {
                    return;
                }
                this.bcInflationSize = value;
            }
        }

        /// <summary>
        /// Monikers of the result meshes.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> ResultMeshes => resultMeshInfo.Keys;

        IDictionary<IEvaluation, IDictionary<IEvaluation, IPersistentMeshPoint>> RuntimeMap => runtimeMap;

        void BuildRuntimeMap()
        {
            // The old map is replaced before the context check, so with no context the runtime map
            // is left empty, not stale.
            runtimeMap = new Dictionary<IEvaluation, IDictionary<IEvaluation, IPersistentMeshPoint>>();

            var context = DocManager.Instance.GetContext(Document);
            if (context == null)
            {
                return;
            }

            foreach (var keyMap in bcRefToPersistentMeshPointsMap)
            {
                var keyMesh = keyMap.Key.Resolve(context);
                // A key mesh that no longer resolves is skipped together with its whole inner map.
                // Within a live key mesh, an entry is skipped when its reference is dead or its
                // value does not resolve to a live IPersistentMeshPoint.
                if (!NominalHelper.IsAlive(keyMesh))
                {
                    continue;
                }

                var newMap = new Dictionary<IEvaluation, IPersistentMeshPoint>();
                foreach (var item in keyMap.Value)
                {
                    var sDRef = item.Key.Resolve(context);
                    if (!NominalHelper.IsAlive(sDRef))
                    {
                        continue;
                    }

                    var persistentMeshPoint = item.Value.Resolve(context) as IPersistentMeshPoint;
                    if (NominalHelper.IsAlive(persistentMeshPoint))
                    {
                        newMap.Add(sDRef, persistentMeshPoint);
                    }
                }
                // A live key mesh is added even when none of its entries survive, so a later
                // lookup finds an empty map and returns true.
                runtimeMap.Add(keyMesh, newMap);
            }
        }

        public bool TryGetBcRefToPersistentMeshPointsMap(IEvaluation keyMesh, out IDictionary<IEvaluation, IPersistentMeshPoint> map)
        {
            // A miss triggers one full rebuild and a second lookup. On a second miss the method
            // returns false with map null, and every later lookup of that mesh rebuilds again.
            if (!runtimeMap.TryGetValue(keyMesh, out map))
            {
                BuildRuntimeMap();
                if (!runtimeMap.TryGetValue(keyMesh, out map))
                {
                    return false;
                }
            }

            return true;
        }

        public void AddBcRefToPersistentMeshPointsMap(IEvaluation keyMesh, IDictionary<IEvaluation, IPersistentMeshPoint> newMap)
        {
            var key = keyMesh.Moniker;
            var newMapMoniker = new Dictionary<IMoniker<IEvaluation>, IMoniker<IEvaluation>>();
            foreach (var item in newMap)
            {
                // Keys use each evaluation's moniker directly, while values are converted to
                // IEvaluation-typed monikers to fit the stored map.
                newMapMoniker.Add(item.Key.Moniker, ((IMoniker)item.Value.Moniker).ConvertToTypedMoniker<IEvaluation>());
            }

            // An existing entry for the mesh is replaced whole, not merged, so references missing
            // from newMap are dropped. The runtime map is then rebuilt from all stored monikers.
            if (!bcRefToPersistentMeshPointsMap.TryGetValue(key, out var _))
            {
                bcRefToPersistentMeshPointsMap.Add(key, newMapMoniker);
            }
            else
            {
                bcRefToPersistentMeshPointsMap[key] = newMapMoniker;
            }

            BuildRuntimeMap();
        }

        public bool IsMeshSmoothed(IMesh mesh)
        {
            if (!NominalHelper.IsAlive(mesh))
            {
                return false;
            }

            var moniker = ((IMoniker)mesh.Moniker).ConvertToTypedMoniker<IEvaluation>();
            // A mesh that is dead or was never added reports false, the same as one added as not
            // smoothed.
            if (!resultMeshInfo.TryGetValue(moniker, out var isSmoothed))
            {
                return false;
            }

            return isSmoothed;
        }

        public void AddResultMesh(IMesh mesh, bool isSmoothed)
        {
            if (!NominalHelper.IsAlive(mesh))
            {
                return;
            }

            var moniker = ((IMoniker)mesh.Moniker).ConvertToTypedMoniker<IEvaluation>();
            // A repeated add keeps the first flag, so adding a mesh as smoothed after adding it as
            // not smoothed leaves it not smoothed.
            if (resultMeshInfo.ContainsKey(moniker))
            {
                // already there
                return;
            }
            resultMeshInfo.Add(moniker, isSmoothed);
        }

        public void RemoveResultMesh(IMoniker<IEvaluation> moniker, bool rebuildRuntimeMap = false)
        {
            // Removing an unknown moniker changes nothing, because Dictionary.Remove ignores
            // missing keys. The mesh's boundary-condition map is removed along with it.
            resultMeshInfo.Remove(moniker);
            bcRefToPersistentMeshPointsMap.Remove(moniker);

            // Callers removing several meshes can pass false and rebuild once afterwards, as
            // Update does.
            if (rebuildRuntimeMap)
            {
                BuildRuntimeMap();
            }
        }
    }
}
#pragma warning restore 1591
