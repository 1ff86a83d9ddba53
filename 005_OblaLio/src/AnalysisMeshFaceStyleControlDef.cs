using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
#if !SERVER
using OblaLio.Api;
#endif
using OblaLio;

namespace OblaLio
{
    /// <summary>
    /// Defines the style of a body element to be used in the computation of the finite element mesh.
    /// </summary>
    [Serializable]
    public class AnalysisMeshFaceStyleControlDef : ObjectWithFlexibleParametersDef<AnalysisMeshFaceStyleControlParameterType>, IAnalysisMeshFaceStyleControlDef
    {
        #region Ctors

        internal AnalysisMeshFaceStyleControlDef(IPartDef parent, ICollection<IMoniker<INominalFace>> faces, 
            ICollection<IMoniker<IEdgePoint>> sideVertices, ICollection<IMoniker<IEdgePoint>> cornerVertices, 
            ICollection<IMoniker<IEdgePoint>> endVertices,
            IDictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            this.faces = new Set<IMoniker<INominalFace>>(faces);
            this.sideVertices = new Set<IMoniker<IEdgePoint>>(sideVertices);
            this.cornerVertices = new Set<IMoniker<IEdgePoint>>(cornerVertices);
            this.endVertices = new Set<IMoniker<IEdgePoint>>(endVertices);
        }

        /// <summary>
        /// Implementation of the Clone pattern. Do not call this method directly.
        /// </summary>
        /// <param name="other"></param>
        protected AnalysisMeshFaceStyleControlDef(AnalysisMeshFaceStyleControlDef other)
            : base(other)
        {
            this.faces = new Set<IMoniker<INominalFace>>(other.faces);
            this.sideVertices = new Set<IMoniker<IEdgePoint>>(other.sideVertices);
            this.cornerVertices = new Set<IMoniker<IEdgePoint>>(other.cornerVertices);
            this.endVertices = new Set<IMoniker<IEdgePoint>>(other.endVertices);
        }

        #endregion
        #region Public Members (Overridables)

        /// <summary>
        /// Retrieves the evaluation instance of this definition. This method must be invoked in order to
        /// examine settings stored on this definition.
        /// </summary>
        /// <param name="context">Context for the evaluation</param>
        /// <returns>Evaluation instance</returns>
        /// <remarks>
        /// To retrieve the evaluation instance for an element, use
        /// AnalysisMeshFaceStyleControlDef.GetEvaluation(...) with the same context.
        /// </remarks>
        public new IAnalysisMeshFaceStyleControl GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshFaceStyleControl)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates an instance of <see cref="IAnalysisMeshFaceStyleControl"/> that represents an evaluation
        /// of the Definition. This method is implementation of the abstract factory pattern used by 
        /// <see cref="Definition.GetEvaluation"/>. You should not need to call it directly.
        /// </summary>
        /// <param name="context">Context for the evaluation</param>
        /// <returns><see cref="IAnalysisMeshFaceStyleControl"/></returns>
        sealed public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            var analysisMeshControlStyle = new AnalysisMeshFaceStyleControl(context, this);
            return analysisMeshControlStyle;
        }


        /// <summary>
        /// Returns a new <see cref="IAnalysisMeshFaceStyleControlDef"/> that is a deep copy of this instance. 
        /// </summary>
        /// <returns>A new <see cref="IAnalysisMeshFaceStyleControlDef"/> instance that is a copy of this instance.</returns>
        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshFaceStyleControlDef(this);
        }

        #endregion


        #region IDefUpdateWorker

        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Creates a custom worker object that encapsulates operations involved in updating elements associated with this definition.
        /// </summary>
        /// <returns></returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        /// <summary>
        /// Gets an identifier that can be used to associate elements with update workers.  Definition types supplying custom
        /// update workers must override this member to provide a unique key.
        /// </summary>
        /// <value></value>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Called when a definition is loaded from a file if it is not the same version as the current application.
        /// Can also be called when creating a new definition and when converting from something else.
        /// The definition should make itself fully usable on return from this function.
        /// </summary>
        /// <returns>Returns false if the base update fails or none of the faces can be resolved</returns>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            var doc = Document;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            if (!faces
                 .Select(faceMoniker => faceMoniker.Resolve(context))
                 .Any(nomFace => nomFace != null))
                return false;
            return true;
        }

        #endregion
        #region ISerializable support

        /// <summary>
        /// Deserialization constructor called by the serialization framework and should not be called by user code.
        /// </summary>
        /// <param name="proxy"></param>
        protected internal AnalysisMeshFaceStyleControlDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        ///  Populates the SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("faces", CollectionHelper.ToArray<IMoniker<INominalFace>>(faces));
            info.AddValue("cornerVertices", CollectionHelper.ToArray<IMoniker<IEdgePoint>>(cornerVertices));
            info.AddValue("endVertices", CollectionHelper.ToArray<IMoniker<IEdgePoint>>(endVertices));
            info.AddValue("sideVertices", CollectionHelper.ToArray<IMoniker<IEdgePoint>>(sideVertices));
            DeserializationProxy.SetType(info, typeof(AnalysisMeshFaceStyleControlDef_v1));
        }

        #endregion

        #region Data members
        Set<IMoniker<INominalFace>> faces;
        Set<IMoniker<IEdgePoint>> sideVertices;
        Set<IMoniker<IEdgePoint>> cornerVertices;
        Set<IMoniker<IEdgePoint>> endVertices;
        #endregion

        internal void SetObjectData(AnalysisMeshFaceStyleControlDef_v1 data)
        {
            faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; ++i)
                faces.Add(data.faces[i]);
            sideVertices = new Set<IMoniker<IEdgePoint>>();
            for (int i = 0; i < data.sideVertices.Length; ++i)
                sideVertices.Add(data.sideVertices[i]);
            cornerVertices = new Set<IMoniker<IEdgePoint>>();
            for (int i = 0; i < data.cornerVertices.Length; ++i)
                cornerVertices.Add(data.cornerVertices[i]);
            endVertices = new Set<IMoniker<IEdgePoint>>();
            for (int i = 0; i < data.endVertices.Length; ++i)
                endVertices.Add(data.endVertices[i]);
        }

        /// <summary>
        /// Gets the scoping selection for this analysis mesh style control element. This controls
        /// which nominal faces in the part it affects.
        /// </summary>
        /// <value>
        /// The scoping monikers.
        /// </value>
        public ICollection<IMoniker<INominalFace>> Faces { get { return faces; } }
        /// <summary>
        /// Gets the side vertices.
        /// </summary>
        /// <value>
        /// The side vertices.
        /// </value>
        public ICollection<IMoniker<IEdgePoint>> SideVertices { get { return sideVertices; } }
        /// <summary>
        /// Gets the corner vertices.
        /// </summary>
        /// <value>
        /// The corner vertices.
        /// </value>
        public ICollection<IMoniker<IEdgePoint>> CornerVertices { get { return cornerVertices; } }
        /// <summary>
        /// Gets the end vertices.
        /// </summary>
        /// <value>
        /// The end vertices.
        /// </value>
        public ICollection<IMoniker<IEdgePoint>> EndVertices { get { return endVertices; } }
        /// <summary>
        /// Remove faces from this define scoping
        /// </summary>
        /// <param name="nomFaces">The faces.</param>
        public void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces)
        {
            Backup();
            faces.RemoveRange(nomFaces);
        }
        /// <summary>
        /// Updates the vertices to be included in this define scoping
        /// </summary>
        /// <param name="sides">Side vertices</param>
        /// <param name="corners">Corner vertices</param>
        /// <param name="ends">End vertices</param>
        public void Update(ICollection<IMoniker<IEdgePoint>> sides, ICollection<IMoniker<IEdgePoint>> corners, ICollection<IMoniker<IEdgePoint>> ends)
        {
            Backup();
            sideVertices.Clear();
            cornerVertices.Clear();
            endVertices.Clear();
            foreach (var vertex in sides)
                sideVertices.AddUnique(vertex);
            foreach (var vertex in ends)
                endVertices.AddUnique(vertex);
            foreach (var vertex in corners)
                cornerVertices.AddUnique(vertex);
        }
    }
}
