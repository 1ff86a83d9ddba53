/*
 * Defines a mesh match control on a part, holding four sets of monikers: high faces, low faces,
 * axes and vertices. The constructors build new sets from their inputs, so a definition never
 * shares set objects with callers or with the definition it was copied from. Update succeeds only
 * when at least one high-face moniker resolves in the document's evaluation context; the other
 * three sets are not checked there. Serialization writes each set as an array, and SetObjectData
 * rebuilds the sets from the versioned data object. The second Update overload replaces the low
 * faces, axes and vertices and leaves the high faces alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class AnalysisMeshMatchControlDef : ObjectWithFlexibleParametersDef<AnalysisMeshMatchControlParameterType>, IAnalysisMeshMatchControlDef
    {
        /// <summary>
        /// The high faces. This set is serialized under "highfaces" and is the only set that Update
        /// resolves.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;
        private Set<IMoniker<INominalFace>> lowfaces;
        private Set<IMoniker<IEvaluation>> axisCollection;
        private Set<IMoniker<IEvaluation>> vertexCollection;
        /// <summary>
        /// Each input collection is copied into a new set, so later changes to the caller's
        /// collections do not reach this definition.
        /// </summary>
        internal AnalysisMeshMatchControlDef(IPartDef parent,
                                             ICollection<IMoniker<INominalFace>> faces,
                                             ICollection<IMoniker<INominalFace>> lowfaces,
                                             ICollection<IMoniker<IEvaluation>> axisCollection,
                                             ICollection<IMoniker<IEvaluation>> vertexCollection,
                                             IDictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            this.faces = new Set<IMoniker<INominalFace>>(faces);
            this.lowfaces = new Set<IMoniker<INominalFace>>(lowfaces);
            this.axisCollection = new Set<IMoniker<IEvaluation>>(axisCollection);
            this.vertexCollection = new Set<IMoniker<IEvaluation>>(vertexCollection);
        }

        /// <summary>
        /// Building new sets means that editing a clone's sets leaves the original's sets
        /// unchanged, though both hold the same moniker objects.
        /// </summary>
        protected AnalysisMeshMatchControlDef(AnalysisMeshMatchControlDef other)
            : base(other)
        {
            faces = new Set<IMoniker<INominalFace>>(other.faces);
            lowfaces = new Set<IMoniker<INominalFace>>(other.lowfaces);
            axisCollection = new Set<IMoniker<IEvaluation>>(other.axisCollection);
            vertexCollection = new Set<IMoniker<IEvaluation>>(other.vertexCollection);
        }

        public new IAnalysisMeshMatchControl GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshMatchControl)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshMatchControl(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshMatchControlDef(this);
        }

        #region Update
        /// <summary>
        /// Static key shared by every instance, matching the worker type that
        /// CreateDefinitionUpdateWorker returns.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            // The context comes from DocManager for this definition's document, so monikers
            // resolve against that document's evaluation.
            IDocument doc = this.Document;
            IEvalContext ctx = DocManager.Instance.GetContext(doc);

            // Example: with three high-face monikers where two resolve to null and one to a face,
            // Any finds the face and Update returns true. An empty faces set gives an empty list,
            // and Update returns false.
            List<INominalFace> nomFaces = faces.Select(faceMoniker => faceMoniker.Resolve(ctx)).ToList();
            if (!nomFaces.Any(nomFace => nomFace != null))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Serialization
        protected internal AnalysisMeshMatchControlDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// The keys match the fields that SetObjectData reads from AnalysisMeshMatchControlDef_v1.
        /// The field faces is stored under "highfaces".
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                      System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("highfaces", faces.ToArray());
            info.AddValue("lowfaces", lowfaces.ToArray());
            info.AddValue("axisCollection", axisCollection.ToArray());
            info.AddValue("vertexCollection", vertexCollection.ToArray());
            DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.AnalysisMeshMatchControlDef_v1));
        }

        /// <summary>
        /// Builds all four sets anew from the arrays, replacing any sets the deserialization
        /// constructor left.
        /// </summary>
        internal void SetObjectData(global::OblaLio.Serialization.AnalysisMeshMatchControlDef_v1 data)
        {
            faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.highfaces.Length; ++i)
            {
                faces.Add(data.highfaces[i]);
            }
            lowfaces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.lowfaces.Length; ++i)
            {
                lowfaces.Add(data.lowfaces[i]);
            }
            axisCollection = new Set<IMoniker<IEvaluation>>();
            for (int i = 0; i < data.axisCollection.Length; ++i)
            {
                axisCollection.Add(data.axisCollection[i]);
            }
            vertexCollection = new Set<IMoniker<IEvaluation>>();
            for (int i = 0; i < data.vertexCollection.Length; ++i)
            {
                vertexCollection.Add(data.vertexCollection[i]);
            }
        }
        #endregion

        #region IAnalysisMeshMatchControlDef Members

        /// <summary>
        /// These properties return the live sets, not copies. Changes made through them alter the
        /// definition directly, and the Update overload below depends on this.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
        }
        public ICollection<IMoniker<INominalFace>> LowFaces
        {
            get { return lowfaces; }
        }
        public ICollection<IMoniker<IEvaluation>> AxisCollection
        {
            get { return axisCollection; }
        }
        public ICollection<IMoniker<IEvaluation>> VertexCollection
        {
            get { return vertexCollection; }
        }

        /// <summary>
        /// Removes only from the high faces. The low face, axis and vertex sets are unchanged.
        /// </summary>
        public void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces)
        {
            Backup();
            faces.RemoveRange(nomFaces);
        }

        /// <summary>
        /// Backup runs before the three sets are cleared and refilled from the arguments. Faces,
        /// the high faces, is left untouched, so the result of the parameterless Update is not
        /// affected.
        /// </summary>
        public void Update(ICollection<IMoniker<INominalFace>> lowFaces, ICollection<IMoniker<IEvaluation>> axis, 
                           ICollection<IMoniker<IEvaluation>> vertexEvals)
        {
            Backup();
            LowFaces.Clear();
            AxisCollection.Clear();
            VertexCollection.Clear();
            foreach (var face in lowFaces)
                LowFaces.AddUnique(face);
            foreach (var axe in axis)
                AxisCollection.AddUnique(axe);
            foreach (var vertEval in vertexEvals)
                VertexCollection.AddUnique(vertEval);
        }
        #endregion
    }
}
