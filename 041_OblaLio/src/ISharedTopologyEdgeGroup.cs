/*
 * Declares a group of edges and beams that share topology, as an evaluation with resolved edges
 * and beams, a Def with monikers and an Occ with Original and Master. The Def yields the
 * evaluation through GetEvaluation for an IEvalContext. Both levels carry a Tolerance and Remove
 * methods for edges and beams that take whole collections. Both levels are IReplayCached.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Shared Topology Edges.
    /// <para>
    /// The definition: ISharedTopologyEdgeGroupDef.
    /// </para>
    /// <para>
    /// The pattern: ISharedTopologyEdgeGroupOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>

    public interface ISharedTopologyEdgeGroup : IEvaluation, IHasMoniker<ISharedTopologyEdgeGroup>, IReplayCached
    {
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyEdgeGroup> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyEdgeGroup> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.ISharedTopologyEdgeGroupDef Definition { get; }
        global::OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// Edges and Beams are resolved objects here. EdgesToImprintedFlags pairs an edge with a
        /// bool.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> Edges { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IBeam> Beams { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.Collections.Pair<global::OblaLio.INominalEdge, bool>> EdgesToImprintedFlags { get; }

        /// <summary>
        /// Both removal methods take collections, so several edges or beams can be removed in one
        /// call.
        /// </summary>
        void RemoveEdges(global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> nomEdges);
        void RemoveBeams(global::System.Collections.Generic.ICollection<global::OblaLio.IBeam> beams);
        double Tolerance { get; }
    }

    public interface ISharedTopologyEdgeGroupDef : IDefinition, IReplayCached
    {
        global::OblaLio.ISharedTopologyEdgeGroup GetEvaluation(global::OblaLio.IEvalContext context);

        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalEdge>> Edges { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IBeam>> Beams { get; }
        /// <summary>
        /// EdgeImprintedFlags holds only bools with no edge references, unlike the edge-and-flag
        /// pairs of EdgesToImprintedFlags on the evaluation.
        /// </summary>
        global::System.Collections.Generic.ICollection<bool> EdgeImprintedFlags { get; }

        void RemoveEdges(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalEdge>> nomEdges);
        void RemoveBeams(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IBeam>> beams);
        double Tolerance { get; }
    }

    /// <summary>
    /// The Occ form adds Original and Master typed as ISharedTopologyEdgeGroup.
    /// </summary>
    public interface ISharedTopologyEdgeGroupOcc : ISharedTopologyEdgeGroup, IOccurrence<ISharedTopologyEdgeGroup>
    {
        global::OblaLio.ISharedTopologyEdgeGroup Original { get; }
        global::OblaLio.ISharedTopologyEdgeGroup Master { get; }
    }
}
