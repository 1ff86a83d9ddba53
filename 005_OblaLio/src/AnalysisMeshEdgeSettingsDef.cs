/*
 * Holds mesh settings for a group of edges or vertices of a part definition: the edge and vertex
 * moniker sets, a suppression flag, a body-diagonal length, per-parameter default values, flags
 * for which parameters the user set, and a per-edge explicit or implicit map. Methods that change
 * state call Backup first, and edge or vertex additions and removals are passed to
 * AnalysisMeshEdgeSettings.UpdateSettingsCache. Update validates the definition and drops its
 * cache entry when it has no edges, the base update fails, it has nothing to apply, or none of its
 * edges resolve. GetObjectData writes every field and tags the data with
 * AnalysisMeshEdgeSettingsDef_v1, which SetObjectData reads back, filling the edge dictionary for
 * older suppressed data that lacks one.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class AnalysisMeshEdgeSettingsDef : ObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IAnalysisMeshEdgeSettingsDef
    {
        /// <summary>
        /// When true, Update keeps these settings even if ParameterMap is empty.
        /// </summary>
        private bool isSuppressed = false;
        /// <summary>
        /// Backing set for Edges; Update fails and removes the cache entry when it is empty.
        /// </summary>
        private Set<IMoniker<INominalEdge>> edges;

        /// <summary>
        /// When true, Update skips its check that the vertex monikers still resolve.
        /// </summary>
        private bool isVertex;
        private Set<IMoniker<IEdgePoint>> vertices;

        /// <summary>
        /// Compared with Accuracy.EqualLengths in the BodyDiagonal setter, so only changes beyond
        /// that tolerance are stored.
        /// </summary>
        private double bodyDiagonal = 0;
        
        
        /// <summary>
        /// Keys are the ExtensibleEnum wrapper; filled by the constructor and UpdateDefaults, and
        /// GetDefaultValue returns null for a key not present here.
        /// </summary>
        private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> defaultsMap;

        // Keep track of properties whose value has been explicitly set by the user.
        private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> propertyModifiedMap;

        // Keep track of the edges added to the Settings
        // If the user directly adds an edge to the settings -> edge is explicit (true)
        // If the user uses the face command bar -> edge is implicit (false)
        private Dictionary<IMoniker<INominalEdge>, bool> edgeDictionary; 

        /// <summary>
        /// Assigned once in the static constructor and returned by UpdateWorkerKey.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey DefinitionUpdateWorkerKey;
                
        
        /// <summary>
        /// Parameters go to the base; the defaults are copied into defaultsMap, each default key
        /// starts as not modified by the user, and each edge given here is marked explicit. For
        /// example, defaults {A, B} give propertyModifiedMap {A: false, B: false}.
        /// </summary>
        internal AnalysisMeshEdgeSettingsDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> parentEdges,
                                             ICollection<IMoniker<IEdgePoint>> vertices,
                                             IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap,
                                             double diagonal,
                                             IEnumerable<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> defaults)
            : base(parent, parameterMap)
        {
            this.vertices = new Set<IMoniker<IEdgePoint>>(vertices);
            this.edges = new Set<IMoniker<INominalEdge>>(parentEdges);
            this.bodyDiagonal = diagonal;
            this.defaultsMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();

            foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> pair in defaults)
            {
                // The cast converts to the wrapper key type; later lookups pass the plain enum
                // value and rely on its conversion to the same key type.
                var enumVal = (ExtensibleEnum<AnalysisMeshSettingsParameterType>)pair.Key;
                this.defaultsMap[enumVal] = pair.Value;
            }

            this.propertyModifiedMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();

            foreach (KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> pair in this.defaultsMap)
            {
                this.propertyModifiedMap[pair.Key] = false;
            }

            // Edges supplied at construction count as explicitly added, the same as adding them
            // directly to the settings.
            this.edgeDictionary = new Dictionary<IMoniker<INominalEdge>, bool>();

            foreach (IMoniker<INominalEdge> edgeMoniker in edges)
            {
                edgeDictionary[edgeMoniker] = true;
            }
        }

        /// <summary>
        /// Used by Clone; new Set instances are built, so adding or removing edges or vertices on
        /// the clone does not change the source's sets.
        /// </summary>
        protected AnalysisMeshEdgeSettingsDef(AnalysisMeshEdgeSettingsDef other)
            : base(other)
        {
            // Both the vertex set and the edge set are copied, for vertex and edge settings alike.
            if (!other.IsVertex)
            {
                this.edges = new Set<IMoniker<INominalEdge>>(other.edges);
                this.vertices = new Set<IMoniker<IEdgePoint>>(other.vertices);
            }
            
            if (other.IsVertex)
            {
                this.vertices = new Set<IMoniker<IEdgePoint>>(other.vertices);
                this.edges = new Set<IMoniker<INominalEdge>>(other.edges);
            }
            
            this.bodyDiagonal = other.bodyDiagonal;
            this.isSuppressed = other.isSuppressed;
            this.isVertex = other.isVertex;
            // The three maps have no value yet in this constructor, so they are passed by ref for
            // the helper to fill from the source.
            DictionaryHelper.CopyDictionaryOnto(other.defaultsMap, ref this.defaultsMap);
            DictionaryHelper.CopyDictionaryOnto(other.propertyModifiedMap, ref this.propertyModifiedMap);
            DictionaryHelper.CopyDictionaryOnto(other.edgeDictionary, ref this.edgeDictionary);
        }

        /// <summary>
        /// Narrows the base evaluation to the edge-settings type; the hard cast throws
        /// InvalidCastException if the base returns another type.
        /// </summary>
        public IAnalysisMeshEdgeSettings GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshEdgeSettings)base.GetEvaluation(context);
        }

        /// <summary>
        /// Each evaluation is built from the given context and this definition.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshEdgeSettings(context, this);
        }

        /// <summary>
        /// Cloning goes through the protected copy constructor.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshEdgeSettingsDef(this);
        }

        /// <summary>
        /// The key and the worker from CreateDefinitionUpdateWorker both come from
        /// DefaultDefinitionUpdateWorkerWithNoPostUpdate, so they stay consistent.
        /// </summary>
        static AnalysisMeshEdgeSettingsDef()
        {
            DefinitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefinitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Checks run in order: edges present, base update succeeds, something to apply, edges
        /// resolve, then vertices resolve. Each failure returns false; all but the vertex check
        /// also remove this definition from the settings cache.
        /// </summary>
        public override bool Update()
        {
            if (Edges == null || !Edges.Any())
            {
                AnalysisMeshEdgeSettings.RemoveSettingsCache(this);
                return false;
            }

            if (!base.Update())
            {
                AnalysisMeshEdgeSettings.RemoveSettingsCache(this);
                return false;
            }

            // A suppressed entry is kept even with no parameters; an unsuppressed entry with none
            // is dropped.
            if (!IsSuppressed && ParameterMap.IsEmpty())
            {
                AnalysisMeshEdgeSettings.RemoveSettingsCache(this);
                return false;
            }

            var doc = this.Document;
            var context = DocManager.Instance.GetContext(doc);

            if (this.Edges!= null && Edges.Any())
            {
                // All over the null checks is true only when every edge fails to resolve. For
                // example, with three edges of which one still resolves, the result is false and
                // the settings are kept.
                var anyDeadEdges = edges.Select(edgeMoniker => edgeMoniker.Resolve(context)).All(edge => edge == null);

                if (anyDeadEdges)
                {
                    AnalysisMeshEdgeSettings.RemoveSettingsCache(this);
                    return false;
                }
            }

            // Runs only for edge settings, not vertex settings, with both sets non-empty; if no
            // vertex resolves, the vertex set is emptied and false is returned while the cache
            // entry is left in place.
            if (Vertices != null && Vertices.Any() && 
                Edges != null && Edges.Any()
                && !isVertex)
            {
                var anyDeadVertices = vertices.Select(vertexMoniker => vertexMoniker.Resolve(context)).All(vertex => vertex == null);

                if (anyDeadVertices)
                {
                    vertices.Clear();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fields are left unset here; SetObjectData fills them from the deserialized
        /// AnalysisMeshEdgeSettingsDef_v1 data.
        /// </summary>
        protected internal AnalysisMeshEdgeSettingsDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// SetType records AnalysisMeshEdgeSettingsDef_v1 as the type this data is read back into,
        /// and SetObjectData then copies that type's fields onto this object.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("edges", edges.ToArray());
            info.AddValue("vertices", vertices.ToArray());
            info.AddValue("isSuppressed", isSuppressed);
            info.AddValue("isVertex", isVertex);
            info.AddValue("bodyDiagonal", bodyDiagonal);
            info.AddValue("defaultsMap", defaultsMap.Create());
            info.AddValue("propertyModifiedMap", this.propertyModifiedMap.Create());
            info.AddValue("edgeDictionary", this.edgeDictionary.Create());
            DeserializationProxy.SetType(info, typeof(AnalysisMeshEdgeSettingsDef_v1));
        }

        /// <summary>
        /// Null data leaves the object as it is.
        /// </summary>
        internal void SetObjectData(AnalysisMeshEdgeSettingsDef_v1 data)
        {
            if (data == null)
                return;

            // The sets are replaced, not merged, with the stored monikers.
            this.edges = new Set<IMoniker<INominalEdge>>();
            foreach (var item in data.edges)
                this.edges.Add(item);
            this.vertices = new Set<IMoniker<IEdgePoint>>();
            foreach (var item in data.vertices)
                this.vertices.Add(item);
            this.bodyDiagonal = data.bodyDiagonal;
            isSuppressed = data.isSuppressed;
            isVertex = data.isVertex;
            DictionaryHelper.CopyDictionaryOnto(data.defaultsMap, ref this.defaultsMap);
            DictionaryHelper.CopyDictionaryOnto(data.propertyModifiedMap, ref this.propertyModifiedMap);
            DictionaryHelper.CopyDictionaryOnto(data.edgeDictionary, ref this.edgeDictionary);

            // This is to update to new schema to preserve old behavior.  Previously, suppressing an edge would suppress it
            // regardless of how it was sent to settings.  With the edge dictionary we are tracking how that edge was sent
            // to settings so we can decide how it will interact with the new smart post suppression tools.
            if (this.edgeDictionary.Any() == false && this.isSuppressed)
            {
                // For example, old suppressed data with edges E1 and E2 and no dictionary gets E1:
                // true and E2: true, so both stay explicitly suppressed; old unsuppressed data
                // keeps an empty dictionary.
                foreach (var moniker in edges)
                {
                    edgeDictionary.AddUnique(new KeyValuePair<IMoniker<INominalEdge>, bool>(moniker, true));
                }
            }
        }
        #region IAnalysisMeshSettings and IAnalysisMeshEdgeSettings Implementation

        public bool IsSuppressed
        {
            get { return isSuppressed; }
            set { isSuppressed = value; }
        }

        public bool IsVertex
        {
            get { return isVertex; }
            set { isVertex = value; }
        }

        public ICollection<IMoniker<INominalEdge>> Edges
        {
            get { return this.edges; }
            // Assignment is rejected; change the set through AddEdges or RemoveEdgesFromSettings
            // so Backup and the cache update run.
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// AddUnique skips edges already present, but the cache update receives the full input as
        /// added edges and nothing as removed. The edge dictionary is not touched here;
        /// UpdateEdgeDictionary records whether edges are explicit.
        /// </summary>
        public void AddEdges(ICollection<IMoniker<INominalEdge>> edgeMonikers)
        {
            Backup();
            foreach (var edgeMoniker in edgeMonikers)
            {
                this.edges.AddUnique(edgeMoniker);
            }

            AnalysisMeshEdgeSettings.UpdateSettingsCache(this, edgeMonikers, EmptyCollection<IMoniker<INominalEdge>>.Default);
        }

        public ICollection<IMoniker<IEdgePoint>> Vertices
        {
            get { return this.vertices; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Same pattern as AddEdges: duplicates are skipped in the set, and the whole input list
        /// goes to the cache as added vertices.
        /// </summary>
        public void AddVertices(ICollection<IMoniker<IEdgePoint>> pointMonikers)
        {
            Backup();
            foreach (var pointMoniker in pointMonikers)
            {
                this.vertices.AddUnique(pointMoniker);
            }

            AnalysisMeshEdgeSettings.UpdateSettingsCache(this, pointMonikers, EmptyCollection<IMoniker<IEdgePoint>>.Default);
        }

        /// <summary>
        /// Values within Accuracy.EqualLengths tolerance of the current one return early, so no
        /// Backup is taken for negligible changes.
        /// </summary>
        public double BodyDiagonal
        {
            get { return this.bodyDiagonal; }
            set
            {
                if (Accuracy.EqualLengths(value, bodyDiagonal))
                    return;

                Backup();
                this.bodyDiagonal = value;
            }
        }

        /// <summary>
        /// Returns null when the parameter has no current value.
        /// </summary>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            if (!this.ParameterMap.TryGetValue(parameterType, out var val))
                return null;

            return val;
        }

        /// <summary>
        /// Builds a new dictionary keyed by the plain enum type, so callers' changes do not reach
        /// ParameterMap.
        /// </summary>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            return this.ParameterMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            if (!this.defaultsMap.TryGetValue(parameterType, out var val))
                return null;

            return val;
        }

        /// <summary>
        /// Unlike RemoveVerticesFromSettings, this empties the set without updating the settings
        /// cache.
        /// </summary>
        public void ClearVertices()
        {
            Backup();
            vertices.Clear();
            Vertices.Clear();
        }

        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            return this.defaultsMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Checks if the given edge is explicitly added to edge settings
        /// </summary>
        /// <param name="edge">Edge to check if explicit</param>
        /// <returns>true if this edge was explicitly sent to edge settings</returns>
        public bool IsEdgeExplicitSuppressed(INominalEdge edge)
        {
            // The edge's own moniker is looked up first, then its master edge's moniker. For
            // example, an occurrence edge with no entry whose master is recorded as true returns
            // true; the result is false if neither is recorded or the master's document is not a
            // Document.
            INominalEdge topLevelEdge = Occurrence.GetMaster(edge);

            if (!(topLevelEdge.Definition.Document is Document doc))
                return false;

            var context = DocManager.Instance.GetContext(doc);
            var edgeMoniker = edge.GetTargetMoniker(context);

            if (this.edgeDictionary.Keys.Contains(edgeMoniker))
                return this.edgeDictionary[edgeMoniker];

            var masterEdgeMoniker = topLevelEdge.GetTargetMoniker(context);

            return this.edgeDictionary.Keys.Contains(masterEdgeMoniker) && this.edgeDictionary[masterEdgeMoniker];
        }

        /// <summary>
        /// updates the edge dictionary with the state of how the edges were added to the settings
        /// </summary>
        /// <param name="edges">list of edges to update</param>
        /// <param name="isExplicit">the state of how the edges were added to the settings</param>
        public void UpdateEdgeDictionary(ICollection<INominalEdge> edges, bool isExplicit)
        {
            // Backup runs before the document check, so an early return still leaves a backup. The
            // context comes from the first edge's master document and is used for every edge.
            Backup();

            var topLevelEdge = Occurrence.GetMaster(edges.FirstOrDefault());

            if (!(topLevelEdge.Definition.Document is Document doc))
                return;

            var context = DocManager.Instance.GetContext(doc);

            foreach (var edge in edges)
            {
                var edgeMoniker = edge.GetTargetMoniker(context);

                // Both branches store isExplicit, so an existing entry is overwritten and a
                // missing one is added.
                if (!edgeDictionary.Keys.Contains(edgeMoniker))
                {
                    this.edgeDictionary[edgeMoniker] = isExplicit;
                }
                else
                {
                    this.edgeDictionary[edgeMoniker] = isExplicit;
                }
            }
        }

        public void RemoveFromEdgeDictionary(ICollection<INominalEdge> edges)
        {
            // The context is taken from the first edge's master, as in UpdateEdgeDictionary;
            // monikers with no entry are ignored.
            Backup();

            var topLevelEdge = Occurrence.GetMaster(edges.FirstOrDefault());

            if (!(topLevelEdge.Definition.Document is Document doc))
                return;

            var context = DocManager.Instance.GetContext(doc);

            foreach (var edge in edges)
            {
                var edgeMoniker = edge.GetTargetMoniker(context);

                if (this.edgeDictionary.Keys.Contains(edgeMoniker))
                {
                    this.edgeDictionary.Remove(edgeMoniker);
                }
            }
        }

        /// <summary>
        /// Existing defaults are overwritten and new keys added; propertyModifiedMap gets no entry
        /// for new keys.
        /// </summary>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            Backup();

            foreach (var pair in newDefaults)
            {
                var enumVal = (ExtensibleEnum<AnalysisMeshSettingsParameterType>)pair.Key;
                this.defaultsMap[enumVal] = pair.Value;
            }
        }

        /// <summary>
        /// Sets whether a certain property was modified by the user. Has no affect on actual value of the property.
        /// </summary>
        /// <param name="parameterType">Specifies which property to set the flag for</param>
        /// <param name="setFlag">If true, indicates the property was explicitly set by the user. If false, indicates the user did not explicitly
        /// set the property before.</param>
        public void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag)
        {
            // Only keys already in the map take setFlag; an unknown key is stored as false. For
            // example, with X absent, SetPropertyModifiedByUser(X, true) stores X: false, and a
            // second identical call stores X: true.
            Backup();

            if (this.propertyModifiedMap.ContainsKey(parameterType))
                this.propertyModifiedMap[parameterType] = setFlag;
            else
                this.propertyModifiedMap[parameterType] = false;
        }

        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            // A key with no entry counts as not modified.
            return this.propertyModifiedMap.TryGetValue(parameterType, out var val) && val;
        }

        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            // Lists only the keys whose flag is true, converted back to the plain enum type.
            get { return this.propertyModifiedMap.Where(entry => entry.Value).Select(entry => entry.Key).Select(value => (AnalysisMeshSettingsParameterType)value).ToList(); }
        }

        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            // Lists every parameter that currently has a value in ParameterMap.
            get { return this.ParameterMap.Select(entry => entry.Key).Select(value => (AnalysisMeshSettingsParameterType)value).ToList(); }
        }

        /// <summary>
        /// Edges are removed from the set and reported to the cache as removed; their
        /// edge-dictionary entries remain until RemoveFromEdgeDictionary is called.
        /// </summary>
        public void RemoveEdgesFromSettings(ICollection<IMoniker<INominalEdge>> edgesToRemove)
        {
            Backup();
            edges.RemoveRange(edgesToRemove);

            AnalysisMeshEdgeSettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<INominalEdge>>.Default, edgesToRemove);
        }

        /// <summary>
        /// Same pattern as RemoveEdgesFromSettings, for vertices.
        /// </summary>
        public void RemoveVerticesFromSettings(ICollection<IMoniker<IEdgePoint>> verticesToRemove)
        {
            Backup();
            vertices.RemoveRange(verticesToRemove);

            AnalysisMeshEdgeSettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<IEdgePoint>>.Default, verticesToRemove);
        }

        public void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            Backup();
            // Only parameters that currently have a value are passed to RemoveParameter; the
            // others in the list are skipped.
            foreach (var item in propertyList.Where(item => this.ParameterMap.ContainsKey(item)))
            {
                this.RemoveParameter(item);
            }
        }

        /// <summary>
        /// One Backup covers the whole list; each pair is added straight to ParameterMap, and the
        /// user-modified flags are left unchanged.
        /// </summary>
        public void AddPropertyListToMap(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
        {
            Backup();
            foreach (var item in propertyList)
            {
                this.ParameterMap.Add(item.Key, item.Value);
            }
        }
        #endregion
    }
}
