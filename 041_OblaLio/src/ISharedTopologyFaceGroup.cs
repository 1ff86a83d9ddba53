/*
 * Declares a group of faces that share topology in three forms: an evaluation with resolved faces,
 * a Def with face monikers and GetEvaluation for an IEvalContext, and an Occ with Original and
 * Master. Both levels give a Tolerance and a RemoveFaces method that takes a whole collection.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Shared Topology Faces.
    /// <para>
    /// The definition: ISharedTopologyFaceGroupDef.
    /// </para>
    /// <para>
    /// The pattern: ISharedTopologyFaceGroupOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: IEvaluation, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface ISharedTopologyFaceGroup : IEvaluation, IHasMoniker<ISharedTopologyFaceGroup>, IReplayCached
    {
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyFaceGroup> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.ISharedTopologyFaceGroup> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        global::OblaLio.ISharedTopologyFaceGroupDef Definition { get; }
        global::OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// RemoveFaces takes resolved faces here, while the Def's version takes monikers.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> Faces { get; }
        void RemoveFaces(global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> nomFaces);
        double Tolerance { get; }
    }

    public interface ISharedTopologyFaceGroupDef : IDefinition, IReplayCached
    {
        global::OblaLio.ISharedTopologyFaceGroup GetEvaluation(global::OblaLio.IEvalContext context);

        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> Faces { get; }
        void RemoveFaces(global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> nomFaces);
        /// <summary>
        /// Tolerance is declared on the Def as well as on the evaluation.
        /// </summary>
        double Tolerance { get; }
    }

    public interface ISharedTopologyFaceGroupOcc : ISharedTopologyFaceGroup, IOccurrence<ISharedTopologyFaceGroup>
    {
        global::OblaLio.ISharedTopologyFaceGroup Original { get; }
        global::OblaLio.ISharedTopologyFaceGroup Master { get; }
    }
}
