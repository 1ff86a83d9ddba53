namespace OblaLio
{
    using OblaLio.Modeler;
    using OblaLio.Serialization;
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable]
    public class NominalFaceDef : Definition, ISerializable, ICanResumeFromModelerDefinition, IOverrideDefinitionSerialization, INominalFaceDef
    {

        /// <summary>
        /// These cache fields are not saved, so a loaded face recomputes its area on first use.
        /// </summary>
        [NonSerialized]
        private double cacheArea = 0;

        [NonSerialized]
        private ObjectId cacheState = ObjectId.Empty;

        // serialization constructor
        protected internal NominalFaceDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Non-lightweight bodies always save their faces; lightweight ones save them only when the
        /// global template-with-body setting is on.
        /// </summary>
        public bool IsSerialized
        {
            get
            {
                // If the body is not lightweight, then always serialize
                if (!Parent.IsLightweight)
                {
                    return true;
                }

                // Otherwise check the global
                return NominalBodyDef.SaveTemplateWithBody;
            }
        }


        /// <summary>
        /// Constructs a new NominalFaceDef
        /// </summary>
        /// <param name="parent">The definition to be the new node's parent.</param>
        /// <param name="faceUpdateState">An object id specifying the state to be used for the
        /// face (usually a state when the face was in a nominal state).</param>
        /// <param name="faceObjectId">An object id defining the face within the state.</param>
        public NominalFaceDef(INominalBodyDef parent, ObjectId faceObjectId, ObjectId faceUpdateState)
            : base(parent, faceObjectId, faceUpdateState)
        {
        }

        public new void GetObjectData(
            SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(NominalFaceDef_v1));
        }

        /// <summary>
        /// Loads data from the deserialization proxy.
        /// </summary>
        /// <param name="data">The raw data we will load from.</param>
        internal void SetObjectData(NominalFaceDef_v1 data)
        {
        }

        internal static INominalFaceDef Create(INominalBodyDef parent)
        {
            Argument.IsNotNull("parent", parent);
            return new NominalFaceDef(parent);
        }

        internal static INominalFaceDef CreateWithObjectId(INominalBodyDef parent, ObjectId faceObjectId)
        {
            Argument.IsNotNull("parent", parent);
            return new NominalFaceDef(parent, faceObjectId);
        }

        /// <summary>
        /// Creates a nominal face definition without connecting it to a design object.
        /// </summary>
        /// <param name="parent">The parent body definition.</param>
        public NominalFaceDef(INominalBodyDef parent)
            : base(parent)
        {
        }

        public NominalFaceDef(INominalBodyDef parent, ObjectId faceObjectId)
            : base(parent, faceObjectId)
        {
        }

        protected NominalFaceDef(NominalFaceDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Retrieves the evaluation of this definition.
        /// </summary>
        /// <param name="context">specifies the evaluation context.</param>
        /// <returns>the evaluation of this definition.</returns>
        public new INominalFace GetEvaluation(IEvalContext context)
        {
            return (INominalFace)base.GetEvaluation(context);
        }

        /// <summary>
        /// The parent body.
        /// </summary>
        public new INominalBodyDef Parent
        {
            get
            {
                return (INominalBodyDef)base.IDefinition.Parent;
            }
            set
            {
                base.IDefinition.Parent = value;
            }
        }

        /// <summary>
        /// This debug-only check reads the area just to make the modeler validate the face; the
        /// value itself is discarded.
        /// </summary>
        [Conditional("DEBUG")]
        private void DebugCheckFaceArea()
        {
            // Simply getting the area on the nominal is sufficient to check if it's valid.
            IFace f = this.Parent?.RawFormTemplate?.GetModelerFace(this.Id);
            if (f != null) { var a = f.Area; }
        }

        /// <summary>
        /// Gets the area of this nominal face,
        /// </summary>
        public double Area
        {
            get
            {
                // The cached area stays valid until UpdateState changes, so repeated reads between
                // updates skip the modeler call.
                if (cacheState != this.UpdateState)
                {
                    cacheState = this.UpdateState;
                    // With no parent, template or modeler face, the area reads as 0 and that 0 is
                    // cached for this state.
                    cacheArea = 0;

                    IFace f = this.Parent?.RawFormTemplate?.GetModelerFace(this.Id);
                    if (f != null)
                    {
                        cacheArea = f.Area;
                    }
                }
                return cacheArea;
            }
        }

        /// <summary>
        /// Creates an evaluation of the definition.
        /// </summary>
        /// <param name="context">evaluation context.</param>
        /// <returns>a new Evalution associated with the given <paramref name="context"/>.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NominalFace(context, this);
        }

        /// <summary>
        /// Creates a duplicate copy of this object.
        /// </summary>
        /// <returns>a new copy of this object.</returns>
        public sealed override IDefinition Clone()
        {
            return new NominalFaceDef(this);
        }

        /// <summary>
        /// Undo record for adding fillet info; its redo is the remove record, and the two records
        /// switch back and forth on each undo and redo.
        /// </summary>
        private class BackupAddFilletInfo : BackupDefinition<Definition>
        {
            private IEvalContext evalContext;

            public BackupAddFilletInfo(IDocument doc, Definition def, IEvalContext evalContext)
                : base(doc, def)
            {
                this.evalContext = evalContext;
            }

            public override IUndoAction GetRedoAction()
            {
                return new BackupRemoveFilletInfo(this.Document, this.Definition, this.evalContext);
            }
        }

        private class BackupRemoveFilletInfo : BackupDefinition<Definition>
        {
            private IEvalContext evalContext;

            public BackupRemoveFilletInfo(IDocument doc, Definition def, IEvalContext evalContext)
                : base(doc, def)
            {
                this.evalContext = evalContext;
            }

            public override IUndoAction GetRedoAction()
            {
                return new BackupAddFilletInfo(this.Document, this.Definition, this.evalContext);
            }

            /// <summary>
            /// After restoring the definition, the face's fillet info is cleared and recomputed by
            /// the modeler, so any user marking is dropped.
            /// </summary>
            public override void Apply()
            {
                base.Apply();
                // Without an eval context there is no face to recompute, so only the base restore
                // runs.
                if (this.evalContext == null)
                    return;
                INominalFace facet = this.Definition.GetEvaluation(evalContext) as INominalFace;
                if (facet == null)
                    return;
                facet.ModelerFace.FilletInfo = null;
                FilletFace.GetFilletInfo(facet.ModelerFace);
            }
        }

        /// <summary>
        /// Removes potential fillet info set by the user in the face
        /// </summary>
        /// <param name="context"></param>
        public void RemoveFilletInfoByUser(IEvalContext context)
        {
            if (context == null) return;
            INominalFace evalNomFace = GetEvaluation(context);
            if (evalNomFace == null) return;
            // Fillet info lives on the master occurrence, so changes made through an instance
            // apply to every occurrence.
            INominalFace facet = Occurrence.GetMaster<INominalFace>(evalNomFace);

            IFilletInfo info = facet.ModelerFace.FilletInfo;
            // if there is no info saved, or there is a UserDefinedNoneInfo, there is nothing to modify
            if (info == null || (object)info == (object)FilletInfo.UserDefinedNone || !info.IsFillet) return;

            // The undo record is written before the marker is assigned so undo can bring back the
            // prior info.
            BackupIncremental<Definition>(() => { return new BackupRemoveFilletInfo(this.Document, this, ((IEvaluation)facet).Context); });

            // Marking the face UserDefinedNone records that the user chose "not a fillet", which
            // is different from having no info at all.
            facet.ModelerFace.FilletInfo = (IFilletInfo)FilletInfo.UserDefinedNone;
        }

        /// <summary>
        /// Reassigns the modeler faces based on this facets information
        /// </summary>
        /// <param name="context"></param>
        /// <returns>true if the user defined fillet info was assigned, false if there was no information</returns>
        public bool ResetUserDefinedNoneFilletInfoByUser(IEvalContext context)
        {
            if (context == null) return false;
            INominalFace evalNomFace = GetEvaluation(context);
            if (evalNomFace == null) return false;
            INominalFace facet = Occurrence.GetMaster<INominalFace>(evalNomFace);

            IFace face = facet.ModelerFace;
            IFilletInfo info = face.FilletInfo;
            // Only a face the user marked as none is reset; the info is then cleared and
            // recomputed by the modeler.
            if (info != null && info.IsUserDefinedNone)
            {
                // The add record restores the definition without recomputing fillet info, so
                // undoing this step brings back the marker.
                BackupIncremental<Definition>(() => { return new BackupAddFilletInfo(this.Document, this, ((IEvaluation)facet).Context); });
                face.FilletInfo = null;
                Modeler.FilletFace.GetFilletInfo(face);

                return true;
            }
            return false;
        }
    }
}
