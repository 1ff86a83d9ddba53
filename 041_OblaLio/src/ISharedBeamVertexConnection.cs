/*
 * Declares a vertex connection over beam points, edge points and faces in three forms: an
 * evaluation with resolved members, a Def with monikers and an Occ with Original and Master. Each
 * member list can be trimmed through its own Remove method. The Def yields the evaluation through
 * GetEvaluation for an IEvalContext. Of the two levels, only the evaluation declares Location and
 * the two entity queries.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Shared Topology Beam Vertex Connection.
    /// <para>
    /// The definition: ISharedBeamVertexConnectionDef.
    /// </para>
    /// <para>
    /// The pattern: ISharedBeamVertexConnectionOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface ISharedBeamVertexConnection : IEvaluation, IHasMoniker<ISharedBeamVertexConnection>
    {
        global::OblaLio.IMoniker<global::OblaLio.ISharedBeamVertexConnection> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.ISharedBeamVertexConnection> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.ISharedBeamVertexConnectionDef Definition { get; }
        global::OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// Each member list pairs a read-only collection property with a Remove method that takes a
        /// whole collection, so several items can go in one call.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.IBeamPoint> BeamPoints { get; }
        void RemoveBeamPoints(global::System.Collections.Generic.ICollection<global::OblaLio.IBeamPoint> beams);

        global::System.Collections.Generic.ICollection<global::OblaLio.IEdgePoint> EdgePoints { get; }
        void RemoveEdgePoints(global::System.Collections.Generic.ICollection<global::OblaLio.IEdgePoint> edgePoints);

        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> Faces { get; }
        /// <summary>
        /// GetConnectedEntities and GetSharedEntities both return the general IEvaluation type, so
        /// callers must test or cast to reach a specific kind.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> GetConnectedEntities();
        global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> GetSharedEntities();
        void RemoveFaces(global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> faces);

        /// <summary>
        /// Location is a plain Point3D rather than a nullable one, and the Def declares no Location
        /// of its own. Tolerance appears on both levels.
        /// </summary>
        global::OblaLio.Geometry.Point3D Location { get; }
        double Tolerance { get; }
    }

    public interface ISharedBeamVertexConnectionDef : IDefinition
    {
        global::OblaLio.ISharedBeamVertexConnection GetEvaluation(global::OblaLio.IEvalContext context);

        /// <summary>
        /// The Def holds monikers, so its Remove methods take moniker collections rather than
        /// resolved beam points, edge points or faces.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IBeamPoint>> BeamPoints { get; }
        void RemoveBeamPoints(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IBeamPoint>> beamPoints);

        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IEdgePoint>> EdgePoints { get; }
        void RemoveEdgePoints(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.IEdgePoint>> edgePoints);

        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> Faces { get; }
        void RemoveFaces(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> faces);

        double Tolerance { get; }
    }

    /// <summary>
    /// The Occ form adds Original and Master on top of ISharedBeamVertexConnection and IOccurrence,
    /// with no further bases.
    /// </summary>
    public interface ISharedBeamVertexConnectionOcc : ISharedBeamVertexConnection, IOccurrence<ISharedBeamVertexConnection>
    {
        global::OblaLio.ISharedBeamVertexConnection Original { get; }
        global::OblaLio.ISharedBeamVertexConnection Master { get; }
    }
}
