/*
 * Holds the analysis mesh settings definition for a set of parts: the part monikers, a part
 * diagonal, the current parameter values (kept in the base ParameterMap), the defaults, and a
 * per-parameter flag for user changes. It also keeps a snapshot of values and flags for each mesh
 * context, so switching contexts keeps settings instead of discarding them. SwitchMeshingContext
 * stores the current state under the old context through CacheMeshingContext. It then calls
 * ResumeCachedMeshingContext, which restores the new context's snapshot or rebuilds one from the
 * defaults with every flag false. GetObjectData flattens the dictionaries into arrays for the v1
 * serialization type, and SetObjectData reads that data back, rewriting legacy entries first.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;

    /// <summary>
    /// Analysis mesh settings for each part.
    /// </summary>
    [Serializable]
    public class AnalysisMeshPartSettingsDef : ObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>,
        IAnalysisMeshPartSettingsDef
    {
        /// <summary>
        /// Monikers of the parts these settings apply to; Update resolves them against the document
        /// and treats the definition as dead when none of them resolves.
        /// </summary>
        private OblaLio.Collections.Set<IMoniker<IPart>> parts;
        /// <summary>
        /// Overall part size; the PartDiagonal setter compares new values against it with a length
        /// tolerance rather than exact equality.
        /// </summary>
        private double partDiagonal;
        /// <summary>
        /// Default value per parameter, used to seed any context that has no cached snapshot;
        /// lookups with a plain AnalysisMeshSettingsParameterType work because it converts
        /// implicitly to the ExtensibleEnum key.
        /// </summary>
        private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> defaultsMap;
        /// <summary>
        /// User-modified flag per parameter; a missing key reads as false in
        /// GetPropertyModifiedByUser, just like an explicit false.
        /// </summary>
        private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> propertyModifiedMap;

        // Cached context specific information.
        private ExtensibleEnum<MeshContext> currentContext;
        /// <summary>
        /// Snapshot of ParameterMap taken per context by CacheMeshingContext, keyed by the context
        /// it was stored under.
        /// </summary>
        private Dictionary<ExtensibleEnum<MeshContext>,
            System.Collections.Generic.IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>,
            IFlexibleParameterValue>> cachedContextPropertyValuesMap;
        /// <summary>
        /// Snapshot of propertyModifiedMap per context, filled in step with the value snapshots.
        /// </summary>
        private Dictionary<ExtensibleEnum<MeshContext>,
            System.Collections.Generic.IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>
            cachedContextPropertyModifiedMap;

        /// <summary>
        /// The current values go to the base class, while the defaults are loaded by indexer
        /// assignment, so if the same key appears twice in defaults the later value wins.
        /// </summary>
        internal AnalysisMeshPartSettingsDef(IPartDef parent, ICollection<IMoniker<IPart>> parts,
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap, double diagonal,
            IEnumerable<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> defaults)
            : base(parent, parameterMap)
        {
            this.parts = new OblaLio.Collections.Set<IMoniker<IPart>>(parts);
            this.partDiagonal = diagonal;
            this.defaultsMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();
            foreach (var pairs in defaults)
            {
                this.defaultsMap[pairs.Key] = pairs.Value;
            }

            // Flags are seeded only from the default keys, not from parameterMap, so a parameter
            // with no default starts without a flag entry, and SetPropertyModifiedByUser can only
            // store false for it.
            this.propertyModifiedMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();
            foreach (var pairs in this.defaultsMap)
            {
                this.propertyModifiedMap[pairs.Key] = false;
            }

            // A new definition starts in AutoDetect with empty caches, so the first resume of any
            // other context falls back to the defaults.
            this.currentContext = MeshContext.AutoDetect;
            this.cachedContextPropertyValuesMap = new Dictionary<ExtensibleEnum<MeshContext>, IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>();
            this.cachedContextPropertyModifiedMap = new Dictionary<ExtensibleEnum<MeshContext>, IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>();
        }

        /// <summary>
        /// Copy constructor used by Clone; it takes the parts, diagonal, defaults, flags, current
        /// context and both per-context caches from the source definition.
        /// </summary>
        protected AnalysisMeshPartSettingsDef(AnalysisMeshPartSettingsDef other)
            : base(other)
        {
            this.parts = new OblaLio.Collections.Set<IMoniker<IPart>>(other.parts);
            this.partDiagonal = other.partDiagonal;
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                other.defaultsMap as ICollection<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>,
                ref this.defaultsMap);

            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                other.propertyModifiedMap as ICollection<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>,
                ref this.propertyModifiedMap);

            this.currentContext = other.currentContext;
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                other.cachedContextPropertyValuesMap as ICollection<KeyValuePair<ExtensibleEnum<MeshContext>, IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>>,
                ref this.cachedContextPropertyValuesMap);

            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                other.cachedContextPropertyModifiedMap as ICollection<KeyValuePair<ExtensibleEnum<MeshContext>, IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>>,
                ref this.cachedContextPropertyModifiedMap);
        }

        #region OverridenMethods

        /// <summary>
        /// Narrows the base evaluation to the settings type; the cast holds because
        /// CreateEvaluation below always builds an AnalysisMeshPartSettings.
        /// </summary>
        public new IAnalysisMeshPartSettings GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshPartSettings)base.GetEvaluation(context);
        }
        /// <summary>
        /// Sealed so no subclass can return a different evaluation type and break the cast in
        /// GetEvaluation.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshPartSettings(context, this);
        }
        /// <summary>
        /// Clones through the copy constructor, so a clone carries the cached contexts and current
        /// context along with the values.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshPartSettingsDef(this);
        }

        #endregion

        #region DefUpdateWorkerMethods

        /// <summary>
        /// Update worker key of the default worker without post-update.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey DefinitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Uses the default update worker without a post-update step; the matching static key is
        /// returned by UpdateWorkerKey.
        /// </summary>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Returns the static key of that same worker type, so the key and the worker created above
        /// stay consistent.
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return DefinitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false when the base update fails or when no part resolves in the document's
        /// context; in both cases it first drops the evaluation's settings cache for this
        /// definition.
        /// </summary>
        public override bool Update()
        {
            if(base.Update() == false)
            {
                AnalysisMeshPartSettings.RemoveSettingsCache(this);
                return false;
            }

            var document = base.Document;
            var nomContext = OblaLio.DocManager.Instance.GetContext(document);

            // All is true on an empty sequence, so a definition with zero parts also fails here,
            // as does one where, for example, both of its two monikers resolve to null.
            if(parts.Select(partMoniker => partMoniker.Resolve(nomContext)).All(nomPart => nomPart == null))
            {
                AnalysisMeshPartSettings.RemoveSettingsCache(this);
                return false;
            }
            return true;
        }
        #endregion

        #region ISerializableMethods

        /// <summary>
        /// For deserialization purposes.
        /// </summary>
        /// <param name="proxy"></param>
        protected internal AnalysisMeshPartSettingsDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Writes the parts as an array, the maps as pair arrays, and the current context; the
        /// nested caches are flattened one level at a time.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("parts", this.parts.ToArray());
            info.AddValue("partDiagonal", this.partDiagonal);
            info.AddValue("defaultsMap", this.defaultsMap.Create());
            info.AddValue("propertyModifiedMap", this.propertyModifiedMap.Create());
            info.AddValue("currentContext", this.currentContext);

            // Each context's inner dictionary is converted to a pair array first, then the outer
            // dictionary of context to array is converted, because the serializer is given arrays
            // and not dictionaries.
            Dictionary<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]> valueMap =
                new Dictionary<ExtensibleEnum<MeshContext>, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>[]>();
            foreach (var pairs in this.cachedContextPropertyValuesMap)
            {
                valueMap[pairs.Key] = pairs.Value.Create();
            }
            info.AddValue("cachedContextPropertyValuesMap", valueMap.Create());

            Dictionary<ExtensibleEnum<MeshContext>,
                KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>
                modifiedMap = new Dictionary<ExtensibleEnum<MeshContext>,
                KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>[]>();
            foreach (var pairs in this.cachedContextPropertyModifiedMap)
            {
                modifiedMap[pairs.Key] = pairs.Value.Create();
            }
            info.AddValue("cachedContextPropertyModifiedMap", modifiedMap.Create());

            // Stored type is set to the v1 proxy, so reading the stream builds that proxy, whose
            // data is later handed to SetObjectData.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.AnalysisMeshPartSettingsDef_v1));
        }

        /// <summary>
        /// A null argument returns at once and leaves every field as the proxy constructor left it;
        /// otherwise the parts set is rebuilt from the stored monikers.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.AnalysisMeshPartSettingsDef_v1 data)
        {
            if (data == null)
                return;

            this.parts = new OblaLio.Collections.Set<IMoniker<IPart>>();
            foreach(var moniker in data.parts)
            {
                this.parts.Add(moniker);
            }

            this.partDiagonal = data.partDiagonal;

            // Extensible type workaround for existing files.
            List<Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>> defaultMapUpdateList =
                new List<Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>>();
            // Replacements are gathered as index and new pair, then written back into
            // data.defaultsMap after the scan, before it is copied into this object.
            for (int counter = 0; counter < data.defaultsMap.Length; ++counter)
            {
                KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> parameterContainer =
                    data.defaultsMap.GetMemberByIndex(counter);
                // Any stored SolidElementShape default that is not Hexahedral is replaced with a
                // new Hexahedral integer value. The stored value must be a
                // FlexibleIntegerParameterValue, or the cast throws.
                if (parameterContainer.Key.Serialize() == "SolidElementShape")
                {
                    var flexibleElementShape = (FlexibleIntegerParameterValue)parameterContainer.Value;
                    if (flexibleElementShape.Value != (int)ElementShapeType.Hexahedral)
                    {
                        FlexibleIntegerParameterValue overriddenValue = new FlexibleIntegerParameterValue((int)ElementShapeType.Hexahedral);
                        defaultMapUpdateList.Add(new Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>(counter,
                            new KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>(
                                AnalysisMeshSettingsParameterType.SolidElementShape, overriddenValue)));
                    }
                }

                // A key that no longer maps to a known enum value but serializes as
                // LoopRemovalTolerance is rewritten to GeometryLoopRemovalTolerance, keeping its
                // stored value. A key cannot be both this and SolidElementShape, so each index
                // gets at most one replacement.
                if (parameterContainer.Key.HasUnknownValue)
                {
                    if (parameterContainer.Key.Serialize() == "LoopRemovalTolerance")
                    {
                        defaultMapUpdateList.Add(new Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>(counter,
                                new KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>(
                                    AnalysisMeshSettingsParameterType.GeometryLoopRemovalTolerance, data.defaultsMap[counter].Value)));
                    }
                }
            }
            if (defaultMapUpdateList.Any())
            {
                foreach (var replacement in defaultMapUpdateList)
                {
                    data.defaultsMap[replacement.Item1] = replacement.Item2;
                }
            }

            List <Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>> propertyModifiedMapUpdateList =
                new List<Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>>();
            // Applies the same LoopRemovalTolerance rename to the user-modified flags, so a flag
            // stays paired with its renamed default.
            for (int counter = 0; counter < data.propertyModifiedMap.Length; ++counter)
            {
                KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> parameterContainer =
                    data.propertyModifiedMap.GetMemberByIndex(counter);
                if (parameterContainer.Key.HasUnknownValue)
                {
                    if (parameterContainer.Key.Serialize() == "LoopRemovalTolerance")
                    {
                        propertyModifiedMapUpdateList.Add(new Tuple<int, KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>(counter,
                                new KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>(
                                    AnalysisMeshSettingsParameterType.GeometryLoopRemovalTolerance, data.propertyModifiedMap[counter].Value)));
                    }
                }
            }
            if (propertyModifiedMapUpdateList.Any())
            {
                foreach (var replacement in propertyModifiedMapUpdateList)
                {
                    data.propertyModifiedMap[replacement.Item1] = replacement.Item2;
                }
            }

            // End of extensible type workaround.

            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                data.defaultsMap as ICollection<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>,
                ref this.defaultsMap);

            // Together with the defaults copy just above, this puts the rewritten stored entries
            // into this object's maps.
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                data.propertyModifiedMap as ICollection<KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>,
                ref this.propertyModifiedMap);

            // The stored context is restored exactly as written, so the values in ParameterMap and
            // this context stay in agreement after loading.
            this.currentContext = data.currentContext;

            // The proxy constructor leaves these fields unassigned, so after deserialization they
            // are null until created here. Once created, they stay empty when the stream has no
            // caches.
            if (this.cachedContextPropertyValuesMap == null)
                this.cachedContextPropertyValuesMap = new Dictionary<ExtensibleEnum<MeshContext>,
                    IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>();
            if (this.cachedContextPropertyModifiedMap == null)
                this.cachedContextPropertyModifiedMap = new Dictionary<ExtensibleEnum<MeshContext>,
                    IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>();
            // The inner null test is always false after the step above, so this path clears any
            // existing entries and then refills them from the stream.
            if (data.cachedContextPropertyValuesMap != null)
            {
                if (this.cachedContextPropertyValuesMap == null)
                {
                    this.cachedContextPropertyValuesMap = new Dictionary<ExtensibleEnum<MeshContext>,
                        IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>>();
                }
                else
                {
                    this.cachedContextPropertyValuesMap.Clear();
                }

                // Each stored context gets its own new dictionary filled from the stored pairs, so
                // contexts do not share one map instance.
                foreach (var pairs in data.cachedContextPropertyValuesMap)
                {
                    var map = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();

                    OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                        pairs.Value, ref map);
                    this.cachedContextPropertyValuesMap[pairs.Key] = map;
                }
            }
            
            if (data.cachedContextPropertyModifiedMap != null)
            {
                if (this.cachedContextPropertyModifiedMap == null)
                {
                    this.cachedContextPropertyModifiedMap = new Dictionary<ExtensibleEnum<MeshContext>,
                        IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>>();
                }
                else
                {
                    this.cachedContextPropertyModifiedMap.Clear();
                }

                // Rebuilds the per-context flag snapshots the same way, one new dictionary per
                // stored context.
                foreach (var pairs in data.cachedContextPropertyModifiedMap)
                {
                    var map = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();

                    OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(
                        pairs.Value, ref map);
                    this.cachedContextPropertyModifiedMap[pairs.Key] = map;
                }
            }
        }
        #endregion

        #region IAnalysisMeshPartSettingsDef

        /// <summary>
        /// Returns the internal set itself; replacing the whole collection is not supported and
        /// throws.
        /// </summary>
        public ICollection<IMoniker<IPart>> Parts
        {
            get { return this.parts; }
            set { throw new NotSupportedException(); }
        }

        public double PartDiagonal
        {
            get { return this.partDiagonal; }
            set
            {
                // A value equal to the current diagonal within the length tolerance is ignored, so
                // no Backup is recorded for a change that does nothing.
                if(OblaLio.Geometry.Accuracy.EqualLengths(value, this.partDiagonal) == true)
                    return;

                // Backup is taken before the field changes, so undo restores the old diagonal.
                this.Backup();

                this.partDiagonal = value;
            }
        }

        /// <summary>
        /// Get the parameter value that the part is using.
        /// </summary>
        /// <param name="parameterType"></param>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            // Reads the live value from the base ParameterMap; a parameter with no entry returns
            // null instead of throwing.
            IFlexibleParameterValue value;
            if (!this.ParameterMap.TryGetValue(parameterType, out value))
                return null;
            return value;
        }

        /// <summary>
        /// Get all of the parameter values that the part is using.
        /// </summary>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            // Returns a new dictionary with keys cast back to the plain enum, so callers cannot
            // change ParameterMap through the result.
            return ParameterMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Get the parameter default values for the current meshing context.
        /// </summary>
        /// <param name="parameterType"></param>
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            IFlexibleParameterValue value;
            // Returns null for a parameter that has no default.
            if (!this.defaultsMap.TryGetValue(parameterType, out value))
                return null;
            return value;
        }

        /// <summary>
        /// Get all of the parameter default values for the current meshing context.
        /// </summary>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            // Returns a new dictionary of the defaults; changing it does not alter defaultsMap.
            return defaultsMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Update the parameter default values for the current meshing context.
        /// </summary>
        /// <param name="newDefaults"></param>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            // Merges into the defaults: keys not in newDefaults keep their old value. Current
            // values, flags and cached snapshots are untouched, so only a context resumed later
            // without a snapshot sees the new defaults.
            this.Backup();
            foreach (var pairs in newDefaults)
            {
                this.defaultsMap[pairs.Key] = pairs.Value;
            }
        }

        /// <summary>
        /// Mark a parameter as modified by the user or not.
        /// </summary>
        /// <param name="parameterType"></param>
        /// <param name="setFlag"></param>
        public void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag)
        {
            // Backup is recorded even when the flag does not change.
            this.Backup();

            // Only a parameter that already has a flag entry takes setFlag. For any other
            // parameter, even with setFlag true, an entry of false is added, so
            // GetPropertyModifiedByUser still returns false for it.
            if (this.propertyModifiedMap.ContainsKey(parameterType))
                this.propertyModifiedMap[parameterType] = setFlag;
            else
                this.propertyModifiedMap[parameterType] = false;
        }

        /// <summary>
        /// Query whether a parameter was modified by the user.
        /// </summary>
        /// <param name="parameterType"></param>
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            bool returnValue;
            // An absent key and a stored false both give false.
            return this.propertyModifiedMap.TryGetValue(parameterType, out returnValue) && returnValue;
        }

        /// <summary>
        /// Returns a list of settings which the user had changed.
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get
            {
                // Builds a new list of the parameters whose flag is true; the list does not follow
                // later flag changes.
                return propertyModifiedMap.Where(entry => entry.Value).Select(entry => entry.Key).Select((ExtensibleEnum<AnalysisMeshSettingsParameterType> value) => (AnalysisMeshSettingsParameterType)value).ToList();
            }
        }

        /// <summary>
        /// Get the current meshing context.
        /// </summary>
        public MeshContext CurrentMeshContext
        {
            // Casts the stored extensible context back to the plain MeshContext enum.
            get { return (MeshContext)this.currentContext; }
        }

        /// <summary>
        /// Switch the current context from oldContext to newContext without discarding any settings.
        /// </summary>
        /// <param name="oldContext"></param>
        /// <param name="newContext"></param>
        public void SwitchMeshingContext(MeshContext oldContext, MeshContext newContext)
        {
            // Does nothing when the two contexts are equal or the definition is already in
            // newContext. The snapshot is stored under the oldContext argument, not under
            // currentContext. For example, from AutoDetect, calling Switch(AutoDetect, X) stores
            // the current state under AutoDetect and then loads X.
            if (oldContext == newContext || this.currentContext == newContext)
                return;
            this.Backup();

            this.CacheMeshingContext(oldContext);
            this.ResumeCachedMeshingContext(newContext);
        }

        /// <summary>
        /// Cache current meshing context specific settings.
        /// </summary>
        public void CacheMeshingContext(MeshContext oldContext)
        {
            // Stores copies of the current values and flags under oldContext, replacing any
            // earlier snapshot for that context.
            this.Backup();

            var valueDictionary = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(this.ParameterMap, ref valueDictionary);
            this.cachedContextPropertyValuesMap[oldContext] = valueDictionary;

            var modifiedDictionary = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(this.propertyModifiedMap, ref modifiedDictionary);
            this.cachedContextPropertyModifiedMap[oldContext] = modifiedDictionary;
        }

        /// <summary>
        /// Resume context specific settings setting the new/cached one as the current context.
        /// </summary>
        public void ResumeCachedMeshingContext(MeshContext cachedContext)
        {
            this.Backup();

            // If no cached information found, use defaults.
            IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> valueDictionary;
            // With no snapshot for the context, the values start as a shallow copy of defaultsMap,
            // so later changes to them do not change the defaults dictionary.
            if (!this.cachedContextPropertyValuesMap.TryGetValue(cachedContext, out valueDictionary))
                valueDictionary = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>(this.defaultsMap);
            IDictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> modifiedDictionary;
            // With no flag snapshot, every default key gets a false flag, so a context seen for
            // the first time reports no user changes.
            if(!this.cachedContextPropertyModifiedMap.TryGetValue(cachedContext, out modifiedDictionary))
            {
                modifiedDictionary = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();
                foreach (var pair in this.defaultsMap)
                {
                    modifiedDictionary[pair.Key] = false;
                }
            }

            // Swaps the base ParameterMap for the chosen values before the flags are replaced, so
            // the values and flags come from the same snapshot or from the defaults.
            this.ReplaceParameters(new FlexibleParameterList<AnalysisMeshSettingsParameterType>(valueDictionary, true));
            // Clearing first keeps flags from the previous context from surviving for keys that
            // the new snapshot lacks.
            this.propertyModifiedMap.Clear();
            OblaLio.Collections.DictionaryHelper.CopyDictionaryOnto(modifiedDictionary, ref this.propertyModifiedMap);

            // The current context changes only after values and flags are in place, so
            // CurrentMeshContext then names the context they came from.
            this.currentContext = cachedContext;
        }
        #endregion
    }
}
