using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// None (the default value) tracks nothing.
    /// </summary>
    [Flags]
    public enum TrackerOptions
    {
        None = 0x00,
        TrackFaces = 0x01,
        TrackEdges = 0x02,
        EdgesAndFaces = TrackFaces | TrackEdges,
        Faces = TrackFaces,
        Edges = TrackEdges,
        Full = EdgesAndFaces,
        All = EdgesAndFaces,
        AllTracking = EdgesAndFaces,
        OldEntityParent = 0x04,
        NewEntityParent = 0x08,
        PreserveFace = 0x10,
        Labels = 0x20,
        StitchedFacesToReplace = 0x40,
        DisablePropagateToEdges = 0x80,
        TrackNewTopology = 0x100,
        AcquireNewEdges = 0x200,
        BodyTopologyMap = 0x400,
        DeletedFaces = 0x800,
        ConvertSheets = 0x1000,
        CopyLabels = 0x2000,
        Locked = 0x4000,
        AddNewItems = TrackNewTopology,
        StoreNewOldCorrespondence = EdgesAndFaces,
        StoreOldNewCorrespondence = EdgesAndFaces,
        Fragments = 0x8000,
        /// <summary>
        /// Only the main fragment of a split is kept; its faces are tracked to their originals.
        /// </summary>
        MainFragmentOnly = TrackFaces | 0x10000,
        MapFaces = TrackFaces,
        CreateFaceMapping = TrackFaces,
        NewFaceToOldFace = TrackFaces,
        UpdateBody = EdgesAndFaces,
        Mappings = EdgesAndFaces,
        AddLineage = EdgesAndFaces,
        OriginSelected = EdgesAndFaces,
        AddDeletedFaces = TrackFaces | DeletedFaces,
        Breadcrumbs = OldEntityParent | NewEntityParent,
        /// <summary>
        /// Edges are tracked, with the bodies they come from and go to.
        /// </summary>
        BodyAndEdgeParentage = TrackEdges | OldEntityParent | NewEntityParent,
        /// <summary>
        /// Internal faces and edges are tracked too.
        /// </summary>
        IncludeInternal = 0x20000,
        /// <summary>
        /// Links are kept across evaluations.
        /// </summary>
        IncludeAccrossEvaluation = 0x40000,
        /// <summary>
        /// Faces and edges are tracked, internal ones included (087 BodySection maps a copied sheet's faces
        /// and edges to the new ones).
        /// </summary>
        Interior = EdgesAndFaces | IncludeInternal,
        /// <summary>
        /// Faces and edges are tracked through a composite operation (171 IcepakTranslator's facet trackers).
        /// </summary>
        Composite = EdgesAndFaces,
        /// <summary>
        /// Each new entity is mapped to the original it comes from (a split tracker's test).
        /// </summary>
        OriginalMapping = OldEntityParent,
        // The loft tool's copy trackers: a copied profile or guide is tracked by its edges and faces.
        CopyUnit = EdgesAndFaces,
        /// <summary>
        /// A quick import copy (the turn profile tool's copy tracker): nothing tracked.
        /// </summary>
        ImportQuick = None,
    }
}
