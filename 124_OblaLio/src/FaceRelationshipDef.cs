namespace OblaLio
{
    using Geometry;
    using Modeler;
    using Serialization;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class used to define face-to-face relationships.
    /// </summary>
    [Serializable]
    public abstract class FaceRelationshipDef : DefinitionWithUpdate, IFaceRelationshipDef
    {
        /// <summary>
        /// Strings used for serialization.
        /// </summary>
        private static class Strings
        {
            public const string FirstFace = "firstFace";
            public const string SecondFace = "secondFace";
        }

        /// <summary>
        /// The worker key and CreateDefinitionUpdateWorker both use the no-post-update default, so
        /// a subclass that overrides one to add a post update must override the other to match.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        private IMoniker<INominalFace> firstFace;
        private IMoniker<INominalFace> secondFace;

        /// <summary>
        /// Definition constructor
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="firstFace">firstFace</param>
        /// <param name="secondFace">secondFace</param>
        protected FaceRelationshipDef(IPartDef parent, IMoniker<INominalFace> firstFace, IMoniker<INominalFace> secondFace) :
            base(parent)
        {
            this.firstFace = firstFace;
            this.secondFace = secondFace;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The other.</param>
        protected FaceRelationshipDef(FaceRelationshipDef other) : base(other)
        {
            // The copy shares the same moniker instances as the source; the monikers themselves
            // are not duplicated.
            this.firstFace = other.firstFace;
            this.secondFace = other.secondFace;
        }

        /// <summary>
        /// This property returns an evaluation object.
        /// </summary>
        /// <param name="context">context</param>
        public IFaceRelationship GetEvaluation(IEvalContext context)
        {
            return (IFaceRelationship)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates the worker.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Override to create a worker with a post update.</remarks>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey 
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// The relationship is valid only while the base update succeeds and both face monikers
        /// still resolve in the current document; if either face is gone, this returns false.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            IDocument document = Document;
            return firstFace.IsResolvable(document, this) && secondFace.IsResolvable(document, this);
        }

        /// <summary>
        /// This constructor is used for deserialization.
        /// </summary>
        /// <param name="proxy">proxy</param>
        protected internal FaceRelationshipDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <param name="info">Output serialization information</param>
        /// <param name="context">Streaming context</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "context is a struct and thus cannot be null")]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(Strings.FirstFace, firstFace);
            info.AddValue(Strings.SecondFace, secondFace);
            // The stream records the type as FaceRelationshipDef_v1, so deserialization goes
            // through that type and then SetObjectData; the key strings must match what
            // FaceRelationshipDef_v1 reads.
            DeserializationProxy.SetType(info, typeof(FaceRelationshipDef_v1));
        }

        /// <summary>
        /// Initializes this instance with the specified data.
        /// </summary>
        /// <param name="data">Deserialized object data</param>
        internal void SetObjectData(FaceRelationshipDef_v1 data)
        {
            // Called after proxy construction to fill in the faces; until it runs, both faces are
            // null and Update would throw.
            this.firstFace = data.firstFace;
            this.secondFace = data.secondFace;
        }

        /// <summary>
        /// Retrieves the FirstFace value of the object.
        /// </summary>
        public IMoniker<INominalFace> FirstFace
        {
            get { return firstFace; }
        }

        /// <summary>
        /// Retrieves the SecondFace value of the object.
        /// </summary>
        public IMoniker<INominalFace> SecondFace
        {
            get { return secondFace; }
        }
    }
}
