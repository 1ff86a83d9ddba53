using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Threading;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// PartDef class is the definition of a Part object.  It inherits from
    /// UsageCountedDefinition.
    /// </summary>
    [Serializable]
    [FamilyHead]
    [Lightweight]
    public class PartDef : UsageCountedDefinition, IPartDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser, IEvalSpaceDef, IHasMaterialDef, IAssemblyConfigurations, IUsageCount, ISerializable, IDeserializationCallback
    {
        protected IMoniker<IDefaultEdgeTreatment> defaultEdgeTreatment;
        public IMoniker<IDefaultEdgeTreatment> DefaultEdgeTreatment
        {
            get { return this.defaultEdgeTreatment; }
            set
            {
                // The equality check on the moniker skips Backup when nothing changes, so no undo
                // entry is recorded.
                if (object.Equals(value, this.defaultEdgeTreatment))
                    return;
                Backup();
                this.defaultEdgeTreatment = value;
            }
        }

        /// <summary>
        /// Instantiates a new PartDef instance.
        /// </summary>
        /// <param name="parent">The design to which this part definition will be added.</param>
        /// <param name="type">The type of part.</param>
        public PartDef(IDesignDef parent, PartType type)
            : base(parent)
        {
            this.type = (ExtensibleEnum<PartType>)type;
            this.configurations = new AssemblyConfigurations();
        }

        protected PartDef(PartDef other)
            : base(other)
        {
            this.defaultEdgeTreatment = other.defaultEdgeTreatment;
            this.type = other.type;
            this.patternBase = other.patternBase;
            this.materialId = other.materialId;
            this.shareTopologyOption = other.shareTopologyOption;
            this.hasLegacyShareTopology = other.hasLegacyShareTopology;
            this.configurations = new AssemblyConfigurations(other.configurations);
        }

        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.UpdateState; }
        }

        /// <summary>
        /// A global state value that's meant to track changes in groups' visibility within a
        /// rollback or a fullback
        /// </summary>
        public static DefinitionGlobalUpdateState PartIsAlwaysInvisibleInsideUpdateState
        {
            get { return GlobalUpdateStateTracker.Instance.TypeChangeUpdateState; }
        }

        public static DefinitionGlobalUpdateState CreationOrDeletionOrVisibilityChangeUpdateState
        {
            get
            {
                DefinitionGlobalUpdateState creationOrDeletionUpdateState = GlobalUpdateStateTracker.Instance.CreationOrDeletionUpdateState;
                DefinitionGlobalUpdateState partIsAlwaysInvisibleUpdateState = PartIsAlwaysInvisibleInsideUpdateState;
                // The result is whichever of the two states is greater, so a visibility change
                // from a part type change counts as well as a creation or deletion.
                return creationOrDeletionUpdateState > partIsAlwaysInvisibleUpdateState ? creationOrDeletionUpdateState : partIsAlwaysInvisibleUpdateState;
            }
        }

        public new IPart GetEvaluation(IEvalContext context)
        {
            return (IPart)base.GetEvaluation(context);
        }

        IEvalSpace IEvalSpaceDef.GetEvaluation(IEvalContext context)
        {
            return GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return Part.Create(context, this);
        }

        public override IDefinition Clone()
        {
            return new PartDef(this);
        }

        public override bool Update()
        {
            // This override gives the same result as the base Update.
            if (!base.Update())
                return false;
            return true;
        }

        internal void OnCeasingToBeRootPart()
        {
            if (IsDeleted)
                return;
            // This must be undone in the same way as the increment in OnBecomingRootPart.
            // IncrementUsages and DecrementUsages also count only while IsRootPart holds, so the
            // root count stays balanced. A part already deleted returns early and is not
            // decremented.
            UsageCount.Decrement();
            // Root Parts need to preserve custom properties, since they can't be child elements.
            foreach (CustomDocumentProperty property in Document.CustomProperties.Properties)
            {
                // Each document custom property becomes a child attribute of matching kind on this
                // part. Property types other than double, string, bool and DateTime are dropped
                // without notice.
                if (property.Type == typeof(double))
                    CustomUserAttributeHelper.NewNumberAttributeDef(this, property.Name, (double)((CustomDocumentNumberProperty)property).Value);
                else if (property.Type == typeof(string))
                    CustomUserAttributeHelper.NewTextAttributeDef(this, property.Name, (string)((CustomDocumentTextProperty)property).Value);
                else if (property.Type == typeof(bool))
                    CustomUserAttributeHelper.NewBoolAttributeDef(this, property.Name, (bool)((CustomDocumentBoolProperty)property).Value);
                else if (property.Type == typeof(DateTime))
                    CustomUserAttributeHelper.NewDateAttributeDef(this, property.Name, (DateTime)((CustomDocumentDateProperty)property).Value);
            }
            // Turn RootCaptionDef objects that are attached to this root part into CaptionDef objects.
            IPresentationDef presentation = OblaLio.Presentation.GetPresentationDef(Document);
            if (presentation != null)
                foreach (IRootCaptionDef rootCaptionDef in presentation.GetChildren<IRootCaptionDef>())
                    if (rootCaptionDef.Subject == this)
                    {
                        // The subject is unchanged, so the caption stays attached to this part as
                        // an ordinary CaptionDef.
                        CaptionDef captionDef = new CaptionDef(presentation, this, rootCaptionDef.Name, rootCaptionDef.Type);
                        Document.ReplaceDefinition(rootCaptionDef, captionDef);
                    }
        }

        internal void OnBecomingRootPart()
        {
            UsageCount.Increment();
            // Normal Parts will not preserve custom properties, since root parts can't be children.
            foreach (ICustomUserAttributeDef properties in GetChildren<ICustomUserAttributeDef>())
            {
                // Each matching branch deletes the child attribute after copying its value. A
                // child of some other type is left in place, and property stays null.
                CustomDocumentProperty property = null;
                if (properties.Type == typeof(double))
                {
                    property = new CustomDocumentNumberProperty(properties.Name);
                    (property as CustomDocumentNumberProperty).Value = (double)properties.Value;
                    properties.Delete();
                }
                if (properties.Type == typeof(string))
                {
                    property = new CustomDocumentTextProperty(properties.Name);
                    (property as CustomDocumentTextProperty).Value = (string)properties.Value;
                    properties.Delete();
                }
                if (properties.Type == typeof(bool))
                {
                    property = new CustomDocumentBoolProperty(properties.Name);
                    (property as CustomDocumentBoolProperty).Value = (bool)properties.Value;
                    properties.Delete();
                }
                if (properties.Type == typeof(DateTime))
                {
                    property = new CustomDocumentDateProperty(properties.Name);
                    (property as CustomDocumentDateProperty).Value = (DateTime)properties.Value;
                    properties.Delete();
                }
                if (property != null)
                {
                    bool match = false;
                    // We want to avoid adding duplicate properties.
                    foreach (CustomDocumentProperty existing in Document.CustomProperties.Properties)
                    {
                        // Names are matched exactly, and an existing document property of that
                        // name is replaced by this one. A matching name always overwrites, even
                        // when the kinds differ.
                        if (existing.Name == property.Name)
                        {
                            Document.CustomProperties.Replace(existing, property);
                            match = true;
                            break;
                        }
                    }
                    if (!match)
                        Document.CustomProperties.Properties.Add(property);
                }
            }
            // Turn CaptionDef objects that are attached to this part into RootCaptionDef objects.
            IPresentationDef presentation = OblaLio.Presentation.GetPresentationDef(Document);
            if (presentation != null)
                foreach (CaptionDef captionDef in presentation.GetChildren<CaptionDef>())
                    if (captionDef.Subject == this)
                    {
                        RootCaptionDef rootCaptionDef = new RootCaptionDef(presentation, this, captionDef.Name);
                        Document.ReplaceDefinition(captionDef, rootCaptionDef);
                    }
        }

        public bool IsRootPart
        {
            get
            {
                IDesignDef design = IDefinition.Parent as IDesignDef;
                return (design != null) && (design.RootPart == this);
            }
        }

        public void IncrementUsages()
        {
            IncrementSelfUsage();
        }

        private void IncrementSelfUsage()
        {
            if (this.IsRootPart)
                UsageCount.Increment();
        }

        public void DecrementUsages()
        {
            DecrementSelfUsage();
        }

        private void DecrementSelfUsage()
        {
            if (this.IsRootPart)
                UsageCount.Decrement();
        }

        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }

        protected internal override void DeleteUnmanagedData()
        {
            // Document is captured before the base call, because that call clears it and the
            // tracker still needs the document.
            IDocument doc = Document;  // Member will be null after clear.
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            // The material reference is remapped together with the other ids. Without this it
            // would point at the old id after ids are renumbered.
            this.materialId = convertOldIdToNewId(this.materialId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }

        protected override void BackedUp()
        {
            base.BackedUp();
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        #region ISerializable Members

        protected internal PartDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("patternBase", this.patternBase);
            info.AddValue("defaultEdgeTreatment", this.defaultEdgeTreatment);
            info.AddValue("materialId", this.materialId);
            info.AddValue("type", this.type);
            info.AddValue("shareTopologyOption", this.shareTopologyOption);
            // The configurations entry is written only when at least one configuration exists.
            // This keeps files without configurations free of the entry, and SetObjectData copes
            // with it being missing.
            if (this.Configurations.Count() > 0)
                info.AddValue("configurations", this.configurations);
            // The stream is tagged as PartDef_v2, so loading goes through that proxy type and then
            // SetObjectData, not through a deserializing constructor on this class.
            // hasLegacyShareTopology is not written here, so it does not survive a save and load
            // through this path.
            DeserializationProxy.SetType(info, typeof(PartDef_v2));
        }

        internal void SetObjectData(PartDef_v2 data)
        {
            this.patternBase = data.patternBase;
            this.defaultEdgeTreatment = data.defaultEdgeTreatment;
            this.materialId = data.materialId;
            this.type = data.type;
            // The legacy booleans are only held here so OnDeserialization can turn them into
            // shareTopologyOption. For newer files the streamed option wins.
            this.oldShareTopology = data.shareTopology;
            this.oldMergeTopology = data.mergeTopology;
            this.shareTopologyOption = data.shareTopologyOption;
            // An absent "configurations" entry is expected, because GetObjectData skips it when
            // there are none. A null here therefore gives an empty collection, never a null field.
            this.configurations = (data.configurations is null) ? new AssemblyConfigurations() : new AssemblyConfigurations(data.configurations);
        }

        public void OnDeserialization(object sender)
        {
            int savedVersion;
            // Files saved before version 401 kept two booleans instead of one option, so the
            // option is rebuilt from them. Both set gives Merge, share alone gives Share, and
            // neither gives Groups. A merge flag without share also gives Groups. Newer files keep
            // the option as loaded. If the saved version can't be read, no conversion happens.
            if (OblaLio.Document.TryGetSavedVersion(Document, out savedVersion) && savedVersion < 401)
            {
                if (this.oldShareTopology && this.oldMergeTopology)
                    this.shareTopologyOption = (ExtensibleEnum<ShareTopologyType>)ShareTopologyType.Merge;
                else if (this.oldShareTopology)
                    this.shareTopologyOption = (ExtensibleEnum<ShareTopologyType>)ShareTopologyType.Share;
                else
                    this.shareTopologyOption = (ExtensibleEnum<ShareTopologyType>)ShareTopologyType.Groups;
            }
        }

        #endregion

        #region Type
        private sealed class GlobalUpdateStateTracker : Definition.DefinitionGlobalUpdateStateTracker<IPartDef>
        {
            private volatile int typeUpdateState;
            private volatile bool isFullyBackedUp;
            private volatile int typeModificationLevel;

            protected override void OnConstructed(int updateState)
            {
                base.OnConstructed(updateState);
                this.typeUpdateState = updateState;
            }

            private GlobalUpdateStateTracker()
            {
                DocumentRelatedUndoableTable.Instance.CurrentMarkSet += OnCurrentMarkSet;
            }

            public static GlobalUpdateStateTracker Instance
            {
                get { return Singleton<GlobalUpdateStateTracker>.Instance; }
            }

            public DefinitionGlobalUpdateState TypeChangeUpdateState
            {
                get { return new DefinitionGlobalUpdateState(this.typeUpdateState); }
            }

            internal void OnTypeModifying()
            {
                Interlocked.Increment(ref this.typeModificationLevel);
            }

            internal void OnTypeModified()
            {
                Interlocked.Decrement(ref this.typeModificationLevel);
            }

            /// <summary>
            /// This is the counter guard for a type change that raises a modification directly.
            /// Taking the level above zero for the whole base call makes the increment it fires
            /// count as a type change. The finally block keeps the level balanced even if the call
            /// throws.
            /// </summary>
            internal void OnTypeModified(IDocument doc)
            {
                Interlocked.Increment(ref this.typeModificationLevel);
                try
                {
                    base.OnModified(doc);
                }
                finally
                {
                    Interlocked.Decrement(ref this.typeModificationLevel);
                }
            }

            protected override void OnUpdateStateIncremented(int newUpdateState, DefinitionGlobalUpdateStateIncrement flags)
            {
                base.OnUpdateStateIncremented(newUpdateState, flags);
                // An increment that only brings the global state back to the type state is
                // ignored.
                if (newUpdateState == this.typeUpdateState) return;
                // The type state follows the global counter only while a type change is in
                // progress, meaning between OnTypeModifying and OnTypeModified. Other increments
                // leave it where it is, so TypeChangeUpdateState moves only for part type changes.
                if (this.typeModificationLevel > 0)
                {
                     // Only one undo record is pushed for each undo mark. OnCurrentMarkSet clears
                     // isFullyBackedUp, so the first type change after a new mark saves the prior
                     // state, and later changes in the same mark add nothing.
                     if (!this.isFullyBackedUp) DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupSourceGlobaclUpdateStateTracker(this));
                    this.isFullyBackedUp = true;
                    this.typeUpdateState = newUpdateState;
                }
            }

            private void OnCurrentMarkSet(object sender, EventArgs e)
            {
                this.isFullyBackedUp = false;
            }

            private class BackupSourceGlobaclUpdateStateTracker : IUndoAction
            {
                private readonly PartDef.GlobalUpdateStateTracker tracker;
                private readonly int typeUpdateState;

                public BackupSourceGlobaclUpdateStateTracker(PartDef.GlobalUpdateStateTracker tracker)
                {
                    this.tracker = tracker;
                    this.typeUpdateState = tracker.typeUpdateState;
                }

                public IUndoAction GetRedoAction()
                {
                    return new BackupSourceGlobaclUpdateStateTracker(this.tracker);
                }

                /// <summary>
                /// Undo puts back the type state saved when this record was built. The redo record
                /// takes the tracker's current value at the moment it is made.
                /// </summary>
                public void Apply()
                {
                    this.tracker.typeUpdateState = this.typeUpdateState;
                }

                public override string ToString()
                {
                    return string.Format("{0}: layerUpdateState={1}, {2}", base.ToString(), this.typeUpdateState.ToString(), this.tracker);
                }
            }
        }
        #endregion

        private bool oldShareTopology;
        private bool oldMergeTopology;
        private ObjectId materialId;
        private ExtensibleEnum<PartType> type;
        private ExtensibleEnum<ShareTopologyType> shareTopologyOption;
        private PatternBase patternBase;
        private bool hasLegacyShareTopology;
        private AssemblyConfigurations configurations;

        #region IPartDef Members

        /// <summary>
        /// Gets or sets the type of part.
        /// </summary>
        public PartType Type
        {
            get { return (PartType)this.type; }
            set
            {
                if ((ExtensibleEnum<PartType>)value == this.type)
                    return;
                // The level must be raised before Backup. The backup path reaches BackedUp and
                // OnModified, which bumps the global state, and that bump is what gets recorded as
                // a type change. The finally block brings the level back down even if Backup
                // throws, otherwise later edits would count as type changes.
                GlobalUpdateStateTracker.Instance.OnTypeModifying();
                try
                {
                    Backup();
                    this.type = (ExtensibleEnum<PartType>)value;
                }
                finally
                {
                    GlobalUpdateStateTracker.Instance.OnTypeModified();
                }
            }
        }

        /// <summary>
        /// Specifies how internal faces will be shared.  In the full (non-lightweight) API
        /// if ShareTopology has never been set and the part has a non-equal FaceColor to its
        /// ComponentDefinition,  then the fallback value will indicate groups should be used/
        /// </summary>
        public ShareTopologyType ShareTopology
        {
            get { return (ShareTopologyType)this.shareTopologyOption; }
            set
            {
                if (value == (ShareTopologyType)this.shareTopologyOption)
                    return;
                Backup();
                this.shareTopologyOption = (ExtensibleEnum<ShareTopologyType>)value;
            }
        }

        /// <summary>
        /// Indicates if this part was deserialized from a very old version that used FaceColor and 
        /// OImports to drive export behavior, which is no longer reflective of the correct behavior.  
        /// In the full API, the first time a user sets FaceColor, we'll write that out and ignore the saved data.  The Face
        /// Color Property got pushed down to the component level in v10, so in the lightweight API we actually have to look
        /// at the opposite component to determine if that face color was explicitly set (in which case we'll respect it), 
        /// or if we should use other logic to determine how we're actually going to export the part.
        /// </summary>
        public bool HasLegacyShareTopology
        {
            get { return this.hasLegacyShareTopology; }
            set
            {
                if (value == this.hasLegacyShareTopology)
                    return;
                Backup();
                this.hasLegacyShareTopology = value;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the pattern base of this PartDef.  This feature determines the color of
        /// the patterned faces for the part.
        /// </summary>
        public PatternBase PatternBase
        {
            get { return this.patternBase; }
            set
            {
                // Unlike the other setters, this one backs up even when the value is unchanged.
                Backup();
                this.patternBase = value;
            }
        }

        /// <summary>
        /// Gets or sets the material applied to this PartDef.
        /// </summary>
        public ObjectId MaterialId
        {
            get { return this.materialId; }
            set
            {
                if (value == this.materialId)
                    return;
                Backup();
                this.materialId = value;
            }
        }

        public static void UpgradePartType(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Lightweight loads and null inputs are left alone, and no part type changes.
            if (doc is null || isLightweight) return;
            if (highestSavedFromReleaseVersionTableOriginal is null) return;

            // was->before->after
            // Normal->Normal
            // Normal->SheetMetalFolded or SheetMetalUnfolded
            // SheetMetalFolded->SheetMetalFolded
            // SheetMetalFolded->SheetMetalUnfolded -- Imagine a folded .sm1 that is never opened in Model, but only Refiner. Since behaviors are tags here, and not streamed, we must set the type here.
            // SheetMetalUnfolded->SheetMetalUnfolded

            // only upgrade type if from an older version
            bool isFromOlderVersion = true;
            // A document counts as older only if every release entry is below 102. An empty table
            // still counts as older, so all part types get recomputed.
            foreach (KeyValuePair<Guid, int> kvp in highestSavedFromReleaseVersionTableOriginal)
            {
                if (kvp.Value >= 102)
                {
                    isFromOlderVersion = false;
                    break;
                }
            }
            if (!isFromOlderVersion) return;

            foreach (IPartDef part in Walk.Filter<IPartDef>(doc.Definitions))
            {
                // Redline parts always become Redline. For other parts, a sheet metal behavior
                // child means Folded. Failing that, an unfold info child means Unfolded. Otherwise
                // the part becomes Normal. Behaviors are checked first because a folded part may
                // carry unfold info too.
                if (part is IRedlinePartDef)
                    part.Type = PartType.Redline;
                else
                {
                    // check if has at least 1 ISheetMetalBehaviorDef
                    bool isSheetMetalFolded = false;
                    foreach (ObjectId childId in part.ChildIds)
                    {
                        IDefinition defn = doc.GetDefinition(childId);
                        if (defn is ISheetMetalBehaviorDef)
                        {
                            isSheetMetalFolded = true;
                            break;
                        }
                    }
                    if (isSheetMetalFolded)
                        part.Type = PartType.SheetMetalFolded;
                    else
                    {
                        // check if has at least 1 ISheetMetalUnfoldInfoDef
                        bool isSheetMetalUnfolded = false;
                        foreach (ObjectId childId in part.ChildIds)
                        {
                            IDefinition defn = doc.GetDefinition(childId);
                            if (defn is ISheetMetalUnfoldInfoDef)
                            {
                                isSheetMetalUnfolded = true;
                                break;
                            }
                        }
                        if (isSheetMetalUnfolded)
                            part.Type = PartType.SheetMetalUnfolded;
                        else
                            part.Type = PartType.Normal;
                    }
                }
            }
        }

        protected internal override void WalkObjectIds(Action<ObjectId> action)
        {
            base.WalkObjectIds(action);
            action(this.materialId);
        }

        protected internal override void PrepareForMerge(IDocument newDoc)
        {
            base.PrepareForMerge(newDoc);
            // An empty material id is skipped. Otherwise the part is moved to a material of the
            // same name in the target document, when one exists, so merging does not add a
            // duplicate. When none exists, the id is kept unchanged.
            if (!this.materialId.IsEmpty)
            {
                IMaterialDef material = (IMaterialDef)Document.GetDefinition(this.materialId);
                IMaterialDef existing = MaterialDef.GetMaterial(newDoc, material.Name);
                if (existing != null)
                    this.materialId = existing.Id;
            }
        }

        /// <summary>
        /// Adds a configuration from the given root assembly
        /// </summary>
        /// <param name="name">The name to assign this configuration</param>
        /// <param name="explodable">Determines if these transforms should be used when exploding</param>
        /// <param name="assemblyRoot">The root part whose configuration should be copied</param>
        /// <returns>True if a configuration already exists with the specified name</returns>
        public bool AddConfiguration(string name, bool explodable, IPart assemblyRoot)
        {
            return AssemblyConfigurations.AddConfiguration(this.configurations, name, explodable, assemblyRoot, new Task(Backup));
        }

        /// <summary>
        /// Adds a configuration with the given transforms
        /// </summary>
        /// <param name="name">The name to assign this configuration</param>
        /// <param name="explodable">Determines if these transforms should be used when exploding</param>
        /// <param name="transforms">A collection of configuration keys and their transforms</param>
        public bool AddConfiguration(string name, bool explodable, System.Collections.Generic.IEnumerable<System.Tuple<ConfigurationTransformKey, Matrix>> transforms)
        {
            return AssemblyConfigurations.AddConfiguration(this.configurations, name, explodable, transforms, new Task(Backup));
        }

        /// <summary>
        /// Deletes an existing configuration.
        /// </summary>
        /// <returns>True if the configuration existed and was deleted</returns>
        public bool DeleteConfiguration(string name)
        {
            return AssemblyConfigurations.DeleteConfiguration(this.configurations, name, new Task(Backup));
        }

        /// <summary>
        /// Renames an existing configuration.
        /// </summary>
        /// <returns>True if a configuration is found by the specified name and is renamed</returns>
        public bool RenameConfiguration(string name, string newName)
        {
            return AssemblyConfigurations.RenameConfiguration(this.configurations, name, newName, new Task(Backup));
        }

        /// <summary>
        /// Tries to get an existing configuration, indicating if it was found.
        /// </summary>
        /// <returns>True if a configuration with the given name exists.</returns>
        public bool TryGetConfiguration(string name, out IAssemblyConfiguration config)
        {
            return AssemblyConfigurations.TryGetConfiguration(this.configurations, name, out config);
        }

        /// <summary>
        /// Tries to get an existing configuration, indicating if it was found.
        /// </summary>
        /// <returns>True if a configuration with the given id exists.</returns>
        public bool TryGetConfiguration(Guid id, out IAssemblyConfiguration config)
        {
            return AssemblyConfigurations.TryGetConfiguration(this.configurations, id, out config);
        }

        /// <summary>
        /// Enumerates existing configurations.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IAssemblyConfiguration> Configurations
        {
            get { return AssemblyConfigurations.Configurations(this.configurations); }
        }

        /// <summary>
        /// Has any configuration transforms been specified?
        /// </summary>
        public bool HasConfigurations
        {
            get { return AssemblyConfigurations.HasConfigurations(this.configurations); }
        }

        /// <summary>
        /// Sets the transform for a specific configuration.
        /// </summary>
        /// <param name="name">The name of the configuration.</param>
        /// <param name="component">The direct-child component</param>
        /// <param name="transform">The transform</param>
        public void SetConfigurationTransform(string name, IComponent component, Matrix transform, bool backup = true)
        {
            // A null delegate means the transform change is made without a backup, so it records
            // no undo state.
            Task backupDelegate = new Task(this.Backup);
            if (!backup)
                backupDelegate = null;
            AssemblyConfigurations.SetConfigurationTransform(this.configurations, name, component, transform, backupDelegate);
        }

        /// <summary>
        /// Sets the transforms for a specific configuration.
        /// </summary>
        /// <param name="name">The name of the configuration.</param>
        /// <param name="transforms">A collection of direct-child components and their corresponding transforms</param>
        public void SetConfigurationTransforms(string name, IEnumerable<Tuple<IComponent, Matrix>> transforms, bool backup = true)
        {
            Task backupDelegate = new Task(this.Backup);
            if (!backup)
                backupDelegate = null;
            AssemblyConfigurations.SetConfigurationTransforms(this.configurations, name, transforms, backupDelegate);
        }

        /// <summary>
        /// Sets the active configuration on the part.
        /// </summary>
        /// <param name="name">The name of the configuration. Specify null for the identity configuration.</param>
        /// <returns>True if the active configuration changed.</returns>
        public bool SetActiveConfiguration(string name = null)
        {
            return AssemblyConfigurations.SetActiveConfiguration(this.configurations, name, new Task(Backup));
        }

        /// <summary>
        /// Tries to get the active configuration on the part.
        /// </summary>
        /// <returns>True if an active configuration exists.</returns>
        public bool TryGetActiveConfiguration(out IAssemblyConfiguration config)
        {
            return AssemblyConfigurations.TryGetActiveConfiguration(this.configurations, out config);
        }

        public void SetActiveConfigurationTransform(IComponent component, Matrix transform)
        {
            AssemblyConfigurations.SetActiveConfigurationTransform(this.configurations, component, transform, new Task(this.Backup));
        }

        public void SetActiveConfigurationTransforms(IEnumerable<Tuple<IComponent, Matrix>> transforms)
        {
            AssemblyConfigurations.SetActiveConfigurationTransforms(this.configurations, transforms, new Task(this.Backup));
        }

        public bool IsActiveConfigurationExplodable
        {
            get
            {
                if (this.TryGetActiveConfiguration(out IAssemblyConfiguration config))
                    return config.Explodable;
                return false;
            }
            set
            {
                AssemblyConfigurations.SetActiveConfigurationExplodable(this.configurations, value, new Task(Backup));
            }
        }

        public static void UpdateAllConfigurations(IPart part)
        {
            // A part whose definition is not a PartDef is passed over without notice.
            if (part.Definition is PartDef partDef)
            {
                AssemblyConfigurations.UpdateConfigurations(partDef.configurations, part);
            }
        }

        /// <summary>
        /// Evaluate and update all configuration transforms for the parts in a given root doc.
        /// </summary>
        /// <param name="doc">The document to update configurations for.</param>
        public static void UpdateAllConfigurations(IDocument doc)
        {
            foreach (var def in doc.Definitions)
                if (def is PartDef partDef)
                {
                    // A fresh evaluation context is fetched for every PartDef found in the
                    // document.
                    IEvalContext eval = DocManager.Instance.GetContext(doc);
                    AssemblyConfigurations.UpdateConfigurations(partDef.configurations, partDef.GetEvaluation(eval));
                }
        }
    }

    /// <summary>
    /// Used for deep compare of objects (e.g. MJ processing).
    /// </summary>
    internal static class FaceColorHelper
    {
        internal static bool EqualFaceColors(IFaceColorProvider faceColor1, IFaceColorProvider faceColor2)
        {
            if (ReferenceEquals(faceColor1, faceColor2))
                return true;
            if (faceColor1 == null || faceColor2 == null)
                return false;
            return faceColor1.Color.Equals(faceColor2.Color);
        }
    }
}
