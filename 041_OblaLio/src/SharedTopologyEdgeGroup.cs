/*
 * Groups nominal edges and beams that share topology within a part, together with a per-edge
 * imprinted flag and a tolerance. The evaluation class stores members only as monikers in its
 * definition and resolves them against its context on each read. The static Create builds the
 * definition on the master part, and GetControl finds the group owning a given edge or beam by
 * scanning the root part's groups. The occurrence class forwards reads and removals to the
 * evaluation it wraps and maps the results into the instance.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using Action = System.Action;

namespace OblaLio
{
    public class SharedTopologyEdgeGroup : Evaluation, ISharedTopologyEdgeGroup
    {
        protected internal SharedTopologyEdgeGroup(IEvalContext context, ISharedTopologyEdgeGroupDef def)
            : base(context, def)
        {
        }

        #region No Touch
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SharedTopologyEdgeGroupOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds each member edge's and beam's update state after the base state, so the recorded
        /// state also covers changes to the members.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            foreach (INominalEdge nomEdge in this.Edges)
                state.AddState(nomEdge.UpdateState);

            foreach (IBeam beam in this.Beams)
                state.AddState(beam.UpdateState);
        }
        #endregion

        #region Evaluation
        public IMoniker<ISharedTopologyEdgeGroup> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISharedTopologyEdgeGroup>(sourceContext);
        }

        public IMoniker<ISharedTopologyEdgeGroup> Moniker => this.GetMoniker<ISharedTopologyEdgeGroup>(Context);

        public new ISharedTopologyEdgeGroupDef Definition => (ISharedTopologyEdgeGroupDef)base.Definition;

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion

        #region ISharedTopologyEdgeGroup Members

        private CachedDataState cachedDataState;
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void Update()
        {
            base.Update();
        }
       
        /// <summary>
        /// The parent must not be null; the definition is created on the master part's definition
        /// and evaluated in the master's context, then mapped back to the occurrence matching the
        /// caller's parent. A null beams collection is passed on as null monikers, and
        /// imprintedEdgeInfo is read later by position alongside the edges.
        /// </summary>
        public static ISharedTopologyEdgeGroup Create(IPart parent, ICollection<INominalEdge> nomEdges, ICollection<IBeam> beams, ICollection<bool> imprintedEdgeInfo, double tol)
        {
            Argument.IsNotNull("parent", parent);
            IPart master = parent.GetMaster<IPart>();
            ISharedTopologyEdgeGroup seg = ((ISharedTopologyEdgeGroupDef)new SharedTopologyEdgeGroupDef(master.Definition, Evaluation.GetMonikers(nomEdges),
                beams != null ? Evaluation.GetMonikers(beams) : null, imprintedEdgeInfo, tol)).GetEvaluation(master.Context);

            return parent.GetEquivalentOccurrence(seg);
        }

        /// <summary>
        /// Returns null for a null or deleted edge; otherwise climbs from the master edge's part to
        /// its parent's RootPart and returns the first group there whose Edges contains the edge,
        /// mapped to the edge's occurrence.
        /// </summary>
        public static ISharedTopologyEdgeGroup GetControl(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;

            INominalEdge masterNomEdge = nomEdge.GetMaster<INominalEdge>();
            IPart partAssm = masterNomEdge.GetParent<IPart>().Parent.RootPart;

            foreach (ISharedTopologyEdgeGroup seg in partAssm.GetChildren<ISharedTopologyEdgeGroup>())
            {
                if (seg.Edges.Contains(nomEdge))
                    return nomEdge.GetEquivalentOccurrence(seg);
            }
            return null;
        }

        /// <summary>
        /// Same search as the single-argument overload, but the caller supplies the root part, so
        /// no master lookup is done.
        /// </summary>
        public static ISharedTopologyEdgeGroup GetControl(IPart rootPart, INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
                return null;

            foreach (ISharedTopologyEdgeGroup seg in rootPart.GetChildren<ISharedTopologyEdgeGroup>())
            {
                if (seg.Edges.Contains(nomEdge))
                    return nomEdge.GetEquivalentOccurrence(seg);
            }
            return null;
        }

        /// <summary>
        /// Beam counterpart of the edge lookup; the first group whose Beams contains the beam is
        /// returned.
        /// </summary>
        public static ISharedTopologyEdgeGroup GetControl(IPart rootPart, IBeam beam)
        {
            if (beam == null || beam.IsDeleted)
                return null;

            foreach (ISharedTopologyEdgeGroup seg in rootPart.GetChildren<ISharedTopologyEdgeGroup>())
            {
                if (seg.Beams.Contains(beam))
                    return beam.GetEquivalentOccurrence(seg);
            }
            return null;
        }

        /// <summary>
        /// Finds the root part from the master beam's part, then scans that root part's groups as
        /// the two-argument overload does.
        /// </summary>
        public static ISharedTopologyEdgeGroup GetControl(IBeam beam)
        {
            if (beam == null || beam.IsDeleted)
                return null;

            IBeam masterBeam = beam.GetMaster<IBeam>();
            IPart partAssm = masterBeam.GetParent<IPart>().Parent.RootPart;

            foreach (ISharedTopologyEdgeGroup seg in partAssm.GetChildren<ISharedTopologyEdgeGroup>())
            {
                if (seg.Beams.Contains(beam))
                    return beam.GetEquivalentOccurrence(seg);
            }
            return null;
        }

        /// <summary>
        /// Converts the definition's edge monikers to evaluations in this group's context each time
        /// it is read; nothing is cached here.
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<INominalEdge>(this.Context, this.Definition.Edges));
            }
        }

        /// <summary>
        /// Walks the definition's edges by index and pairs each one that resolves with the
        /// imprinted flag at the same index. An unresolved edge is skipped while the index still
        /// advances, which keeps the flags aligned: edges [e0,e1,e2] with flags [true,false,true]
        /// and e1 unresolved give (e0,true),(e2,true).
        /// </summary>
        public ICollection<Pair<INominalEdge, bool>> EdgesToImprintedFlags
        {
            get
            {
                List<Pair<INominalEdge, bool>> edges = new List<Pair<INominalEdge, bool>>();
                var count = this.Definition.Edges.Count;
                for (int i = 0; i < count; i++)
                {
                    var edge = CollectionHelper.GetMemberByIndex(this.Definition.Edges, i).Resolve(this.Context);
                    if (edge != null)
                        edges.Add(new Pair<INominalEdge, bool>(edge, CollectionHelper.GetMemberByIndex(this.Definition.EdgeImprintedFlags, i)));
                }
                return edges;
            }
        }

        /// <summary>
        /// Removal is done on the definition by moniker, so the edges must map to monikers that the
        /// definition holds.
        /// </summary>
        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            this.Definition.RemoveEdges(Evaluation.GetMonikers(nomEdges));
        }

        public ICollection<IBeam> Beams
        {
            get
            {
                return CollectionHelper.CreateNonNull(EvalContext.GetEvaluations<IBeam>(this.Context, this.Definition.Beams));
            }
        }

        public void RemoveBeams(ICollection<IBeam> beams)
        {
            this.Definition.RemoveBeams(Evaluation.GetMonikers(beams));
        }

        /// <summary>
        /// The value given to Create and stored in the definition.
        /// </summary>
        public double Tolerance => this.Definition.Tolerance;

        #endregion

        #region IReplayCached Members

        public void ClearCache()
        {
            ((IReplayCached)this.Definition).ClearCache();
        }

        #endregion
    }

    /// <summary>
    /// Shows an edge group inside a transform instance. Reads and removals are forwarded to
    /// Original, and members it returns are mapped into this instance through GetOccurrences or
    /// GetOccurrence.
    /// </summary>
    public class SharedTopologyEdgeGroupOcc : TransformOcc, ISharedTopologyEdgeGroupOcc
    {
        public SharedTopologyEdgeGroupOcc(ITransformInstance instance, ISharedTopologyEdgeGroup original) : base(instance, original)
        { }

        public new ISharedTopologyEdgeGroup Original => (ISharedTopologyEdgeGroup)base.Original;

        public new ISharedTopologyEdgeGroup Master => (ISharedTopologyEdgeGroup)base.Master;

        public IMoniker<ISharedTopologyEdgeGroup> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISharedTopologyEdgeGroup>(sourceContext);
        }

        public IMoniker<ISharedTopologyEdgeGroup> Moniker => this.GetMoniker<ISharedTopologyEdgeGroup>(this.Context);

        public new ISharedTopologyEdgeGroupDef Definition => (ISharedTopologyEdgeGroupDef)base.Definition;

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                // Reparenting through an occurrence is rejected.
                throw Occurrence.ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SharedTopologyEdgeGroupOcc((ITransformInstance)instance, this);
        }

        public void ClearCache()
        {
            ((IReplayCached)this.Definition).ClearCache();
        }

        /// <summary>
        /// Edges of Original are mapped into this occurrence's instance.
        /// </summary>
        public ICollection<INominalEdge> Edges => this.GetOccurrences(this.Original.Edges);

        public ICollection<Pair<INominalEdge, bool>> EdgesToImprintedFlags
        {
            get
            {
                List<Pair<INominalEdge, bool>> edges = new List<Pair<INominalEdge, bool>>();
                var count = this.Definition.Edges.Count;
                for (int i = 0; i < count; i++)
                {
                    // Resolves in Original's context, not this occurrence's, and then maps each
                    // edge with GetOccurrence. As in the evaluation class, unresolved edges are
                    // skipped by index so the flags stay paired.
                    var edge = CollectionHelper.GetMemberByIndex(this.Definition.Edges, i).Resolve(this.Original.Context);
                    if (edge != null)
                        edges.Add(new Pair<INominalEdge, bool>(this.GetOccurrence(edge), CollectionHelper.GetMemberByIndex(this.Definition.EdgeImprintedFlags, i)));
                }
                return edges;
            }
        }

        /// <summary>
        /// Forwarded to Original, which removes the edges from its definition by moniker.
        /// </summary>
        public void RemoveEdges(ICollection<INominalEdge> nomEdges)
        {
            this.Original.RemoveEdges(nomEdges);
        }

        public ICollection<IBeam> Beams => this.GetOccurrences(this.Original.Beams);

        public void RemoveBeams(ICollection<IBeam> beams)
        {
            this.Original.RemoveBeams(beams);
        }

        public double Tolerance => this.Original.Tolerance;
    }
}
