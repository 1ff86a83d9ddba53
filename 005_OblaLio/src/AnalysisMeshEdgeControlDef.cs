/*
 * Holds the persistent definition of a mesh edge control: its flexible parameter map, via the base
 * class, and a set of nominal edge monikers. Evaluation creates an AnalysisMeshEdgeControl, and
 * Clone and the copy constructor give each copy its own edge set. Update decides whether the
 * control is still valid and, when it is not, removes the control from the document's mesh inputs
 * before returning false. Serialization writes the edges as an array and tags the data with the v1
 * proxy type that SetObjectData later reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class AnalysisMeshEdgeControlDef : ObjectWithFlexibleParametersDef<AnalysisMeshEdgeControlParameterType>, IAnalysisMeshEdgeControlDef

    {
        /// <summary>
        /// Stores monikers rather than edge objects, so the definition survives edges being
        /// evaluated in different contexts; being a Set, adding the same moniker twice keeps one
        /// entry.
        /// </summary>
        private Set<IMoniker<INominalEdge>> edges;
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        internal AnalysisMeshEdgeControlDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> edges, IDictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue> parameterMap)
       :
            base(parent, parameterMap)
        {
            this.edges = new Set<IMoniker<INominalEdge>>(edges);
        }

        protected AnalysisMeshEdgeControlDef(AnalysisMeshEdgeControlDef other)
            : base(other)
        {
            // Copies the set so a clone can add or remove edges without affecting the definition
            // it came from.
            edges = new Set<IMoniker<INominalEdge>>(other.edges);
        }

        public new IAnalysisMeshEdgeControl GetEvaluation(IEvalContext context)
        {
            return (IAnalysisMeshEdgeControl)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new AnalysisMeshEdgeControl(context, this);
        }

        public sealed override IDefinition Clone() { return new AnalysisMeshEdgeControlDef(this); }

        #region Update Worker

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() { return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker(); }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        /// <summary>
        /// Returns false, after dropping the control from the mesh inputs cache, in three cases
        /// checked in order: no edges, failed base update, or no edge that still resolves.
        /// </summary>
        public override bool Update()
        {
            if (Edges == null || !Edges.Any())
            {
                AnalysisMeshEdgeControl.RemoveControlCache(this);
                return false;
            }
            var doc = this.Document;
            var evalContext = DocManager.Instance.GetContext(doc);

            // The document context is fetched before the base update so the resolve step below
            // uses the same context.
            if (!base.Update())
            {
                AnalysisMeshEdgeControl.RemoveControlCache(this);
                return false;
            }

            // Check of the elements in the set
            //  Handle Undo/Redo
            bool allEdgesNull = edges.Select((IMoniker<INominalEdge> edgeMoniker) => edgeMoniker.Resolve(evalContext)).All((INominalEdge nomEdge) => nomEdge == null);
            // Any single edge that still resolves keeps the control alive; the empty case cannot
            // reach here because it was rejected above.
            if (allEdgesNull)
            {
                AnalysisMeshEdgeControl.RemoveControlCache(this);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the live definition for an edge moniker: the original edge if it exists and is not
        /// deleted, otherwise any surviving edges the document records for it, and an empty list
        /// for monikers that are not BasicMoniker.
        /// </summary>
        private static IEnumerable<INominalEdgeDef> GetOriginalOrSurvivors(IDocument doc, IMoniker<INominalEdge> nomEdgeMoniker)
        {
            List<INominalEdgeDef> result = new List<INominalEdgeDef>();
            BasicMoniker<INominalEdge> edgeMoniker = nomEdgeMoniker as BasicMoniker<INominalEdge>;
            if (edgeMoniker == null)
            {
                return result;
            }
            ObjectId originalId = doc.GetObjectId(edgeMoniker.Id);
            INominalEdgeDef def = doc.GetDefinition(originalId) as INominalEdgeDef;
            if (def != null && !def.IsDeleted)
            {
                result.Add(def);
            }
            else if (doc.HasSurvivors(nomEdgeMoniker))
            {
                foreach (IMoniker item in doc.GetSurvivors(nomEdgeMoniker))
                {
                    BasicMoniker basicMoniker = item as BasicMoniker;
                    if (basicMoniker == null)
                    {
                        continue;
                    }
                    PersistentId id = basicMoniker.Id;
                    // Survivors with an empty persistent id, an unmapped object id, or a
                    // definition that is not a nominal edge are skipped.
                    if (!(id == PersistentId.Empty))
                    {
                        ObjectId survivorId = doc.GetObjectId(id);
                        if (!(survivorId == ObjectId.Empty))
                        {
                            INominalEdgeDef survivorDef = doc.GetDefinition(survivorId) as INominalEdgeDef;
                            if (survivorDef != null)
                            {
                                result.Add(survivorDef);
                            }
                        }
                    }
                }
            }
            return result;
        }

        #endregion

        #region Serialization
        protected internal AnalysisMeshEdgeControlDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }
        /// <summary>
        /// Writes the edges as an array under the key "edges" and sets the stored type to
        /// AnalysisMeshEdgeControlDef_v1, so deserialization goes through that proxy and then
        /// SetObjectData.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("edges", CollectionHelper.ToArray<IMoniker<INominalEdge>>(this.edges));
            DeserializationProxy.SetType(info, typeof(AnalysisMeshEdgeControlDef_v1));
        }
        /// <summary>
        /// Rebuilds the set from the proxy's array; duplicate monikers in the array collapse into
        /// one entry.
        /// </summary>
        internal void SetObjectData(AnalysisMeshEdgeControlDef_v1 data)
        {
            edges = new Set<IMoniker<INominalEdge>>();
            for (int index = 0; index < data.edges.Length; ++index)
            {
                this.edges.Add(data.edges[index]);
            }
        }
        #endregion Serialization

        /// <summary>
        /// Set of elements to be assigned edge control.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> Edges
        {
            get { return edges; }
        }

        /// <summary>
        /// Backup runs before the set changes, so whatever it records reflects the edges as they
        /// were before removal.
        /// </summary>
        public void RemoveEdges(ICollection<IMoniker<INominalEdge>> nomEdges)
        {
            Backup();
            edges.RemoveRange(nomEdges);
        }

    }
}
