using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using JetBrains.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of a mirror relationship, specifying that two faces should maintain identical shape across mirroring.
    /// </summary>
    [Serializable]
    public class MirrorRelationshipDef : FaceRelationshipDef, IMirrorRelationshipDef, ISerializable, IDeserializationCallback
    {
        #region Members
        // defines the mirror plane to use (note: if this is not set, the Part.Mirrored data will be used instead)
        private IMoniker<IDatum> datum;
        // used for deserializing early stages of Mirror objects that used IPlane instead
        [NonSerialized]
        private IPlane plane;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        #endregion

        #region Constructor / deserializer
        /// <summary>
        /// Constructs a new mirror relationship definition and parents under the specified part.
        /// The current document moniker is attributed to the specified faces.
        /// If the faces are not already persistent they will be attributed at the next save operation.
        /// </summary>
        /// <param name="parent">part definition to be the parent of this definition</param>
        /// <param name="firstFace">definition of the face that should mirror a reversed copy of the second face</param>
        /// <param name="secondFace">definition of the face that should mirror a reversed copy of the first face</param>
        /// <param name="datum">the mirror plane, or null to use the Part.Mirrored data instead</param>
        /// <exception cref="UnauthorizedAccessException">No license for this operation.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="parent"/>, <paramref name="firstFace"/> or <paramref name="secondFace"/> were null.</exception>
        /// <exception cref="ArgumentException"><paramref name="firstFace"/> or <paramref name="secondFace"/> are not part of the same document as the parent.</exception>
        public MirrorRelationshipDef(IPartDef parent, IMoniker<INominalFace> firstFace, IMoniker<INominalFace> secondFace, IMoniker<IDatum> datum)
            : base(parent, firstFace, secondFace)
        {
            this.datum = datum;
            IncrementUsages();
        }

        /// <summary>
        /// Copy constructor. Used by the editor to create backup copies.
        /// </summary>
        /// <param name="other">The definition to copy.</param>
        protected MirrorRelationshipDef(MirrorRelationshipDef other)
            : base(other)
        {
            // The copy shares the same datum moniker, and no usage is added for it.
            datum = other.datum;
        }

        /// <summary>
        /// Get the evaluation within the given context.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The evaluation.</returns>
        public IMirrorRelationship GetEvaluation(IEvalContext context)
        {
            return (IMirrorRelationship)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new MirrorRelationship(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new MirrorRelationshipDef(this);
        }

        /// <summary>
        /// Constructs a new instance by deserializing.
        /// </summary>
        /// <param name="proxy">description of the instance to deserialize</param>
        /// <exception cref="ArgumentNullException"><paramref name="proxy"/> was null.</exception>
        protected internal MirrorRelationshipDef([NotNull] IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <inheritdoc />
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("datum", datum);
            // only constructed with this type in 2024R2 and later, pre-set sv to avoid wasted work
            DeserializationProxy.SetType(info, typeof(MirrorRelationshipDef_v1));
        }

        internal void SetObjectData(MirrorRelationshipDef_v1 data)
        {
            this.plane = data.plane;
            this.datum = data.datum;
        }

        /// <summary>
        /// Older files stored a raw plane instead of a datum. The plane is turned into a mirror
        /// DatumDef under the parent part and then dropped, so this conversion runs only once.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.plane == null)
                return;

            IPartDef parent = (IPartDef)this.IDefinition.Parent;
            var datumDef = new DatumDef(parent, plane, DatumType.Mirror, false);
            this.datum = new BasicMoniker<IDatum>(datumDef);
            this.plane = null;
        }

        static MirrorRelationshipDef()
        {
            definitionUpdateWorkerKey = MirrorRelationshipUpdateWorker.StaticKey;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Specifies a mirror plane to direct the mirror operation, or null to use the part's Mirror data instead.
        /// Setting the value to the same instance will have no effect.
        /// Setting the value to a different value will cause the relationship to update the next time the part's <see cref="IPartDef"/> is updated.
        /// Settings the value to null will have the same effect as setting the value of Mirror plane on the part.
        /// </summary>
        public IMoniker<IDatum> Datum
        {
            get { return datum; }
            set
            {
                // Returning on the same instance avoids an extra backup and a decrement/increment
                // pair that would change nothing.
                if (ReferenceEquals(this.datum, value))
                    return;

                // The backup is taken before any change so that the editor can restore the earlier
                // datum.
                this.Backup();
                // Usage counts are moved from the old datum to the new one, keeping each datum's
                // count matched to the relations that reference it.
                DecrementUsages();
                datum = value;
                IncrementUsages();
            }
        }
        #endregion

        #region Internal classes
        private sealed class MirrorRelationshipUpdateWorker : DefaultDefinitionUpdateWorker
        {
            public class MirrorRelationCache
            {
                private MultiValueDictionary<IMoniker<INominalFace>, MirrorRelationshipDef> firstFaceDictionary =
                    new MultiValueDictionary<IMoniker<INominalFace>, MirrorRelationshipDef>();
                private MultiValueDictionary<IMoniker<INominalFace>, MirrorRelationshipDef> secondFaceDictionary =
                    new MultiValueDictionary<IMoniker<INominalFace>, MirrorRelationshipDef>();

                public MirrorRelationCache(IEnumerable<MirrorRelationshipDef> currentDefs)
                {
                    foreach (MirrorRelationshipDef def in currentDefs)
                    {
                        firstFaceDictionary.Add(def.FirstFace, def);
                        secondFaceDictionary.Add(def.SecondFace, def);
                    }
                }

                /// <summary>
                /// Find the mirror relationships that rely on the specified pair of faces.
                /// </summary>
                /// <param name="nomFace">the primary face to search for (not commutative)</param>
                /// <param name="otherFace">the secondary face to search for (not commutative)</param>
                /// <returns>an existing relationship or null</returns>
                /// <remarks>
                /// Not static because deserialized faces may not match up with the current nomFaces even though their monikers are
                /// valid, because they are still trying to match up the definitions of mirror relationships while Updating.
                /// Solution is to keep track of the MirrorRelations that are currently setting up their faces, so we can do a lookup.
                /// </remarks>
                public ICollection<MirrorRelationshipDef> FindMirrorRelationships(IMoniker<INominalFace> nomFace, IMoniker<INominalFace> otherFace)
                {
                    ICollection<MirrorRelationshipDef> defs;
                    ICollection<MirrorRelationshipDef> defs2;
                    // The lookup tries the given face order first and then the swapped order.
                    // Relations must match both faces, because the result is the intersection of
                    // the two dictionary lookups.
                    if (firstFaceDictionary.TryGetValues(nomFace, out defs) && 
                        secondFaceDictionary.TryGetValues(otherFace, out defs2))
                    {
                        return CollectionHelper.GetCommonValues(defs, defs2);
                    }
                    ICollection<MirrorRelationshipDef> defs3;
                    if (firstFaceDictionary.TryGetValues(otherFace, out defs) && 
                        secondFaceDictionary.TryGetValues(nomFace, out defs3))
                    {
                        return CollectionHelper.GetCommonValues(defs, defs3);
                    }
                    return EmptyCollection<MirrorRelationshipDef>.Default;
                }
            }

            private static readonly DefinitionUpdateWorkerKey staticKey;
            public static MirrorRelationCache CurrentMirrorRelationCache;

            static MirrorRelationshipUpdateWorker()
            {
                staticKey = GetKey<MirrorRelationshipUpdateWorker>();
            }

            private static MirrorRelationshipUpdateWorker Instance
            {
                get { return Singleton<MirrorRelationshipUpdateWorker>.Instance; }
            }

            public static DefinitionUpdateWorkerKey StaticKey
            {
                get { return staticKey; }
            }

            public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
            {
                return DefinitionUpdateWorkerStatus.AllowDuplicates;
            }

            public static MirrorRelationshipUpdateWorker CreateWorker()
            {
                return Instance;
            }

            private MirrorRelationshipUpdateWorker()
                : base(staticKey)
            {
            }

            public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
            {
            }

            public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
            {
                // Relations are grouped by parent part so the cache only sees the relations that
                // belong to one part at a time.
                var partGroups = defs.OfType<MirrorRelationshipDef>().GroupBy(def => def.ParentId);
                foreach (var partGroup in partGroups)
                {
                    MirrorRelationshipDef[] partDefs = partGroup.ToArray();
                    // The static cache is read by Update() on each relation. It is cleared in the
                    // finally block so that a later call outside this loop sees null.
                    CurrentMirrorRelationCache = new MirrorRelationCache(partDefs);
                    lock (CurrentMirrorRelationCache)
                    {
                        try
                        {
                            foreach (MirrorRelationshipDef def in partDefs)
                            {
                                // Relations deleted earlier in this pass, for example by the
                                // purge, are skipped.
                                if (def.IsDeleted)
                                    continue;
                                CallUpdate(doc, def);
                            }
                        }
                        finally
                        {
                            CurrentMirrorRelationCache = null;
                        }
                    }
                }
            }
        }
        #endregion

        #region Public methods
        /// <inheritdoc />
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return MirrorRelationshipUpdateWorker.CreateWorker();
        }

        /// <inheritdoc />
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <inheritdoc />
        public override bool Update()
        {
            return Update(MirrorRelationshipUpdateWorker.CurrentMirrorRelationCache);
        }

        private bool Update(MirrorRelationshipUpdateWorker.MirrorRelationCache cache)
        {
            // Further steps run only when the base update succeeds.
            if (!base.Update())
                return false;

            IDocument doc = this.Document;

            // if datum is not set, we use Part.Mirrored data instead, which is expected to have been resolved
            // if datum is set, check it and make sure it's sane
            if (!datum.IsResolvable(doc, this))
                return false;

            // The cache exists only while the worker's Update runs, so calling this outside that
            // loop does nothing.
            if (cache == null)
                return false;

            MirrorRelationshipDef def = this;
            IPartDef part = def.Parent as IPartDef;
            if (part == null)
                return false;

            var firstFaceMoniker = this.FirstFace as BasicMoniker<INominalFace>;
            var secondFaceMoniker = this.SecondFace as BasicMoniker<INominalFace>;
            // Monikers that are not BasicMoniker cannot be traced to survivors, so the relation is
            // reported as updated without any changes.
            if (firstFaceMoniker == null || secondFaceMoniker == null)
            {
                return true;
            }

            ICollection<INominalFaceDef> origAndSurvOfParent1 = GetOriginalOrSurvivors(doc, firstFaceMoniker);
            if (origAndSurvOfParent1.Count == 0)
            {
                return false;
            }
            ICollection<INominalFaceDef> origAndSurvOfParent2 = GetOriginalOrSurvivors(doc, secondFaceMoniker);
            if (origAndSurvOfParent2.Count == 0)
            {
                return false;
            }

            bool found = false;
            // Only face pairs whose parent part is the same are considered. Each combination of
            // first-face and second-face survivors is checked.
            foreach (var firstFaceDef in origAndSurvOfParent1)
            {
                IPartDef newParent = firstFaceDef.GetParent<IPartDef>();
                var firstFaceMonikerClean = new BasicMoniker<INominalFace>(firstFaceDef);

                foreach (var secondFaceDef in origAndSurvOfParent2)
                {
                    if (newParent != secondFaceDef.GetParent<IPartDef>())
                    {
                        continue;
                    }

                    var secondFaceMonikerClean = new BasicMoniker<INominalFace>(secondFaceDef);

                    ICollection<MirrorRelationshipDef> duplicateRelations = cache.FindMirrorRelationships(firstFaceMonikerClean, secondFaceMonikerClean);
                    // upgrade path selection fixer
                    int dupCount = duplicateRelations.Count;
                    // The first pair whose lookup returns exactly this relation is kept as this
                    // relation. Any other surviving face pair that has no relation under the new
                    // parent part gets a new relation, which copies this relation onto faces that
                    // replaced deleted ones.
                    if (!found && dupCount == 1 && duplicateRelations.Contains(def))
                    {
                        found = true;
                    }
                    else if (dupCount == 0 || duplicateRelations.All(duplicate =>
                        duplicate.Parent as IPartDef != newParent))
                    {
                        // The new relation registers itself under newParent through its
                        // constructor, so the returned object is not kept.
                        new MirrorRelationshipDef(newParent, firstFaceMonikerClean, secondFaceMonikerClean, this.datum);
                    }
                }
            }
            // Returns false when this relation was not matched to any surviving face pair.
            return found;
        }

        /// <inheritdoc />
        public void Delete()
        {
            // The datum usage is released before base deletion, balancing the increment done by
            // the constructor or the setter.
            DecrementUsages();
            base.Delete();
        }
        #endregion

        #region Private methods

        public void IncrementUsages()
        {
            Definition.IncrementUsage(Document, this.datum);
        }
        public void DecrementUsages()
        {
            Definition.DecrementUsage(Document, this.datum);
        }

        /// <summary>
        /// Returns the face itself when it still exists and is not deleted. Otherwise it returns
        /// its explicit survivors, and the list is empty when the face has none.
        /// </summary>
        private static ICollection<INominalFaceDef> GetOriginalOrSurvivors(IDocument doc, BasicMoniker<INominalFace> nomFaceMoniker)
        {
            ObjectId nomFaceId = doc.GetObjectId(nomFaceMoniker.Id);
            var origAndSurvivorsOfNomFace = new List<INominalFaceDef>();
            INominalFaceDef originalNominalFace = doc.GetDefinition(nomFaceId) as INominalFaceDef;
            if (originalNominalFace != null && !originalNominalFace.IsDeleted)
            {
                origAndSurvivorsOfNomFace.Add(originalNominalFace);
            }
            else
            {
                foreach (ObjectId survivorId in doc.GetExplicitSurvivorsOnly(nomFaceId))
                {
                    INominalFaceDef survivorNomFace = doc.GetDefinition(survivorId) as INominalFaceDef;
                    if (survivorNomFace != null)
                    {
                        origAndSurvivorsOfNomFace.Add(survivorNomFace);
                    }
                }
            }
            return origAndSurvivorsOfNomFace;
        }

        #region PurgeDuplicateMirroredRelations

        public static void PurgeDuplicateMirrorRelations(
            IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc == null)
                return;
            if (isLightweight)
                return;
            if (highestSavedFromReleaseVersionTableOriginal == null)
                return;

            // Only files last saved in V24R1 or earlier are purged; files saved by later releases
            // are left unchanged.
            if (lastSavedVersion > BuildVersion.MajorReleaseVersions.V24R1)
                return;

            var allMirrorRelations = Walk.Filter<IMirrorRelationshipDef>(doc.Definitions).ToArray();
            int count = allMirrorRelations.Length;
            if (count < 2)
                return;

            var duplicateds = new HashSet<int>();
            // Each pair (i, j) with j > i is compared once, so the first relation of any duplicate
            // group is kept and only the later ones are marked. For example, with relations 0, 1
            // and 2 all linking faces A and B, indices 1 and 2 are marked and 0 survives.
            for (int i = 0; i < count - 1; i++)
            {
                // A relation already marked as a duplicate is not used as a source, so it cannot
                // mark further relations a second time.
                if (duplicateds.Contains(i))
                    continue;
                IFaceRelationshipDef srcMirr = (IFaceRelationshipDef)allMirrorRelations[i];
                IMoniker<INominalFace> srcFirstMoniker = srcMirr.FirstFace;
                IMoniker<INominalFace> srcSecondMoniker = srcMirr.SecondFace;
                for (int j = i + 1; j < count; j++)
                {
                    IFaceRelationshipDef dstMirr = (IFaceRelationshipDef)allMirrorRelations[j];
                    IMoniker<INominalFace> dstFirstMoniker = dstMirr.FirstFace;
                    IMoniker<INominalFace> dstSecondMoniker = dstMirr.SecondFace;
                    // Face order is ignored here: A/B and B/A count as the same pair.
                    if (((dstFirstMoniker.Equals(srcFirstMoniker) && dstSecondMoniker.Equals(srcSecondMoniker))) ||
                        (dstFirstMoniker.Equals(srcSecondMoniker) && dstSecondMoniker.Equals(srcFirstMoniker)))
                    {
                        duplicateds.Add(j);
                    }
                }
            }
            int dupCount = duplicateds.Count;
            if (dupCount == 0)
                return;

            // Deletion happens only after the whole scan, so the indices in the array stay valid
            // while comparing.
            foreach (int i in duplicateds)
            {
                allMirrorRelations[i].Delete();
            }
            Trace.WriteLine("**PURGE** : Deleted " + dupCount + " duplicate mirror relations of total " + count);
        }
        
        #endregion PurgeDuplicateMirroredRelations
        #endregion
    }
}
