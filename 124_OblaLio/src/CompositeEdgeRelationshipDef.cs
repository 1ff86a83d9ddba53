/*
 * Stores a composite edge relationship as a list of edge monikers plus an origin point, and
 * creates a CompositeEdgeRelationship evaluation from it. Update first drops monikers that no
 * longer resolve. It then finds each remaining edge's definition, or that edge's explicit
 * survivors if the definition is gone, and groups them by owning body. When an edge has several
 * survivors or the edges span more than one body, it creates one new definition per body and
 * reports false for itself. Edits to the edge list and origin call Backup before changing state,
 * and serialization goes through the _v1 type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    public class CompositeEdgeRelationshipDef : DefinitionWithUpdate, ISerializable, ICompositeEdgeRelationshipDef
    {
        /// <summary>
        /// Shared by every instance, so the key returned by UpdateWorkerKey and the worker built by
        /// CreateDefinitionUpdateWorker both come from
        /// DefaultDefinitionUpdateWorkerWithNoPostUpdate.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        /// <summary>
        /// Update, AddEdge and RemoveEdge replace this array rather than editing it in place; it
        /// can hold duplicates because AddEdge does not check for them.
        /// </summary>
        private IMoniker<INominalEdge>[] edges;
        private Point3D origin;
        public CompositeEdgeRelationshipDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> edges, Point3D origin)
          : base(parent)
        {
            this.edges = CollectionHelper.ToArray(edges);
            this.origin = origin;
        }

        protected CompositeEdgeRelationshipDef(CompositeEdgeRelationshipDef other)
          : base(other)
        {
            // Gives the clone its own array, so editing one definition's edge list leaves the
            // other's alone; the moniker objects themselves are shared references.
            this.edges = new IMoniker<INominalEdge>[other.edges.Length];
            other.edges.CopyTo(this.edges, 0);
            this.origin = other.origin;
        }

        public ICompositeEdgeRelationship GetEvaluation(IEvalContext context)
        {
            return (ICompositeEdgeRelationship)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation)new CompositeEdgeRelationship(context, (ICompositeEdgeRelationshipDef)this);
        }

        public sealed override IDefinition Clone()
        {
            return (IDefinition)new CompositeEdgeRelationshipDef(this);
        }
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return CompositeEdgeRelationshipDef.definitionUpdateWorkerKey;
            }
        }
        /// <summary>
        /// Returns true only when the definition keeps its current form; it returns false if the
        /// base update fails, if no edge still resolves, or if the edges were split into new
        /// per-body definitions.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            IDocument document = this.Document;
            // Keeps only monikers that still resolve; the array is swapped, after Backup, only
            // when at least one was dropped, so an unchanged list triggers no Backup.
            List<IMoniker<INominalEdge>> monikerList = new List<IMoniker<INominalEdge>>(this.edges.Length);
            for (int index = 0; index < this.edges.Length; ++index)
            {
                if (this.edges[index].IsResolvable(document, this))
                    monikerList.Add(this.edges[index]);
            }
            if (monikerList.Count < this.edges.Length)
            {
                this.Backup();
                this.edges = CollectionHelper.ToArray<IMoniker<INominalEdge>>((ICollection<IMoniker<INominalEdge>>)monikerList);
            }
            if (this.edges.Length == 0)
                return false;

            // call survivor update code to split off any deeper updates
            Dictionary<INominalBodyDef, List<IDefinition>> dictionary = new Dictionary<INominalBodyDef, List<IDefinition>>();
            bool rebuild = false;
            // Example: the first edge's definition is gone and has survivors s1 and s2 on body B1,
            // while the second edge is still defined on body B2. The count of 2 sets rebuild, and
            // the grouping gives B1 -> {s1, s2} and B2 -> {second edge's definition}, which leads
            // to two new definitions.
            foreach (IMoniker<INominalEdge> edge in this.Edges)
            {
                ICollection<IDefinition> originalOrSurvivors = CompositeEdgeRelationshipDef.GetOriginalOrSurvivors(document, edge as BasicMoniker<INominalEdge>);
                if (originalOrSurvivors.Count > 1)
                    rebuild = true;
                foreach (IDefinition definition in (IEnumerable<IDefinition>)originalOrSurvivors)
                {
                    // Definitions whose parent is not a nominal body join no group, so they are
                    // not carried into any rebuilt definition.
                    if (definition.Parent is INominalBodyDef parent)
                    {
                        if (!dictionary.ContainsKey(parent))
                            dictionary.Add(parent, new List<IDefinition>());
                        dictionary[parent].Add(definition);
                    }
                }
            }
            if (dictionary.Count > 1)
                rebuild = true;
            // Each body group becomes a new definition under the part that owns that body, with
            // monikers built from the grouped definitions and this definition's origin.
            if (rebuild)
            {
                foreach (KeyValuePair<INominalBodyDef, List<IDefinition>> keyValuePair in dictionary)
                {
                    List<IMoniker<INominalEdge>> bodyMonikerList = new List<IMoniker<INominalEdge>>();
                    foreach (IDefinition definition in keyValuePair.Value)
                        bodyMonikerList.Add(new BasicMoniker<INominalEdge>(definition));
                    new CompositeEdgeRelationshipDef(keyValuePair.Key.Parent as IPartDef, (ICollection<IMoniker<INominalEdge>>)bodyMonikerList, this.origin);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns a one-element list when the moniker's object still has a definition; otherwise
        /// it returns those explicit survivors that have definitions, which may be none.
        /// </summary>
        private static ICollection<IDefinition> GetOriginalOrSurvivors(IDocument doc, BasicMoniker<INominalEdge> evalMoniker)
        {
            ObjectId objectId = doc.GetObjectId(evalMoniker.Id);
            List<IDefinition> definitionList = new List<IDefinition>();
            IDefinition definition1 = doc.GetDefinition(objectId);
            if (definition1 != null)
            {
                definitionList.Add(definition1);
            }
            else
            {
                foreach (ObjectId explicitSurvivorsOnly in doc.GetExplicitSurvivorsOnly(objectId))
                {
                    IDefinition definition2 = doc.GetDefinition(explicitSurvivorsOnly);
                    if (definition2 != null)
                        definitionList.Add(definition2);
                }
            }
            return (ICollection<IDefinition>)definitionList;
        }
        /// <summary>
        /// Leaves edges and origin unset; SetObjectData fills them from the _v1 data.
        /// </summary>
        protected internal CompositeEdgeRelationshipDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(edges), (object)this.edges);
            info.AddValue(nameof(origin), (object)this.origin);
            DeserializationProxy.SetType(info, typeof(CompositeEdgeRelationshipDef_v1));
        }


        internal void SetObjectData(CompositeEdgeRelationshipDef_v1 data)
        {
            this.edges = data.edges;
            this.origin = data.origin;
        }

        /// <summary>
        /// Read-only view of the array current at the time of the call; since edits assign a new
        /// array, a view taken earlier keeps showing the old edges.
        /// </summary>
        public ICollection<IMoniker<INominalEdge>> Edges
        {
            get
            {
                return CollectionHelper.AsReadOnly<IMoniker<INominalEdge>>((ICollection<IMoniker<INominalEdge>>)this.edges);
            }
        }

        public void AddEdge(IMoniker<INominalEdge> nomEdgeMoniker)
        {
            this.Backup();
            ICollection<IMoniker<INominalEdge>> collection = new List<IMoniker<INominalEdge>>((IEnumerable<IMoniker<INominalEdge>>)this.edges);
            collection.Add(nomEdgeMoniker);
            this.edges = CollectionHelper.ToArray<IMoniker<INominalEdge>>(collection);
        }

        /// <summary>
        /// Only the first equal moniker is removed; when none matches, the list is unchanged but
        /// Backup has still run.
        /// </summary>
        public void RemoveEdge(IMoniker<INominalEdge> nomEdgeMoniker)
        {
            this.Backup();
            ICollection<IMoniker<INominalEdge>> collection = new List<IMoniker<INominalEdge>>((IEnumerable<IMoniker<INominalEdge>>)this.edges);
            collection.Remove(nomEdgeMoniker);
            this.edges = CollectionHelper.ToArray<IMoniker<INominalEdge>>(collection);
        }

        public Point3D Origin
        {
            get
            {
                return this.origin;
            }
        }
        /// <summary>
        /// Null or identity matrices change nothing. An origin at the world origin is moved by the
        /// translation alone, so a translation of (5,0,0) places it at (5,0,0); any other origin is
        /// multiplied by the full matrix.
        /// </summary>
        public void Transform(Matrix trans)
        {
            if (trans == (Matrix)null || trans.IsIdentity)
                return;
            this.Backup();
            if (this.origin == Point3D.Origin)
                this.origin += trans.Translation;
            else
                this.origin = trans * this.origin;
        }

    }

}
