using System;


namespace OblaLio.Inference
{
    /// <summary>
    /// SmallerOrEqual is zero, so it is the default value.
    /// </summary>
    public enum SizeComparison
    {
        SmallerOrEqual,
        Equal,
        LargerOrEqual,
        Smaller = SmallerOrEqual,
        // The V23 scripting's spellings: Match is Equal, Max is SmallerOrEqual, Min is LargerOrEqual.
        Match = Equal,
        Max = SmallerOrEqual,
        Min = LargerOrEqual
    }

    public enum SheetMetalSharpEdgesType
    {
        SharpEdges,
        SharpCorners,
    }

    /// <summary>
    /// Each member is a distinct power of two so categories can be combined with bitwise OR; the
    /// highest used is 2^39, so the enum is a long.
    /// </summary>
    [Flags]
    public enum RelationCategory : long
    {
        CoaxialFaces = 1,
        Edges = 2,
        Features = 4,
        Fillets = 8,
        OffsetFaces = 16,
        Patterns = 32,
        SameSize = 64,
        Bodies = 128,
        Components = 256,
        SameColor = 512,
        SameCurveType = 1024,
        SameHoleDimensions = 2048,
        SheetMetal = 4096,
        MidsurfaceFaceThickness = 8192,
        EdgesWithMeshControl = 16384,
        FacesWithMeshSizeControl = 32768,
        BodiesWithMeshControl = 65536,
        Beams = 131072,
        FacesWithMeshStyleControl = 262144,
        BodiesMeshState = 524288,
        FacesWithMeshBoundaryLayersControl = 1048576,
        SuppressedItems = 2097152,
        BodiesWithMeshOptions = 4194304,
        FacesWithMeshOptions = 8388608,
        SweepableBodies = 16777216,
        FacesMeshState = 33554432,
        FacesWithMatchControl = 67108864,
        BlockVolume = 134217728,
        Bolts = 268435456,
        ShapeDetection = 536870912,
        Other = 1073741824,
        Strongest = 1L << 31,
        RecognizedPattern = 1L << 32,
        Fillet = 1L << 33,
        Chamfer = 1L << 34,
        Hole = 1L << 35,
        Boss = 1L << 36,
        ThinFace = 1L << 37,
        SharedFace = 1L << 38,
        Pattern = 1L << 39,

        /// <summary>
        /// Uses all RelationCategory types
        /// </summary>
        All = int.MaxValue | int.MinValue
    }
}
