using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Serialization;


namespace OblaLio
{
    /// <summary>
    /// Class containing a map between a specified type and its corresponding <see cref="IFlexibleParameterValue"/>
    /// </summary>
    [Serializable]
    public class AnalysisMeshBodySettingsDef : ObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>,
        IAnalysisMeshBodySettingsDef
    {
        /// <summary>
        /// Gets the moniker objects corresponding to the bodies associated with this settings
        /// </summary>
        public ICollection<IMoniker<INominalBody>> Bodies
        {
            get { return bodies; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// The diagonal of the body bounding box when this settings object was either created or
        /// updated by the user
        /// </summary>
        public double BodyDiagonal
        {
            get { return bodyDiagonal; }
            set
            {
                // Lengths within the geometric tolerance count as unchanged, which avoids an undo
                // backup for a change too small to matter.
                if (Accuracy.EqualLengths(value, bodyDiagonal))
                    return;

                // Backup must run before the field changes so undo captures the old value. Every
                // mutator in this class follows that order.
                Backup();
                bodyDiagonal = value;
            }
        }

        /// <summary>
        /// Gets the value associated with the given type
        /// </summary>
        /// <param name="parameterType">The type for which the value is sought</param>
        /// <returns>Current value of the flexible parameter</returns>
        public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
        {
            IFlexibleParameterValue retVal;
            // Returns null rather than throwing when the type has no current value.
            return ParameterMap.TryGetValue(parameterType, out retVal) ? retVal : null;
        }

        /// <summary>
        /// Returns a dictionary of all the different current values
        /// </summary>
        /// <returns>Key-value pairs of all the current values</returns>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
        {
            // Each call builds a new dictionary, so editing the result does not change this
            // object's current values.
            return ParameterMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Gets the default value corresponding to the parameter type
        /// </summary>
        /// <param name="parameterType"><see cref="AnalysisMeshSettingsParameterType"/></param>
        /// <returns>The default flexible parameter associated with the type</returns>
        public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
        {
            IFlexibleParameterValue retVal;
            // Returns null rather than throwing when the type has no default.
            return defaultsMap.TryGetValue(parameterType, out retVal) ? retVal : null;
        }

        /// <summary>
        /// Returns a dictionary of all the different default values
        /// </summary>
        /// <returns>Key-value pairs of all the default values</returns>
        public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
        {
            // Each call builds a new dictionary, so editing the result does not change the stored
            // defaults.
            return defaultsMap.ToDictionary(pair => (AnalysisMeshSettingsParameterType)pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// Replaces all default values with the new set of values
        /// </summary>
        /// <param name="newDefaults">The new default values</param>
        public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
        {
            Backup();
            foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> entry in newDefaults)
            {
                // Defaults are merged, not replaced. Keys missing from newDefaults keep their old
                // values, and the user-modified flags are untouched.
                this.defaultsMap[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Set a flag whether a property has been overidden by the user
        /// </summary>
        /// <param name="parameterType">The type for which the flag is set/reset.
        /// If this is an invalid type this method will silently fail</param>
        /// <param name="setFlag">The value of the flag</param>
        public void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag)
        {
            Backup();
            // Only a type already present in the map takes the given flag. An unknown type is
            // added with false whatever setFlag says, so a type gains a user-modified flag of true
            // only if it was seeded beforehand, for example from the defaults in the constructor.
            if (propertyModifiedMap.ContainsKey(parameterType))
                propertyModifiedMap[parameterType] = setFlag;
            else
                propertyModifiedMap[parameterType] = false;
        }

        /// <summary>
        /// Determines whether a property has been modified by the user.
        /// </summary>
        /// <param name="parameterType">Returns false if the type is not found</param>
        /// <returns>True if the property has been modified by the user</returns>
        public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
        {
            // A missing type reads as not modified.
            return propertyModifiedMap.TryGetValue(parameterType, out var retVal) && retVal;
        }

        /// <summary>
        /// Returns a list of flexible properties that have been modifed by the user, if any
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser
        {
            get
            {
                return
                    propertyModifiedMap.Where(entry => entry.Value)
                        .Select(entry => entry.Key)
                        .Select(value => (AnalysisMeshSettingsParameterType)value)
                        .ToList();
            }
        }

        /// <summary>
        /// Returns a list of flexible properties that are candidates for resetting the DOM structure defaults
        /// into the DM UI and prepare to reimpose the same DM defaults onto the DOM. 
        /// </summary>
        public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset
        {
            get
            {
                return
                    ParameterMap.Select(entry => entry.Key)
                        .Select(value => (AnalysisMeshSettingsParameterType)value)
                        .ToList();
            }
        }

        /// <summary>
        /// Removes the ACIS bodies corresponding to the <see cref="INominalBody"/>'s in the collection
        /// from the settings object
        /// </summary>
        /// <param name="nomBodies">Nominal bodies corresponding to the ACIS bodies to remove</param>
        public void RemoveBodiesFromSettings(ICollection<IMoniker<INominalBody>> nomBodies)
        {
            Backup();
            bodies.RemoveRange(nomBodies);
            // The cache is told about removals only. The empty collection stands for the bodies
            // added, so the cached body-to-settings mapping stays in step with the set of bodies.
            AnalysisMeshBodySettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<INominalBody>>.Default, nomBodies);
        }

        /// <summary>
        /// Removes a collection of properties from the ParameterMap. This will not 
        /// remove the property from the base AnalysisMeshBody settings objec.
        /// </summary>
        /// <param name="propertyList">List of properties to remove</param>
        public void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList)
        {
            Backup();
            // Filtering first means types not in the map are ignored instead of being passed to
            // RemoveParameter.
            foreach (var item in propertyList.Where(item => ParameterMap.ContainsKey(item)))
            {
                RemoveParameter(item);
            }
        }

        /// <summary>
        /// Adds a property list into the parameter map. This method does not handle existing
        /// duplicate entries for the given property type. If a duplicate key is passed to this
        /// method it will throw an exception. It is the responsibility of the caller to check
        /// for duplicates and remove the property from the map and provide an updated list without
        /// any duplicates.
        /// </summary>
        /// <param name="propertyList">List of new properties to add</param>
        public void AddPropertyListToMap(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
        {
            Backup();
            foreach (var kvp in propertyList)
            {
                // Dictionary Add throws on a key that is already present. Any entries added before
                // the duplicate stay in the map, with the backup already taken.
                ParameterMap.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Copies all settings including the flexible enums of the other into the current one
        /// and retains them in memory. This method is exclusively used by the AnalysisMeshTool
        /// to reset properties that have been modified based on the default settings
        /// </summary>
        /// <param name="otherDef">Settings whose copy is needed</param>
        public void CopyAllSettings(IAnalysisMeshBodySettingsDef otherDef)
        {
            Backup();
            // Passing true to the parameter list copies the other map's entries. The parameter map
            // is replaced wholesale, but the user-modified flags are only ever set to true here
            // and never cleared, so a flag already true on this object stays true even if the
            // other object's is false.
            ReplaceParameters(new FlexibleParameterList<AnalysisMeshSettingsParameterType>(otherDef.ParameterMap, true));
            foreach (var value in otherDef.ListOfPropertiesModifiedByUser)
            {
                propertyModifiedMap[value] = true;
            }
        }

        /// <summary>
        /// Gets the sweep source faces associated with this AnalysisMesh settings
        /// </summary>
        public ICollection<IMoniker<INominalFace>> SweepSourceFaces
        {
            get { return sweepSourceFaces; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Adds a collections of sweep source faces to the settings object
        /// </summary>
        /// <param name="addFaces">Sweep source faces</param>
        public void AddSweepSourceFaces(ICollection<IMoniker<INominalFace>> addFaces)
        {
            Backup();
            // Adding sweep source faces replaces the existing set rather than extending it, unlike
            // the suppressed and protected edge methods, which accumulate.
            if (this.sweepSourceFaces.Count > 0) {
                sweepSourceFaces.Clear();
            }

            foreach (IMoniker<INominalFace> item in addFaces) {
                // AddUnique keeps the set free of duplicates if the input repeats a face.
                sweepSourceFaces.AddUnique(item);
            }
        }

        /// <summary>
        /// Gets the suppressed edges associated with this AnalysisMesh settings
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> SuppressedEdges
        {
            get { return suppressedEdges; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Adds monikers to edges that need to be suppressed
        /// </summary>
        /// <param name="edgeMonikers">Edge monikers to suppress the edges</param>
        public void AddSuppressedEdges(ICollection<IMoniker<INominalEdge>> edgeMonikers)
        {
            Backup();
            foreach (IMoniker<INominalEdge> item in edgeMonikers) {
                // AddUnique means suppressing an edge that is already suppressed has no further
                // effect.
                suppressedEdges.AddUnique(item);
            }

        }

        /// <summary>
        /// Removes edges that were previously suppressed
        /// </summary>
        /// <param name="edgeMonikers">Monikers to unsuppress the edges</param>
        public void UnsuppressEdges(ICollection<IMoniker<INominalEdge>> edgeMonikers)
        {
            Backup();
            suppressedEdges.RemoveRange(edgeMonikers);
        }

        /// <summary>
        /// Gets the protected edges associated with this AnalysisMesh settings
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> ProtectedEdges
        {
            get { return protectedEdges; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Adds monikers to edges that need to be protected
        /// </summary>
        /// <param name="edgeMonikers">Edge monikers to protect the edges</param>
        public void AddProtectedEdges(ICollection<IMoniker<INominalEdge>> edgeMonikers)
        {
            Backup();
            foreach (IMoniker<INominalEdge> item in edgeMonikers) {
                // AddUnique means protecting an edge that is already protected has no further
                // effect.
                protectedEdges.AddUnique(item);
            }
        }

        /// <summary>
        /// Removes edges that were previously protected
        /// </summary>
        /// <param name="edgeMonikers">Monikers to unprotect the edges</param>
        public void RemoveProtectedEdges(ICollection<IMoniker<INominalEdge>> edgeMonikers)
        {
            Backup();
            protectedEdges.RemoveRange(edgeMonikers);
        }


    #region Protected APIs

        internal AnalysisMeshBodySettingsDef(IPartDef parent, ICollection<IMoniker<INominalBody>> bodies,
            IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap,
            double diagonal, IEnumerable<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> defaults)
            : base(parent, parameterMap)
        {
            this.bodies = new Set<IMoniker<INominalBody>>(bodies);
            this.sweepSourceFaces = new Set<IMoniker<INominalFace>>();
            this.bodyDiagonal = diagonal;
            this.suppressedEdges = new Set<IMoniker<INominalEdge>>();
            this.protectedEdges = new Set<IMoniker<INominalEdge>>();
            this.defaultsMap = new System.Collections.Generic.Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();

            // A later duplicate key in the defaults overwrites the earlier one instead of
            // throwing.
            foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> kvp in defaults)
            {
                defaultsMap[kvp.Key] = kvp.Value;
            }

            this.propertyModifiedMap = new System.Collections.Generic.Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();
            // Every default type starts with a false user-modified flag. SetPropertyModifiedByUser
            // depends on this seeding to accept true for that type.
            foreach( var kvp in defaultsMap)
            {
                propertyModifiedMap[kvp.Key] = false;
            }
        }

        protected AnalysisMeshBodySettingsDef(AnalysisMeshBodySettingsDef other)
            : base(other)
        {
            // New sets are built so the clone and the source do not share mutable collections.
            // Changes to one are not seen through the other's collections.
            this.bodies = new Set<IMoniker<INominalBody>>(other.bodies);
            this.sweepSourceFaces = new Set<IMoniker<INominalFace>>(other.sweepSourceFaces);
            this.bodyDiagonal = other.bodyDiagonal;
            // The source may carry null edge sets, so the copy falls back to empty sets and never
            // holds a null.
            this.suppressedEdges = null == other.suppressedEdges ? new Set<IMoniker<INominalEdge>>() : new Set<IMoniker<INominalEdge>>(other.suppressedEdges);
            this.protectedEdges = null == other.protectedEdges ? new Set<IMoniker<INominalEdge>>() : new Set<IMoniker<INominalEdge>>(other.protectedEdges);
            DictionaryHelper.CopyDictionaryOnto(other.defaultsMap, ref defaultsMap);
            DictionaryHelper.CopyDictionaryOnto(other.propertyModifiedMap, ref propertyModifiedMap);
        }
        /// <summary>
        /// Gets a fully resolved evaluation for this definition.
        /// A successful update is required to get an evaluation
        /// </summary>
        /// <param name="context">This has no effect for this definition</param>
        /// <returns>An evaluation that can be used to query for settings</returns>
        public new IAnalysisMeshBodySettings GetEvaluation(IEvalContext context)
        {
            // The cast assumes the base evaluation was created by CreateEvaluation below, which
            // always returns AnalysisMeshBodySettings.
            return (IAnalysisMeshBodySettings)base.GetEvaluation(context);
        }

        /// <summary>
        /// Clone's this definition without update setings
        /// </summary>
        /// <returns>Clone of this definition</returns>
        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshBodySettingsDef(this);
        }

        /// <summary>
        /// Create the evaluation object for this definition
        /// </summary>
        /// <param name="context">The context in which the evaluation will be created</param>
        /// <returns>The new evaluation</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshBodySettings(context, this);
        }

        static readonly DefinitionUpdateWorkerKey DefinitionUpdateWorkerKey;

        /// <summary>
        /// Creates the <see cref="DefinitionUpdateWorker"/> for this definition
        /// </summary>
        /// <returns>The definition update worker</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // This worker must match the static key assigned in the static constructor, which is
            // reported by UpdateWorkerKey.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        static AnalysisMeshBodySettingsDef()
        {
            // The key is assigned once per type, so every instance reports the same update worker
            // key.
            DefinitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        /// <summary>
        /// Gets the update worker identifier, functionally equivalent to a GUID but serializable
        /// </summary>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return DefinitionUpdateWorkerKey;
            }
        }

        /// <summary>
        /// Performs an update of the definition
        /// </summary>
        /// <returns>Whether the update succeeded</returns>
        public override bool Update()
        {
            // Each failure path drops this definition from the settings cache before returning
            // false, so a failed update leaves no stale cached settings behind. Keep that pairing
            // when adding new failure checks.
            if (null == Bodies || !Bodies.Any())
            {
                AnalysisMeshBodySettings.RemoveSettingsCache(this);
                return false;
            }

            if (!base.Update())
            {
                AnalysisMeshBodySettings.RemoveSettingsCache(this);
                return false;
            }

            // A definition with no current parameters has nothing to apply, so it is treated as a
            // failed update, the same as having no bodies.
            if (this.ParameterMap.IsEmpty())
            {
                AnalysisMeshBodySettings.RemoveSettingsCache(this);
                return false;
            }

            IDocument doc = this.Document;
            IEvalContext evalContext = DocManager.Instance.GetContext(doc);

            // we wont check for the settings caches here as they will be lazily cached at a later stage
            // even if they are not initialized, we wont use them anyway

            if (this.bodies.Select(bodyMoniker => bodyMoniker.Resolve(evalContext)).All(nomBody => nomBody == null))
            {
                AnalysisMeshBodySettings.RemoveSettingsCache(this);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Given a nominal body moniker, attempts to give back the corresponding <see cref="IDesignBody"/> in the design.
        /// If the body is not in the design, it returns the survivors of the body from the object web.
        /// </summary>
        /// <param name="doc">Document that contains the body</param>
        /// <param name="nomBodyMoniker">Moniker of the nominal body</param>
        /// <returns>The corresponding design body from the design.
        /// Otherwise an enumerable set of survivors.
        /// Either collection can be empty if the corresponding design body could not be found</returns>
        private static IEnumerable<INominalBodyDef> GetOriginalOrSurvivors(IDocument doc, IMoniker<INominalBody> nomBodyMoniker)
        {
            List<INominalBodyDef> bodyDefList = new List<INominalBodyDef>();

            // Only BasicMoniker can be looked up by persistent id here. Any other moniker type
            // yields an empty list rather than an exception.
            BasicMoniker<INominalBody> moniker = nomBodyMoniker as BasicMoniker<INominalBody>;
            if (moniker == null)
            {
                return bodyDefList;
            }

            // Check if you can resolve the moniker to a body
            ObjectId id = doc.GetObjectId(moniker.Id);
            // The pattern match makes bodyDef usable only in the else branch. A missing
            // definition, one of another type, or one marked deleted all fall through to the
            // survivor lookup.
            if (!(doc.GetDefinition(id) is INominalBodyDef bodyDef) || bodyDef.IsDeleted) {
                // If the body is not found in the design that means that the top level object is a CompoundBody
                // Get the survivors from the object web and build a new moniker
                if (doc.HasSurvivors(nomBodyMoniker))
                {
                    IEnumerable<IMoniker> oldMonikers = doc.GetSurvivors(nomBodyMoniker);
                    foreach (IMoniker oldMoniker in oldMonikers)
                    {
                        // A survivor is skipped unless it is a BasicMoniker with a non-empty
                        // persistent id, and skipped again if that id maps to no object in this
                        // document, so the result may be empty even when survivors exist.
                        if (!(oldMoniker is BasicMoniker bodyMoniker) ||
                            bodyMoniker.Id == PersistentId.Empty)
                        {
                            continue;
                        }
                        ObjectId idSurvivor = doc.GetObjectId(bodyMoniker.Id);
                        if (idSurvivor == ObjectId.Empty)
                        {
                            continue;
                        }

                        if (doc.GetDefinition(idSurvivor) is INominalBodyDef survivorDef)
                        {
                            bodyDefList.Add(survivorDef);
                        }
                    }
                }
            }
            else
            {
                bodyDefList.Add(bodyDef);
            }
            return bodyDefList;
        }

        #endregion

        /// <summary>
        /// Fields stay unset until SetObjectData runs with the proxy's data.
        /// </summary>
        protected internal AnalysisMeshBodySettingsDef(IDeserializationProxy proxy)
            : base(proxy)
        {
            // empty ctor for de-serialization
        }


        /// <summary>
        /// Gets the serialization data from this object
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("bodies", bodies.ToArray());
            info.AddValue("bodyDiagonal", bodyDiagonal);
            info.AddValue("defaultsMap", defaultsMap.Create());
            info.AddValue("propertyModifiedMap", propertyModifiedMap.Create());
            info.AddValue("sweepSourceFaces", sweepSourceFaces.ToArray());
            info.AddValue("suppressedEdges", suppressedEdges.ToArray());
            info.AddValue("protectedEdges", protectedEdges.ToArray());
            // Deserialization goes through the versioned data type named here. The keys written
            // above must match the fields SetObjectData reads from it.
            DeserializationProxy.SetType(info, typeof(Serialization.AnalysisMeshBodySettingsDef_v1));
        }

        /// <summary>
        /// Sets the serialization data into this object
        /// </summary>
        /// <param name="data">Setttings data</param>
        internal void SetObjectData(Serialization.AnalysisMeshBodySettingsDef_v1 data)
        {
            // Null data leaves the object exactly as the deserialization constructor left it.
            if (null == data)
                return;

            // Collections are rebuilt from scratch so that no earlier contents survive loading.
            bodies = new Set<IMoniker<INominalBody>>();
            foreach (var item in data.bodies)
            {
                bodies.Add(item);
            }

            bodyDiagonal = data.bodyDiagonal;
            DictionaryHelper.CopyDictionaryOnto(data.defaultsMap, ref this.defaultsMap);
            DictionaryHelper.CopyDictionaryOnto(data.propertyModifiedMap, ref this.propertyModifiedMap);

            sweepSourceFaces = new Set<IMoniker<INominalFace>>();
            foreach (var item in data.sweepSourceFaces)
            {
                sweepSourceFaces.Add(item);
            }

            suppressedEdges = new Set<IMoniker<INominalEdge>>();
            foreach (var item in data.suppressedEdges)
            {
                suppressedEdges.Add(item);
            }

            // Files saved before protected edges were written hold none.
            protectedEdges = null == data.protectedEdges ? new Set<IMoniker<INominalEdge>>() : new Set<IMoniker<INominalEdge>>(data.protectedEdges);
        }
        #region Private Members

        Set<IMoniker<INominalBody>> bodies;
        Set<IMoniker<INominalFace>> sweepSourceFaces;
        double bodyDiagonal;
        Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> defaultsMap;
        Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> propertyModifiedMap;
        Set<IMoniker<INominalEdge>> suppressedEdges;
        Set<IMoniker<INominalEdge>> protectedEdges;
        #endregion
    }
}
