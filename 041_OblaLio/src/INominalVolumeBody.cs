/*
 * Declares three views of a volume body whose inputs come from other bodies, faces and edges.
 * INominalVolumeBody holds resolved objects, INominalVolumeBodyDef holds the same inputs as
 * monikers, and INominalVolumeBodyOcc adds Original and Master. A Def yields its evaluation
 * through GetEvaluation for an IEvalContext. Both the evaluation and the Def accept a map from
 * original to volume faces and edges through SetFaceEdgeAssociations, and both offer lookups over
 * the two sides of that map.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The nominal volume body supports linking the face/edge ids on the original body with the face/edge ids on the derived body.
    /// <para>
    /// The definition: INominalVolumeBodyDef.
    /// </para>
    /// <para>
    /// The pattern: INominalVolumeBodyOcc, Original, Master.
    /// </para>
    /// <para>
    /// Inheritance: INominalBody, IDesignBody, IDeleteStateProvider, IHasModificationLock, IDeleteStateProvider
    /// </para>
    /// </summary>
    public interface INominalVolumeBody : INominalBody, IHasMoniker<INominalVolumeBody>, IHasAutoUpdateState, INominalVolumeBodyInfo
    {
        /// <summary>
        /// GetTargetMoniker takes the source IEvalContext, so the moniker it returns depends on the
        /// context it is asked from.
        /// </summary>
        global::OblaLio.IMoniker<global::OblaLio.INominalVolumeBody> Moniker { get; }
        global::OblaLio.IMoniker<global::OblaLio.INominalVolumeBody> GetTargetMoniker(global::OblaLio.IEvalContext sourceContext);
        /// <summary>
        /// Definition is the moniker-based Def behind this evaluation; the Def's GetEvaluation goes
        /// the other way for a given context.
        /// </summary>
        global::OblaLio.INominalVolumeBodyDef Definition { get; }
        /// <summary>
        /// Parent is settable, unlike every input property declared below it.
        /// </summary>
        global::OblaLio.IPart Parent { get; set; }

        /// <summary>
        /// Cap edges, faces and bodies are resolved objects here, while the Def's properties of the
        /// same names hold monikers to them.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> CapEdges { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> CapFaces { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalBody> CapBodies { get; }
        /// <summary>
        /// ContributingBodies mirrors the Def's property, but AllSourceBodies has no counterpart on
        /// INominalVolumeBodyDef.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalBody> ContributingBodies { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalBody> AllSourceBodies { get; }
        /// <summary>
        /// SeedPoint is a nullable Point3D, so it can be absent. The Def keeps SeedFace only as a
        /// moniker.
        /// </summary>
        global::OblaLio.INominalFace SeedFace { get; }
        global::OblaLio.Geometry.Point3D? SeedPoint { get; }
        /// <summary>
        /// These three read-only switches have the same names and types on the Def, and neither
        /// level declares a setter for them.
        /// </summary>
        bool Merge { get; }
        bool ImprintEdges { get; }
        bool CreateShareTopology { get; }
        /// <summary>
        /// One overload takes IAssociation maps and the other takes IMultiValueDictionary maps. In
        /// both, the first argument maps faces and the second maps edges, keyed by the original.
        /// </summary>
        void SetFaceEdgeAssociations(global::OblaLio.Collections.IAssociation<global::OblaLio.INominalFace, global::OblaLio.INominalFace> origToVolumeFaceMap, global::OblaLio.Collections.IAssociation<global::OblaLio.INominalEdge, global::OblaLio.INominalEdge> origToVolumeEdgeMap);
        void SetFaceEdgeAssociations(global::OblaLio.Collections.IMultiValueDictionary<global::OblaLio.INominalFace, global::OblaLio.INominalFace> origToVolumeFaceMap, global::OblaLio.Collections.IMultiValueDictionary<global::OblaLio.INominalEdge, global::OblaLio.INominalEdge> origToVolumeEdgeMap);

        /// <summary>
        /// GetOriginalFaces takes no argument and returns the original side. GetVolumeFaces returns
        /// a collection for a single original face, so that face can correspond to zero, one or
        /// several volume faces.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> GetOriginalFaces();
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalFace> GetVolumeFaces(global::OblaLio.INominalFace originalNomFace);
        /// <summary>
        /// The edge lookups have the same shape as the face lookups above.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> GetOriginalEdges();
        global::System.Collections.Generic.ICollection<global::OblaLio.INominalEdge> GetVolumeEdges(global::OblaLio.INominalEdge originalNomEdge);
    }

    /// <summary>
    /// In the Def, each input is an IMoniker rather than a resolved object, and GetEvaluation
    /// returns the INominalVolumeBody for one IEvalContext.
    /// </summary>
    public interface INominalVolumeBodyDef : INominalBodyDef
    {
        global::OblaLio.INominalVolumeBody GetEvaluation(global::OblaLio.IEvalContext context);

        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalEdge>> CapEdges { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> CapFaces { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalBody>> CapBodies { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalBody>> ContributingBodies { get; }
        global::OblaLio.IMoniker<global::OblaLio.INominalFace> SeedFace { get; }
        global::OblaLio.Geometry.Point3D? SeedPoint { get; }
        bool Merge { get; }
        bool ImprintEdges { get; }
        bool CreateShareTopology { get; }
        void SetFaceEdgeAssociations(global::OblaLio.Collections.IAssociation<global::OblaLio.INominalFace, global::OblaLio.INominalFace> origToVolumeFaceMap, global::OblaLio.Collections.IAssociation<global::OblaLio.INominalEdge, global::OblaLio.INominalEdge> origToVolumeEdgeMap);
        void SetFaceEdgeAssociations(global::OblaLio.Collections.IMultiValueDictionary<global::OblaLio.INominalFace, global::OblaLio.INominalFace> origToVolumeFaceMap, global::OblaLio.Collections.IMultiValueDictionary<global::OblaLio.INominalEdge, global::OblaLio.INominalEdge> origToVolumeEdgeMap);

        /// <summary>
        /// These are the same lookups as on the evaluation, but the keys and results are monikers,
        /// so GetVolumeFaces takes the moniker of the original face.
        /// </summary>
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> GetOriginalFaces();
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalFace>> GetVolumeFaces(global::OblaLio.IMoniker<global::OblaLio.INominalFace> originalFace);
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalEdge>> GetOriginalEdges();
        global::System.Collections.Generic.ICollection<global::OblaLio.IMoniker<global::OblaLio.INominalEdge>> GetVolumeEdges(global::OblaLio.IMoniker<global::OblaLio.INominalEdge> originalNomEdge);
    }

    /// <summary>
    /// The Occ form joins the volume body with INominalBodyOcc and IDesignBodyOcc and types
    /// Original and Master as INominalVolumeBody.
    /// </summary>
    public interface INominalVolumeBodyOcc : INominalVolumeBody, INominalBodyOcc, IDesignBodyOcc, IOccurrence<INominalVolumeBody>
    {
        global::OblaLio.INominalVolumeBody Original { get; }
        global::OblaLio.INominalVolumeBody Master { get; }
    }
}
