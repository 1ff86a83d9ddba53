using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Geometry;
using OblaLio.Serialization;
using BF = System.Reflection.BindingFlags;

namespace OblaLio
{
    #region PatternDef
    /// <summary>
    /// Represents a pattern definition.
    /// </summary>
    [Serializable]
    public class PatternDef : DefinitionWithUpdate, IPatternDef, ISerializable
    {
        #region Static watch stuff

        /// <summary>
        /// Every PatternDef shares this single worker key, which matches the default worker with no
        /// post-update created in CreateDefinitionUpdateWorker.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        #endregion

        #region Constructors

        public PatternDef(IPartDef parent) : base(parent)
        {
        }

        /// <summary>
        /// Constructs a copy of the definition.
        /// </summary>
        /// <param name="other"></param>
        protected PatternDef(PatternDef other) : base(other)
        {
            // The pattern base reference is shared with the source, not deep-copied here.
            this.patternBase = other.patternBase;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the pattern's geometric representation
        /// </summary>
        /// <param name="context">The context.</param>
        public new IPattern GetEvaluation(IEvalContext context)
        {
            return (IPattern)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Pattern(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new PatternDef(this);
        }

        #region PatternDef Watch Stuff
        /// <inheritdoc />
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <inheritdoc />
        public override DefinitionUpdateWorkerKey UpdateWorkerKey => definitionUpdateWorkerKey;

        /// <inheritdoc />
        public override bool Update()
        {
            // Reports true as soon as any non-null master face of any member resolves in this
            // document. It returns false when there are no members or no member has a resolvable
            // face.
            var document = Document;
            foreach (var member in GetChildren<PatternMemberDef>())
            {
                foreach (var master in member.Faces)
                {
                    if ((master != null)
                        && master.IsResolvable(document, this))
                        return true;
                }
            }
            return false;
        }
        #endregion
        #endregion

        #region Serialization

        /// <inheritdoc />
        protected internal PatternDef (IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <inheritdoc />
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("patternBase", patternBase);
            // Tags the stream so that loading goes through PatternDef_v1. Any key added here must
            // also be read in SetObjectData.
            DeserializationProxy.SetType(info, typeof(PatternDef_v1));
        }

        /// <summary>
        /// Restores the state from deserialized data.
        /// </summary>
        internal void SetObjectData(PatternDef_v1 data)
        {
            patternBase = data.patternBase;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The PatternBase defining the translation and rotation of the pattern occurrence.
        /// </summary>
        public PatternBase PatternBase
        {
            get => patternBase;
            set
            {
                // Backup runs before the field changes so the old pattern base can be restored.
                Backup();
                patternBase = value;
            }
        }
        #endregion

        #region Implementation
        private PatternBase patternBase;
        #endregion
    }
    #endregion

    #region PatternMemberDef
    /// <summary>
    /// Represents a pattern member definition.
    /// </summary>
    [Serializable]
    public class PatternMemberDef : Definition, IPatternMemberDef, ISerializable
    {
        #region Constructors

        public PatternMemberDef(IPatternDef parent, IList<IMoniker<INominalFace>> faceMonikers) : base(parent)
        {
            // Copies the caller's list into an array, so later edits to that list do not reach
            // this member. A null list throws here.
            this.faceMonikers = faceMonikers.ToArray();
        }

        /// <summary>
        /// Constructs a copy of the definition.
        /// </summary>
        /// <param name="other"></param>
        protected PatternMemberDef(PatternMemberDef other) : base(other)
        {
            this.trans = other.trans;
            // The copy takes the remapped monikers, not the raw array, so it points at the
            // replayed face ids.
            this.faceMonikers = other.GetMappedMonikers();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the member's geometric representation.
        /// </summary>
        /// <param name="context">The context.</param>
        public new IPatternMember GetEvaluation(IEvalContext context)
        {
            return (IPatternMember)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PatternMember(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new PatternMemberDef(this);
        }
        #endregion

        #region Serialization

        /// <inheritdoc />
        protected internal PatternMemberDef (IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <inheritdoc />
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("trans", trans);
            // Saves the remapped monikers, so a file written during a replay records the new face
            // ids.
            info.AddValue("faceMonikers", GetMappedMonikers());
            DeserializationProxy.SetType(info, typeof(PatternMemberDef_v1));
        }

        /// <summary>
        /// Restores the state from deserialized data.
        /// </summary>
        internal void SetObjectData(PatternMemberDef_v1 data)
        {
            trans = data.trans;
            faceMonikers = data.faceMonikers;
        }

        #endregion

        #region Properties
        /// <summary>
        ///The transformation from the master face to this instance.
        /// </summary>
        public Matrix Transform
        {
            get => trans;
            set
            {
                // A null transform is rejected. An equal one is ignored, so no backup is taken.
                Argument.IsNotNull(@"value", value);
                if (value == trans)
                    return;
                Backup();
                this.trans = value;
            }
        }

        /// <summary>
        ///A read-only list of master faces that drive this instance.
        /// </summary>
        public IList<IMoniker<INominalFace>> Faces => Array.AsReadOnly(GetMappedMonikers());

        /// <summary>
        /// Returns true if this pattern member is defined in the context of a pattern body of nomBodyDef; otherwise false.
        /// </summary>
        /// <param name="nomBodyDef">The nominal body in the series to test.</param>
        /// <returns>True if the pattern member is defined in the context of a pattern body of nomBodyDef; otherwise false. </returns>
        // ReSharper disable once MemberCanBePrivate.Global
        public bool IsPatternOfBody (INominalBodyDef nomBodyDef)
        {
            if (nomBodyDef == null)
                return false;

            var faces = GetMappedMonikers();
            var nomBodyId = nomBodyDef.Id;
            var document = Document;
            foreach (var face in faces)
            {
                // A face counts only when it resolves, its parent is the given body, it lives in
                // this same document, and it is a nominal face definition. The first match wins.
                if (Moniker.TryResolveDefinition(face, document, out var faceDef) is ExplicitMonikerResolveStatus.NoError
                    && faceDef.ParentId == nomBodyId
                    && ReferenceEquals(faceDef.Document, document)
                    && faceDef is INominalFaceDef)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Implementation

        //NOTE: changes here may need to be reflected in PatternDef.Update()
        private IMoniker<INominalFace>[] GetMappedMonikers()
        {
            // Null stays null. Without a replay map, the stored array itself is returned
            // unchanged.
            var faces = faceMonikers;
            if (faces == null)
                return null;

            var replayMap = ReplayIdMap.Instance(Document);
            if (replayMap != null)
            {
                faces = faceMonikers.Select(m =>
                {
                    // Only BasicMoniker ids are remapped. Other moniker kinds, and ids that have
                    // no new id in the map, pass through as they are.
                    if (m is BasicMoniker bm)
                    {
                        var id = Document.GetObjectId(bm.Id);
                        if (replayMap.TryGetNewId(id, out var newId))
                            return new BasicMoniker<INominalFace>(Document.GetPersistentId(newId));
                    }
                    return m;
                }).ToArray();
            }
            return faces;
        }

        private Matrix trans = Matrix.Identity;
        
        private IMoniker<INominalFace>[] faceMonikers;
        #endregion
    }
    #endregion
}
