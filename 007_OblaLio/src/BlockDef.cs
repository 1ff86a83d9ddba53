/*
 * Holds a block's persistent settings: ruler text height, cosmetic space, colour and attachment
 * choices, original and version ids, connection-point curves and monikers for variable notes.
 * Setters skip unchanged values and call Backup before any real change, and the BackedUp override
 * empties versionId. Clone and SetFrom both go through CopyFrom, which rebuilds this object's
 * lists from the source instead of sharing them. Serialization writes each field by name with the
 * v1 proxy type; SetObjectData restores them, drops ruler heights that fail LengthIsPositive and
 * can raise Block's first-encountered event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Sketch;
using Definition = OblaLio.Definition;

namespace OblaLio
{
    [Serializable]
    public class BlockDef : VersionedDefinition, IBlockDef, IEvalSpaceDef, ISketchCurveContainerDef, ISerializable
    {
        private PersistentId originalId = PersistentId.Empty;
        private PersistentId versionId = PersistentId.Empty;
        /// <summary>
        /// Defaults to true; the public constructor and CopyFrom overwrite it, while the proxy path
        /// keeps it until SetObjectData.
        /// </summary>
        private bool useOriginalColor = true;
        private ExtensibleEnum<AttachmentMethod> attachmentMethod;
        public BlockDef(IDefinition parent, CosmeticSpaceType cosmeticSpace, double? referenceTextHeight, bool useOriginalColor, AttachmentMethod attachmentMethod)
            : base(parent)
        {
            this.variableNoteMonikerList = new List<IMoniker<OblaLio.Annotations.INote>>();
            this.rulerTextHeight = referenceTextHeight;
            this.cosmeticSpace = cosmeticSpace;
            this.originalId = PersistentId.Empty;
            this.versionId = PersistentId.Empty;
            this.useOriginalColor = useOriginalColor;
            this.attachmentMethod = attachmentMethod;
        }

        /// <summary>
        /// A null argument is ignored without a backup. Otherwise the state is backed up once and
        /// then replaced wholesale, and the cast requires other to be a BlockDef.
        /// </summary>
        public void SetFrom(IBlockDef other)
        {
            if (other == null)
            {
                return;
            }
            this.Backup();
            this.CopyFrom((BlockDef)other);
        }

        private void CopyFrom(BlockDef other)
        {
            if (other == null)
            {
                return;
            }
            this.rulerTextHeight = other.rulerTextHeight;
            this.cosmeticSpace = other.cosmeticSpace;
            this.originalId = other.originalId;
            this.versionId = other.versionId;
            this.useOriginalColor = other.useOriginalColor;
            this.attachmentMethod = other.attachmentMethod;
            // This list is emptied before appending, so the source's items replace the old ones
            // rather than adding to them; when the source list is null, this one is left empty.
            if (this.connectPointLocations != null) { this.connectPointLocations.Clear(); }
            if (other.connectPointLocations != null)
            {
                if (this.connectPointLocations == null)
                {
                    this.connectPointLocations = new List<ITrimmedCurve>();
                }
                this.connectPointLocations.AddRange(other.connectPointLocations);
            }
            if (this.variableNoteMonikerList != null ) { this.variableNoteMonikerList.Clear(); }
            if (other.variableNoteMonikerList != null)
            {
                if (this.variableNoteMonikerList == null)
                {
                    this.variableNoteMonikerList = new List<IMoniker<OblaLio.Annotations.INote>>();
                }
                // Monikers are copied into this object's own list, so later edits to either list
                // do not affect the other, though the moniker objects themselves are shared.
                foreach (IMoniker<OblaLio.Annotations.INote> note in other.variableNoteMonikerList)
                {
                    this.variableNoteMonikerList.Add(note);
                }
            }
        }

        protected BlockDef(BlockDef other)
            : base(other)
        {
            // Runs after the base copy constructor and fills the fields declared in this class.
            this.CopyFrom(other);
        }

        #region IBlockDef Members

        IEvalSpace IEvalSpaceDef.GetEvaluation(IEvalContext context)
        {
            return this.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Block(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new BlockDef(this);
        }

        public IBlock GetEvaluation(IEvalContext context)
        {
            return (IBlock)base.GetEvaluation(context);
        }

        public AttachmentMethod AttachmentPreference
        {
            get { return this.attachmentMethod; }
            set
            {
                // Skips the backup when the value is unchanged; the setters below follow the same
                // pattern.
                if (value == this.attachmentMethod)
                {
                    return;
                }
                this.Backup();
                this.attachmentMethod = value;
            }
        }

        public bool UseOriginalColor
        {
            get { return this.useOriginalColor; }
            set
            {
                if (value == this.useOriginalColor)
                {
                    return;
                }
                this.Backup();
                this.useOriginalColor = value;
            }
        }

        public PersistentId OriginalId
        {
            get { return this.originalId; }
            set
            {
                if (value == this.originalId)
                {
                    return;
                }
                // The assignment comes after Backup, so the new id is what remains stored once the
                // backup step, whose BackedUp override empties versionId, has finished.
                this.Backup();
                this.originalId = value;
            }
        }

        public PersistentId VersionId
        {
            get { return this.versionId; }
            set
            {
                if (value == this.versionId)
                {
                    return;
                }
                this.Backup();
                this.versionId = value;
            }
        }

        // Clears the version ID whenever the definition is backed up.
        protected override void BackedUp()
        {
            base.BackedUp();
            this.versionId = PersistentId.Empty;
        }

        #region Variables 

        /// <summary>
        /// Gets the list of monikers used for the variable notes.
        /// </summary>
        private static IList<IMoniker<OblaLio.Annotations.INote>> GetVariableNoteMonikerList(BlockDef def)
        {
            return def.variableNoteMonikerList;
        }
        /// <summary>
        /// Gets the variable note originals.
        /// </summary>
        /// <value>The variable note originals.</value>
        public IList<IMoniker<OblaLio.Annotations.INote>> VariableNoteOriginals
        {
            get
            {
                if (this.versionedVariableNoteMonikerList == null)
                {
                    // Created on first use and kept. The wrapper receives the static accessor
                    // GetVariableNoteMonikerList rather than the list object, so a list the field
                    // receives later, as in SetObjectData, is reached through the same accessor.
                    this.versionedVariableNoteMonikerList = new Definition.VersionedListFieldWrapper<IMoniker<OblaLio.Annotations.INote>, BlockDef>(
                        this, GetVariableNoteMonikerList);
                }
                return this.versionedVariableNoteMonikerList;
            }
        }

        private IList<IMoniker<OblaLio.Annotations.INote>> versionedVariableNoteMonikerList;
        private IList<IMoniker<OblaLio.Annotations.INote>> variableNoteMonikerList;

        #endregion

        public CosmeticSpaceType CosmeticSpace
        {
            get { return this.cosmeticSpace; }
            set
            {
                if (value == this.cosmeticSpace)
                {
                    return;
                }
                this.Backup();
                this.cosmeticSpace = value;
            }
        }

        public ITrimmedCurve[] ConnectPointLocations
        {
            get
            {
                // Returns a copy, so editing the array does not change the stored list; changes
                // must go through the setter.
                return this.connectPointLocations.ToArray();
            }
            set
            {
                // Backs up on every assignment, even when the contents are equal; null or an empty
                // array leaves the list empty.
                this.Backup();
                this.connectPointLocations.Clear();
                if (value != null && value.Length > 0)
                {
                    this.connectPointLocations.AddRange(value);
                }
            }
        }

        public double? RulerTextHeight
        {
            get { return this.rulerTextHeight; }
            set
            {
                if (value == this.rulerTextHeight)
                {
                    return;
                }
                this.Backup();
                this.rulerTextHeight = value;
            }
        }

        [Persist(true)]
        private double? rulerTextHeight;
        [Persist(true)]
        private List<ITrimmedCurve> connectPointLocations = new List<ITrimmedCurve>();
        [Persist(true, false)]
        private ExtensibleEnum<CosmeticSpaceType> cosmeticSpace;
        #endregion

        /// <summary>
        /// Fields keep their initial values until SetObjectData runs: connectPointLocations is an
        /// empty list and useOriginalColor is true.
        /// </summary>
        protected internal BlockDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        #region ISerializable members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("rulerTextHeight", this.rulerTextHeight);
            info.AddValue("cosmeticSpace", this.cosmeticSpace);
            info.AddValue("useOriginalColor", this.useOriginalColor);
            info.AddValue("attachmentMethod", this.attachmentMethod);
            info.AddValue("originalId", this.originalId);
            info.AddValue("versionId", this.versionId);
            // Curves are stored as an array. The moniker list is written only when it exists, and
            // SetObjectData handles its absence.
            info.AddValue("connectPointLocations", this.connectPointLocations.ToArray());
            if (this.variableNoteMonikerList != null)
            {
                info.AddValue("variableNoteMonikerList", CollectionHelper.ToArray(this.variableNoteMonikerList));
            }
            DeserializationProxy.SetType(info, typeof(Serialization.BlockDef_v1));
        }

        internal void SetObjectData(Serialization.BlockDef_v1 data)
        {
            this.rulerTextHeight = data.rulerTextHeight;
            // Heights that fail LengthIsPositive become null, matching Block.SetRulerHeight, so
            // such a value is never kept through a load.
            if (this.rulerTextHeight != null && !this.rulerTextHeight.Value.LengthIsPositive())
            {
                this.rulerTextHeight = null;
            }
            this.cosmeticSpace = data.cosmeticSpace;
            this.originalId = data.originalId;
            this.versionId = data.versionId;
            this.useOriginalColor = data.useOriginalColor;
            this.attachmentMethod = data.attachmentMethod;
            // Appends to the list made by the field initializer, which is empty on this proxy
            // path.
            this.connectPointLocations.AddRange(data.connectPointLocations);
            // Always creates a list, so after loading variableNoteMonikerList is non-null even
            // when the data held none.
            this.variableNoteMonikerList = new List<IMoniker<OblaLio.Annotations.INote>>();
            if (data.variableNoteMonikerList != null)
            {
                foreach (IMoniker<OblaLio.Annotations.INote> note in data.variableNoteMonikerList)
                {
                    this.variableNoteMonikerList.Add(note);
                }
            }
            // Loading a block counts as encountering one and can raise Block's one-time event.
            Block.LogBlockFirstEncountered();
        }

        #endregion

        #region ISketchCurveContainerDef Members

        ISketchCurveContainer ISketchCurveContainerDef.GetEvaluation(IEvalContext context)
        {
            return this.GetEvaluation(context);
        }

        #endregion
    }
}
