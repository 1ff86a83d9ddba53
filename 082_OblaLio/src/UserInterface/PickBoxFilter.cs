using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One bit per pickable kind; for example Faces | Edges equals 192. A new kind needs the next
    /// unused shift.
    /// </summary>
    [Flags]
    public enum PickBoxFilter
    {
        None = 0,
        Sketches = 1,
        LayoutSketches = 1 << 1,
        SectionCurves = 1 << 2,
        SectionCurveEndPoints = 1 << 3,
        FaceCrossSections = 1 << 4,
        EdgeCrossSections = 1 << 5,
        Faces = 1 << 6,
        Edges = 1 << 7,
        Points = 1 << 8,
        Planes = 1 << 9,
        Axes = 1 << 10,
        Vertex = 1 << 11,
        Bodies = 1 << 12,
        RefImages = 1 << 13,
        CurveControlPoints = 1 << 14,
        FaceControlPoints = 1 << 15,
        Beams = 1 << 16,
        SheetMetal = 1 << 17,
        CustomObjects = 1 << 18,
        Mesh = 1 << 19,
        BlockPoints = 1 << 20,
        BlockEdges = 1 << 21,
        BlockVolumes = 1 << 22,
        BlockFaces = 1 << 23,
        Notes = 1 << 24,
        Dimensions = 1 << 25,
        OtherAnnotations = 1 << 26,
        SketchCurve = 1 << 27,

        // Singular spellings of the kinds above.
        Curve = Sketches,
        Face = Faces,
        Edge = Edges,
        Point = Points,
        Plane = Planes,
        Axis = Axes,
        Body = Bodies,
        Image = RefImages,
        RefImage = RefImages,
        CustomObject = CustomObjects,
        BlockVertex = BlockPoints,
        BlockPoint = BlockPoints,
        BlockEdge = BlockEdges,
        BlockVolume = BlockVolumes,
        BlockFace = BlockFaces,
        Note = Notes,
        Dimension = Dimensions,
        OtherAnnotation = OtherAnnotations,

        // API V19's spellings (its custom wrapper's filter): sketch curves, planes, points and vertices
        // (both picked as top vertices), images, mesh bodies, bodies, dimensions, other annotations.
        Frame = Sketches,
        RefPlane = Planes,
        TopVertex = Points | Vertex,
        SketchImage = RefImages,
        MeshBody = Mesh,
        TopBody = Bodies,
        Note2 = Dimensions,
        OtherNote = OtherAnnotations
    }
}
