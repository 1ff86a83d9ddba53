/*
 * Declares an updater that gathers shared face groups, shared edge groups and beam vertex
 * connections, as an evaluation, a Def and an Occ. Unlike the group types, both levels here hold
 * the Def types of those groups rather than resolved evaluations or monikers. Both levels are
 * IReplayCached.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Shared Topology Data Updater.
    /// <para>
    /// The definition: ISharedTopologyDataUpdaterDef.
    /// </para>
    /// <para>
    /// The pattern: ISharedTopologyDataUpdaterOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface ISharedTopologyDataUpdater : IEvaluation, IHasMoniker<ISharedTopologyDataUpdater>, IReplayCached
    {
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyDataUpdater> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyDataUpdater> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.ISharedTopologyDataUpdaterDef Definition { get; }
        global::OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// SharedFaces, SharedEdges and SharedVertices have the same Def element types on the
        /// evaluation as on the Def. To reach a group's resolved faces or edges, a caller goes
        /// through that group Def's GetEvaluation with a context.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedTopologyFaceGroupDef> SharedFaces { get; }

        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedTopologyEdgeGroupDef> SharedEdges { get; }

        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedBeamVertexConnectionDef> SharedVertices { get; }
    }

    public interface ISharedTopologyDataUpdaterDef : IDefinition, IReplayCached
    {
        global::OblaLio.ISharedTopologyDataUpdater GetEvaluation(global::OblaLio.IEvalContext context);

        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedTopologyFaceGroupDef> SharedFaces { get; }

        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedTopologyEdgeGroupDef> SharedEdges { get; }

        global::System.Collections.Generic.ICollection<global::OblaLio.ISharedBeamVertexConnectionDef> SharedVertices { get; }
    }

    /// <summary>
    /// The Occ form adds Original and Master typed as ISharedTopologyDataUpdater.
    /// </summary>
    public interface ISharedTopologyDataUpdaterOcc : ISharedTopologyDataUpdater, IOccurrence<ISharedTopologyDataUpdater>
    {
        global::OblaLio.ISharedTopologyDataUpdater Original { get; }
        global::OblaLio.ISharedTopologyDataUpdater Master { get; }
    }
}
