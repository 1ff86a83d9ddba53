/*
 * Defines a boundary-layer mesh control as three sets of monikers (faces, edges and secondary
 * selections, exposed as DirectionTargets) on top of the flexible parameters kept by the base
 * class. A new control is built from either faces or edges, and the other set starts empty. Clone
 * copies all three sets into a new instance. Update fails when the base update fails or when no
 * face and no edge moniker resolves in the document's evaluation context. Serialization writes the
 * sets as arrays tagged with the AnalysisMeshBoundaryLayersControlDef_v1 proxy type, and
 * SetObjectData loads them back after the proxy constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class AnalysisMeshBoundaryLayersControlDef : ObjectWithFlexibleParametersDef<AnalysisMeshBoundaryLayersControlParameterType>, IAnalysisMeshBoundaryLayersControlDef
    {
        /// <summary>
        /// Monikers rather than resolved objects are stored, so the geometry is looked up again in
        /// whatever context Update or an evaluation uses.
        /// </summary>
        private Set<IMoniker<INominalFace>> faces;
        private Set<IMoniker<INominalEdge>> edges;
        private Set<IMoniker<IEvaluation>> secondarySelections;

        internal AnalysisMeshBoundaryLayersControlDef(IPartDef parent,
            ICollection<IMoniker<INominalFace>> faces, ICollection<IMoniker<IEvaluation>> secondarySelections,
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            // A face-based control keeps an empty edge set, so the edge check in Update passes
            // straight through.
            this.edges = new Set<IMoniker<INominalEdge>>();
            this.faces = new Set<IMoniker<INominalFace>>(faces);
            this.secondarySelections = new Set<IMoniker<IEvaluation>>(secondarySelections);
        }

        internal AnalysisMeshBoundaryLayersControlDef(IPartDef parent,
            ICollection<IMoniker<INominalEdge>> edges, ICollection<IMoniker<IEvaluation>> secondarySelections,
            IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> parameterMap)
            : base(parent, parameterMap)
        {
            // An edge-based control keeps an empty face set, so the face check in Update passes
            // straight through.
            this.faces = new Set<IMoniker<INominalFace>>();
            this.edges = new Set<IMoniker<INominalEdge>>(edges);
            this.secondarySelections = new Set<IMoniker<IEvaluation>>(secondarySelections);
        }

        /// <summary>
        /// Builds fresh Set instances from the source's sets, so a clone and its source never hold
        /// the same Set objects.
        /// </summary>
        protected AnalysisMeshBoundaryLayersControlDef(AnalysisMeshBoundaryLayersControlDef other)
            : base(other)
        {
            this.faces = new Set<IMoniker<INominalFace>>(other.faces);
            this.edges = new Set<IMoniker<INominalEdge>>(other.edges);
            this.secondarySelections = new Set<IMoniker<IEvaluation>>(other.secondarySelections);
        }

        /// <summary>
        /// Hides the base method to return the typed evaluation; the cast throws
        /// InvalidCastException if the base returns an evaluation of another type.
        /// </summary>
        public new IAnalysisMeshBoundaryLayersControl GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshBoundaryLayersControl)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshBoundaryLayersControl(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new AnalysisMeshBoundaryLayersControlDef(this);
        }

        /// <summary>
        /// The key and the worker both come from DefaultDefinitionUpdateWorkerWithNoPostUpdate, so
        /// the worker kind and the key that identifies it match.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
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
                return false;

            IDocument document = this.Document;
            IEvalContext ctx = DocManager.Instance.GetContext(document);
            // All returns true on an empty sequence, so empty sets count as unresolved. For
            // example, a face-based control whose two faces both resolve to null and whose edge
            // set is empty returns false. If even one face resolves, the edges are not checked.
            if (faces.Select((IMoniker<INominalFace> faceMoniker) => faceMoniker.Resolve(ctx)).All((INominalFace nomFace) => nomFace == null))
            {
                if(edges.Select((IMoniker<INominalEdge> edgeMoniker) => edgeMoniker.Resolve(ctx)).All((INominalEdge nomEdge) => nomEdge == null))
                    return false;
            }

            return true;

        }

        /// <summary>
        /// Leaves all three sets null until SetObjectData fills them from the deserialized data.
        /// </summary>
        protected internal AnalysisMeshBoundaryLayersControlDef(IDeserializationProxy proxy) : base(proxy)
        {
        }
        /// <summary>
        /// The keys "faces", "edges" and "secondarySelections" are the names under which the v1
        /// data carries the arrays that SetObjectData reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("faces", this.faces.ToArray<IMoniker<INominalFace>>());
            info.AddValue("edges", this.edges.ToArray<IMoniker<INominalEdge>>());
            info.AddValue("secondarySelections", this.secondarySelections.ToArray<IMoniker<IEvaluation>>());
            // Records the proxy type, so deserialization goes through
            // AnalysisMeshBoundaryLayersControlDef_v1 and then SetObjectData.
            DeserializationProxy.SetType(info, typeof(AnalysisMeshBoundaryLayersControlDef_v1));
        }

        /// <summary>
        /// Replaces each set with a new one built element by element from the v1 arrays. A null
        /// array would throw NullReferenceException at its Length check.
        /// </summary>
        internal void SetObjectData(AnalysisMeshBoundaryLayersControlDef_v1 data)
        {
            faces = new Set<IMoniker<INominalFace>>();
            for (int i = 0; i < data.faces.Length; i++)
                faces.Add(data.faces[i]);

            edges = new Set<IMoniker<INominalEdge>>();
            for (int i = 0; i < data.edges.Length; i++)
                edges.Add(data.edges[i]);

            secondarySelections = new Set<IMoniker<IEvaluation>>();
            for (int i = 0; i < data.secondarySelections.Length; i++)
                secondarySelections.Add(data.secondarySelections[i]);
        }

        #region IAnalysisMeshBoundaryLayersControlDef Members

        /// <summary>
        /// Each getter returns the field itself, not a copy, so callers see later additions and
        /// removals.
        /// </summary>
        public ICollection<IMoniker<INominalFace>> Faces
        {
            get { return faces; }
        }

        public ICollection<IMoniker<INominalEdge>> Edges
        {
            get { return edges; }
        }

        /// <summary>
        /// Returns the secondary selection set under the interface name DirectionTargets.
        /// </summary>
        public ICollection<IMoniker<IEvaluation>> DirectionTargets
        {
            get { return secondarySelections; }
        }

        /// <summary>
        /// Backup is called before every mutation below, so the state before the change is captured
        /// first.
        /// </summary>
        public void AddFaces(ICollection<IMoniker<INominalFace>> nomFaces)
        {
            Backup();
            faces.AddUnique(nomFaces);
        }
        public void RemoveFaces(ICollection<IMoniker<INominalFace>> nomFaces)
        {
            Backup();
            faces.RemoveRange(nomFaces);
        }

        public void AddEdges(ICollection<IMoniker<INominalEdge>> nomEdges)
        {
            Backup();
            edges.AddUnique(nomEdges);
        }
        public void RemoveEdges(ICollection<IMoniker<INominalEdge>> nomEdges)
        {
            Backup();
            edges.RemoveRange(nomEdges);
        }

        public void AddToDirectionTargets(ICollection<IMoniker<IEvaluation>> evals)
        {
            Backup();
            secondarySelections.AddUnique(evals);
        }
        public void RemoveFromDirectionTargets(ICollection<IMoniker<IEvaluation>> evals)
        {
            Backup();
            secondarySelections.RemoveRange(evals);
        }
        /// <summary>
        /// Empties only the secondary selections; faces and edges are left as they are.
        /// </summary>
        public void ClearDirectionTargets()
        {
            Backup();
            secondarySelections.Clear();
        }

        #endregion
    }
}
