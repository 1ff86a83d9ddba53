namespace OblaLio.SheetMetal
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Collections;
    using Geometry;
    using Serialization;

    /// <summary>
    /// Definition of the base sheet metal form
    /// </summary>
    public partial interface ISheetMetalFormDef :
        ISheetMetalObjectWithParametersDef<SheetMetalFormParameterType>
    {
        /// <summary>
        /// Gets the <see cref="ISheetMetalForm"/> evaluation of this definition.
        /// </summary>
        /// <param name="context">Context that the structure is defined in.</param>
        /// <returns>Structure evaluation.</returns>
        new ISheetMetalForm GetEvaluation(IEvalContext context);
    }

    /// <summary>
    /// Sheet metal form definition class
    /// </summary>
    [Serializable]
    public class SheetMetalFormDef : 
        SheetMetalObjectWithParametersDef<SheetMetalFormParameterType>, 
        ISheetMetalFormDef
    {
        /// <summary>
        /// These fields are written during deserialization under the keys type, shape, frame and
        /// faces.
        /// </summary>
        private ExtensibleEnum<SheetMetalFormType> type;
        private ExtensibleEnum<SheetMetalFormShape> shape;
        private IFrame frame;
        /// <summary>Face monikers</summary>
        private Set<IMoniker<INominalFace>> faces;
        /// <summary>The old storage for parameters</summary>
        private Dictionary<ExtensibleEnum<SheetMetalFormParameterType>, ISheetMetalFormParameterValue> oldParameterMap;

        #region construction and destruction

        /// <summary>
        /// Instantiates a new definition given its parent - monikers are supplied, so the faces it applies to should be passed in.
        /// </summary>
        /// <param name="parent">Part definition</param>
        /// <param name="faceMonikers">Face the base is applied to.</param>
        /// <param name="parameterMap">Parameters for the base.</param>
        public SheetMetalFormDef(
            IPartDef parent,
            SheetMetalFormType type,
            SheetMetalFormShape shape,
            IFrame frame,
            ICollection<IMoniker<INominalFace>> faceMonikers,
            IDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> parameterMap) : base(parent, parameterMap)
        {
            // The frame is kept by reference here, unlike the Frame setter, which copies.
            this.type = type;
            this.shape = shape;
            this.frame = frame;
            // A set drops duplicate face monikers.
            this.faces = new Set<IMoniker<INominalFace>>();

            foreach (var nominalFaceMoniker in faceMonikers)
            {
                this.faces.Add(nominalFaceMoniker);
            }
        }

        /// <summary>
        /// Used to create a copy of this definition for cloning.
        /// </summary>
        /// <param name="other">Existing definition to copy.</param>
        protected SheetMetalFormDef(SheetMetalFormDef other)
            : base(other)
        {
            this.type = other.type;
            this.shape = other.shape;
            // The frame is shared with the source definition, not copied; later writes replace it
            // through the setter rather than changing it in place.
            this.frame = other.Frame;
            this.faces = new Set<IMoniker<INominalFace>>();

            foreach (var nominalFaceMoniker in other.Faces)
            {
                this.faces.Add(nominalFaceMoniker);
            }
        }

        #endregion

        #region IEvaluation members

        /// <summary>
        /// Gets the structure evaluation of this definition.
        /// </summary>
        /// <param name="context">Context that the structure is defined in.</param>
        /// <returns>Structure evaluation.</returns>
        public new ISheetMetalForm GetEvaluation(IEvalContext context)
        {
            // The cast assumes the base evaluation was created by CreateEvaluation below.
            return (SheetMetalForm)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates the structure evaluation for this definition.
        /// </summary>
        /// <param name="context">Context for the evaluation.</param>
        /// <returns>Structure evaluation.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetMetalForm(context, this);
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Creates a copy of this definition
        /// </summary>
        /// <returns>A new definition</returns>
        public sealed override IDefinition Clone()
        {
            return new SheetMetalFormDef(this);
        }

        #endregion
        #region DefinitionUpdateWorker helpers

        /// <summary>
        /// Forms use the default update worker with no post-update step.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = 
            DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Create an update worker for this definition.
        /// </summary>
        /// <returns></returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Gets the key that defines the type of DefinitionUpdateWorker.
        /// Definitions must return a key to define the update worker they prefer.
        /// </summary>
        /// <returns></returns>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }
        #endregion

        #region IDefinition:Update

        /// <summary>
        /// Updates parameter and other content based on the monikers that will move/resolve in the document.
        /// </summary>
        /// <returns>True if the def is still valid, false if faces have been removed that render it invalid.</returns>
        public override bool Update()
        {
            // Each face moniker is resolved to its surviving faces in the document context.
            var doc = this.Document;
            var ctx = DocManager.Instance.GetContext(doc);
            Set<IMoniker<INominalFace>> newFaceMonikers = new Set<IMoniker<INominalFace>>();
            bool modify = false;

            foreach (var nomFaceMon in faces)
            {
                // A moniker that resolves to exactly one survivor keeps the definition unchanged;
                // zero or several survivors mark it as modified.
                if (nomFaceMon.IsResolvable(doc, this))
                {
                    var resolvedFaces = nomFaceMon.ResolveSurvivors(ctx);
                    foreach (var resolvedFace in resolvedFaces)
                    {
                        newFaceMonikers.Add(resolvedFace.Moniker);
                    }

                    if (resolvedFaces.Count == 1)
                        continue;
                }

                // Unresolvable, split or lost faces fall through to here. A basic moniker gets one
                // more attempt to find survivors.
                modify = true;
                var basicMoniker = nomFaceMon as BasicMoniker<INominalFace>;
                if (basicMoniker != null)
                {
                    var bestSurvivor = basicMoniker.ResolveSurvivors(ctx);

                    if (bestSurvivor.Count != 0)
                    {
                        foreach (var survivor in bestSurvivor)
                        {
                            newFaceMonikers.Add(survivor.Moniker);
                        }
                    }
                }
            }

            // With no surviving faces the form is no longer valid, and false is returned before
            // anything is changed.
            if (CollectionHelper.IsEmpty(newFaceMonikers))
                return false;

            if (modify)
            {

                // The backup comes before the change so that undo can restore the old face set.
                this.Backup();
                faces.Clear();
                faces.AddRange(newFaceMonikers);
            }
            return true;
        }
        #endregion

        #region IDeserializationCallback Members
        /// <summary>
        /// Post-read modifications make it possible to maintain compatibility with older forms
        /// </summary>
        /// <param name="sender">Not used</param>
        public void OnDeserialization(object sender)
        {
            // Files in the old format carry a separate parameter map; it is moved into the shared
            // parameter storage once, then cleared so the upgrade is not repeated.
            if(oldParameterMap != null && oldParameterMap.Count > 0)
            {
                UpgradeFormParameterMapToObjectParameterMap(oldParameterMap);
                oldParameterMap.Clear();
            }
        }
        #endregion
        #region serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="SheetMetalFormDef"/> class
        /// used during deserialization of definitions.
        /// </summary>
        /// <param name="proxy"></param>
        protected internal SheetMetalFormDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="info">Not used</param>
        /// <param name="context">Not used</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The key names must match the fields of SheetMetalFormDef_v1, which reads them back.
            info.AddValue("type", this.type);
            info.AddValue("shape", this.shape);
            info.AddValue("frame", this.frame);
            info.AddValue("faces", CollectionHelper.ToArray(faces));
            // We write old-style SheetMetalFormDef_v1 serialization, so old dlls can
            // read files with these objects.
            DeserializationProxy.SetType(info, typeof(SheetMetalFormDef_v1));
        }

        /// <summary>
        /// Deserializes data from the object provided
        /// </summary>
        /// <param name="data">Proxy object used for deserialization</param>
        internal void SetObjectData(SheetMetalFormDef_v1 data)
        {
            // The parameters are held in the old map until OnDeserialization upgrades them.
            type = data.type;
            shape = data.shape;
            frame = data.frame;

            this.faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; ++i)
            {
                this.faces.Add(data.faces[i]);
            }

            DictionaryHelper.CopyDictionaryOnto(data.parameterMap, ref this.oldParameterMap);
        }

        #endregion

        /// <summary>
        /// The sheet metal form type
        /// </summary>
        public SheetMetalFormType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// The sheet metal form shape
        /// </summary>
        public SheetMetalFormShape Shape
        {
            get
            {
                return shape;
            }
        }

        /// <summary>
        /// The sheet metal formframe
        /// </summary>
        public IFrame Frame
        {
            get
            {
                return frame;
            }
            set
            {
                // The backup comes before the change, and the definition keeps its own copy so
                // that callers cannot change it afterwards.
                this.Backup();
                frame = value != null ? new Frame(value) : null;
            }
        }

        /// <summary>
        /// Gets the monikers for the faces used to create this form.
        /// </summary>
        public override ICollection<IMoniker<INominalFace>> Faces
        {
            get
            {
                return faces;
            }
        }

        /// <summary>
        /// Replaces the face monikers of this form.
        /// </summary>
        /// <param name="faces"></param>
        public override void ReplaceFaces(ICollection<IMoniker<INominalFace>> faces)
        {
            // The incoming collection is copied into a new set, so duplicates are dropped and
            // later changes to the argument have no effect.
            Backup();
            this.faces = new Set<IMoniker<INominalFace>>(faces);
        }
    }
}
