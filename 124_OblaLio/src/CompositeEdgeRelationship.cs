/*
 * Holds a relationship over a set of nominal edges and a fixed origin, and keeps its edge list
 * only as monikers in its definition. Each time the edges are needed they are resolved again in
 * the current evaluation context. Add, remove and transform calls pass straight through to the
 * definition. The parent body and face are worked out from the edges that are still alive. Update
 * records the update state of each live edge and drops entries for edges that have been deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
    public class CompositeEdgeRelationship : Evaluation, ICompositeEdgeRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ICompositeRelationship, IHasAxis, IHasOrigin, IHasDirection, IHasIndirectParentBody, ITransformable
    {
        /// <summary>
        /// The parent is first mapped to its master, so the definition is always built under the
        /// master part's definition and evaluated in that master's context. Null and deleted edges
        /// are dropped, so an input made only of those yields a relationship with no edges.
        /// </summary>
        public static ICompositeEdgeRelationship Create(IPart parent, ICollection<INominalEdge> nomEdges, Point3D origin)
        {
            Argument.IsNotNull("parent", parent);
            parent = Occurrence.GetMaster(parent);
            IList<IMoniker<INominalEdge>> monikers = new List<IMoniker<INominalEdge>>();
            foreach (INominalEdge edge in nomEdges)
            {
                if ((edge == null) || edge.IsDeleted)
                {
                    continue;
                }
                INominalBody parentMaster = Occurrence.GetMaster(edge.Parent);
                monikers.Add(edge.Moniker);
            }
            ICompositeEdgeRelationshipDef def = new CompositeEdgeRelationshipDef(parent.Definition, monikers, origin);
            return def.GetEvaluation(parent.Context);
        }
        /// <summary>
        /// Holds the last seen UpdateState per edge, filled by Update; an edge leaves the map only
        /// when Update finds it deleted.
        /// </summary>
        private IDictionary<INominalEdge, IUpdateState> updateStates = new Dictionary<INominalEdge, IUpdateState>();

        protected internal CompositeEdgeRelationship(IEvalContext context, ICompositeEdgeRelationshipDef def) : base(context, def)
        {
        }
        public ICompositeEdgeRelationshipDef Definition
        {
            get
            {
                return (ICompositeEdgeRelationshipDef)base.Definition;
            }
        }
        IDefinition IEvaluation.Definition
        {
            get
            {
                return base.Definition;
            }
        }
        /// <summary>
        /// This relationship never produces occurrences; every call returns null.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
        /// <summary>
        /// The base update runs first, then each resolved edge either refreshes its stored state
        /// or, if deleted, has its entry removed.
        /// </summary>
        public void Update()
        {
            base.Update();
            foreach (INominalEdge nomEdge in Edges)
            {
                if (nomEdge == null)
                {
                    continue;
                }
                if (nomEdge.IsDeleted)
                {
                    updateStates.Remove(nomEdge);
                }
                else
                {
                    updateStates[nomEdge] = nomEdge.UpdateState;
                }
            }
        }


        public INominalBody ParentBody
        {
            get
            {
                INominalBody foundBody;
                // Deleted edges are filtered out before the common body is sought, and null comes
                // back when the live edges share no single nominal body.
                var aliveEdges = NominalHelper.GetAliveNomEdges(Edges);
                if (!NominalHelper.TryGetCommonNominalBody(aliveEdges, out foundBody))
                {
                    return null;
                }
                return foundBody;
            }
        }

        /// <summary>
        /// Uses All over the live edges, so with no live edges any body counts as the parent and
        /// the result is true.
        /// </summary>
        public bool IsParentBody(INominalBody body)
        {
            return NominalHelper.GetAliveNomEdges(Edges).All(body.IsImmediateParentOf);
        }

        /// <summary>
        /// Succeeds only when every edge can be mapped into the copied body; otherwise null is
        /// returned and nothing is created. The copy keeps the same origin and is created under the
        /// copied body's parent part.
        /// </summary>
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            ICollection<INominalEdge> newEdges;
            if (NominalBody.TryGetNewEdges(originalBody, copyBody, copyTracker, Edges, out newEdges))
            {
                return Create(copyBody.Parent, newEdges, Origin);
            }
            return null;
        }
        public ILine Axis
        {
            get
            {
                return new Line(Origin, Direction);
            }
        }

        public Point3D Origin
        {
            get
            {
                return Definition.Origin;
            }
        }
        /// <summary>
        /// The direction is fixed to the Z axis, so Axis is always the Z-parallel line through
        /// Origin.
        /// </summary>
        public Direction Direction
        {
            get
            {
                return Direction.DirZ;
            }
        }
        /// <summary>
        /// Resolves the definition's monikers on every access, so each read reflects the definition
        /// at that moment and may contain nulls.
        /// </summary>
        public ICollection<INominalEdge> Edges
        {
            get
            {
                return EvalContext.GetEvaluations<INominalEdge>(Context, Definition.Edges);
            }
        }
        /// <summary>
        /// Returns the first face of the first edge that has any faces, or null if none does.
        /// </summary>
        public INominalFace Face
        {
            get
            {
                foreach (INominalEdge edge in Edges)
                {
                    if ((edge != null) && (edge.Faces.Count != 0))
                    {
                        return edge.Faces.GetFirstMember();
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Membership is checked against the resolved edges, so adding an edge that is already
        /// present leaves the definition unchanged.
        /// </summary>
        public void AddEdge(INominalEdge nomEdge)
        {
            if (Edges.Contains(nomEdge))
            {
                return;
            }
            Definition.AddEdge(nomEdge.Moniker);
        }
        public void RemoveEdge(INominalEdge nomEdge)
        {
            if (!Edges.Contains(nomEdge))
            {
                return;
            }
            Definition.RemoveEdge(nomEdge.Moniker);
        }
        /// <summary>
        /// Only the definition is transformed, and Origin is read back from it.
        /// </summary>
        public void Transform(Matrix trans)
        {
            Definition.Transform(trans);
        }
    }
}
