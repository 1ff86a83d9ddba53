namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Serialization;

    /// <summary>
    /// Holds a user-assigned color for one nominal face and follows that face through merges, id
    /// changes and saves via tracked back-references.
    /// </summary>
    [Serializable]
    public class FaceColorDef : WrapperDef, IFaceColorDef, IDefinitionWithTrackedReferences, IColor, IFaceColorProvider, ISerializable
    {
        private Color color;
        /// <summary>
        /// Set once back-reference logging has started for this definition; the helper calls read
        /// and update it so tracking is set up at most once.
        /// </summary>
        private bool backReferenceLoggingInitiated;

        public FaceColorDef(IPartDef parent, INominalFaceDef subject, Color color)
            : base(parent, subject)
        {
            this.color = color;
            DefinitionBackReferenceManagerHelper.HandleCreated(this, ref backReferenceLoggingInitiated);
        }

        /// <summary>
        /// The backup flag is passed to the helper so a backup copy and a real clone can be handled
        /// differently for back-reference tracking.
        /// </summary>
        protected FaceColorDef(FaceColorDef other, bool backup)
            : base(other)
        {
            this.color = other.color;
            DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out backReferenceLoggingInitiated);
        }

        public new IFaceColor GetEvaluation(IEvalContext context)
        {
            return (IFaceColor)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FaceColor(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new FaceColorDef(this, false);
        }

        protected internal override Definition CreateBackup()
        {
            return new FaceColorDef(this, true);
        }

        protected internal override void DeleteUnmanagedData()
        {
            base.DeleteUnmanagedData();
            // Base cleanup runs first, then tracking stops for this id so the manager keeps no
            // reference to a deleted definition.
            DefinitionBackReferenceManager.StopTrackingReferences(Document, Id);
        }

        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);

            // The helper sees both documents so tracking can move from the old document to the new
            // one.
            DefinitionBackReferenceManagerHelper.HandleDocumentChanged(this, oldDoc, newDoc, ref backReferenceLoggingInitiated);
        }

        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            DefinitionBackReferenceManagerHelper.HandleIdChanged(this, oldId, newId, ref backReferenceLoggingInitiated);
        }

        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            // This runs before the base remaps ids so the helper acts while the old ids are still
            // in place.
            DefinitionBackReferenceManagerHelper.HandleAdjustObjectIds(this, ref backReferenceLoggingInitiated);

            base.AdjustObjectIds(convertOldIdToNewId);
        }

        // serialization constructor
        protected internal FaceColorDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("color", color);
            // Saved data is tagged with the FaceColorDef_v1 proxy type, and loading goes through
            // SetObjectData with that type, so the "color" key must match on both sides.
            DeserializationProxy.SetType(info, typeof(FaceColorDef_v1));
        }

        /// <summary>
        /// Loads data from the deserialization proxy.
        /// </summary>
        /// <param name="data">The raw data we will load from.</param>
        internal void SetObjectData(FaceColorDef_v1 data)
        {
            this.color = data.color;
        }

        public new Action RemapContents(DefinitionIdMapping mapping)
        {
            // Tracked references are refreshed after the base remap so they point at the remapped
            // subject.
            Action retVal = base.RemapContents(mapping);

            DefinitionBackReferenceManagerHelper.HandleChanged(this, ref backReferenceLoggingInitiated);

            return retVal;
        }

        #region IFaceColorDef Members

        /// <summary>
        /// Gets or sets the color associated with this <see cref="FaceColorDef"/>.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                // Setting the same color returns early, so no undo backup is recorded for a no-op.
                if (value == this.color)
                    return;
                // Backup must come before the write so undo restores the previous color.
                Backup();
                this.color = value;
            }
        }

        #endregion

        #region IColor Members

        bool IColor.Equals(IColor other)
        {
            // Color equality is decided by the face color helper, so any IFaceColorProvider can
            // compare equal to this, not just another FaceColorDef.
            return FaceColorHelper.EqualFaceColors(this, other as IFaceColorProvider);
        }

        #endregion

        /// <summary>
        /// Updates this <see cref="FaceColorDef"/> from its subject (a <see cref="INominalFaceDef"/>).
        /// </summary>
        /// <param name="subjectDef">The subject of this <see cref="FaceColorDef"/>.</param>
        /// <returns>true if this <see cref="FaceColorDef"/> updated its subject, otherwise false.</returns>
        protected override bool Update(out IDefinition subjectDef)
        {
            if (!base.Update(out subjectDef))
                return false;

            // if subject is null, it means that the subject was deleted when the design face dissapeared
            // after a union. this color managed to survive and find a new owner.
            if (subjectDef == null)
            {
                IPartDef parent = (IPartDef)this.Parent;

                // Each surviving nominal face gets its own new color definition with this color,
                // so after a merge every face that took over the area keeps the color.
                foreach (IDefinition subject in base.SurvivingSubjects)
                {
                    // Survivors that are not nominal faces get no color.
                    if (subject is INominalFaceDef)
                    {
                        new FaceColorDef(parent, (INominalFaceDef)subject, this.color);
                    }
                }
                // Returning false after making the copies means this definition did not update its
                // own subject.
                return false;
            }
            return true;
        }

        public ICollection<TrackedReference> GetTrackedReferences()
        {
            // A single reference to the subject face by its persistent id, so the color can find
            // its face again after it is remapped.
            return new TrackedReference[]
            {
                TrackedReference.Create<FaceColorToFaceReferenceType>(
                    new BasicMoniker<INominalFace>(Document.GetPersistentId(this.SubjectId))),
            };
        }
    }

    // Static helper class for handling PostRead for versions of OblaLio.
    public static class FaceColorPostReadHelper
    {
        /// <summary>
        /// Removes duplicate face colors from files saved before release version 223; it does
        /// nothing when the document or version table is null, or when the document is lightweight.
        /// </summary>
        public static void PostReadSheetMetalPart(
            IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // When opening a file.
            if (doc == null || highestSavedFromReleaseVersionTableOriginal == null)
                return;

            // If this is a lightweight document, we don't need to delete anything.
            if (isLightweight)
                return;

            // Get the last saved version of this part.
            int highestSavedFromVersion = 0;
            // With no entry for this document the version stays 0, which is below the limit, so
            // the duplicate cleanup runs.
            foreach (KeyValuePair<Guid, int> elem in highestSavedFromReleaseVersionTableOriginal)
            {
                if (doc.Id == elem.Key)
                {
                    highestSavedFromVersion = elem.Value;
                }
            }

            if (highestSavedFromVersion < 223)
            {
                // Files saved by older versions may hold several IFaceColorDefs for the same subject.
                // The first one found for each subject is kept, the others are marked for deletion.
                List<IFaceColorDef> listToRemove = new List<IFaceColorDef>();
                HashSet<IDefinition> subjects = new HashSet<IDefinition>();
                // Walk order decides which color survives: the first one found for a subject stays
                // and later ones are removed.
                foreach (IFaceColorDef faceColorDef in Walk.Filter<IFaceColorDef>(doc.Definitions))
                {
                    if (subjects.Contains(faceColorDef.Subject))
                    {
                        listToRemove.Add(faceColorDef);
                    }
                    else
                    {
                        subjects.Add(faceColorDef.Subject);
                    }
                }

                // Post delete all IFaceColorDef that we said we would delete.
                foreach (IFaceColorDef child in listToRemove)
                {
                    // Deletion waits until the walk is finished so the definitions collection is
                    // not changed while it is being enumerated.
                    child.Delete();
                }
            }
        }
    }
}
