using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// One bit per pickable kind; for example Faces | Edges equals 192. A new kind needs the next
    /// unused shift (long: the kinds the pick box's selectors ask for need more than 32 bits; a custom
    /// object's int filter covers the low bits).
    /// </summary>
    [Flags]
    public enum PickBoxFilter : long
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
        OtherNote = OtherAnnotations,

        // The kinds the pick box and its selectors (160) ask for, each its own bit.
        SketchLine = 1L << 28,
        SketchArc = 1L << 29,
        SmartElement = 1L << 30,
        ExtendedSmartElement = 1L << 31,
        PlanarSmartElement = 1L << 32,
        ExtendedFace = 1L << 33,
        ExtendedEdge = 1L << 34,
        Cone = 1L << 35,
        Cylinder = 1L << 36,
        VGroove = 1L << 37,
        AnyObject = 1L << 38,
        OnlyFaces = 1L << 39,
        NominalOnlyFaces = 1L << 40,
        DimensionNote = 1L << 41,
        GeometricTolerance = 1L << 42,
        Stroke = 1L << 43,
        Two_D = 1L << 44,
        ImplicitCustomObject = 1L << 45,
        EverythingSelectable = 1L << 46,
        BodyForwardToOcc = 1L << 47,
        Datum = 1L << 48,
        MeshFacet = 1L << 49,

        // The selectors' other spellings of kinds above.
        Arcs = SketchArc,
        SketchCurves = SketchCurve,
        Vertices = Vertex,
        CurveControlPoint = CurveControlPoints,
        Section = SectionCurves,
        LayoutCurve = LayoutSketches,
        Datums = Datum,
        Customization = CustomObjects,
        // The tools' kinds, each its own bit after MeshFacet: bodies picked up from their faces (and the base
        // form of it), target bodies, the active modeler's objects, nominal objects, points on edges, polygon
        // selection, graphics, and the remove-rounds pick box.
        UpSelectBodies = 1L << 50,
        BaseUpSelectBodies = 1L << 51,
        TargetBodies = 1L << 52,
        ActiveModeler = 1L << 53,
        NominalObjects = 1L << 54,
        EdgePoint = 1L << 55,
        PolygonSelection = 1L << 56,
        Graphics = 1L << 57,
        RemoveRoundsPickBox = 1L << 58,
        // The tools' spellings of kinds above.
        NominalFaces = Faces,
        AllBlockFaces = BlockFaces,
        BlockVertices = BlockPoints,
        NominalVertices = Vertex,
        Beam = Beams,
        // The mesh settings groups' spelling (144 AddMeshCommonSettingOptionsGroup).
        BeamBody = Beams,
        Sketch = Sketches,
        SolidBody = Bodies,
        // The fix, mesh and measure tools' spellings: a facet body is a mesh; surfaces and solids are
        // faces and bodies; curves (trimmed curves) are sketch curves; a component is picked through its
        // bodies; the 3D pick boxes take any object; a datum plane or a unit plane is a plane; the basic
        // pick takes faces, edges, vertices and bodies. Gaps and mesh boundaries (which the mirror tool
        // leaves out of the default filter) are kinds of their own, on the top bits.
        FacetBody = Mesh,
        Surface = Faces,
        Surfaces = Faces,
        Solid = Bodies,
        Curves = Sketches,
        TrimmedCurve = Sketches,
        Component = Bodies,
        Pickboxes3D = AnyObject,
        DatumPlane = Planes,
        UnitPlane = Planes,
        Unshaded = Edges,
        Basic = Faces | Edges | Vertex | Bodies,
        Gap = 1L << 62,
        Gaps = Gap,
        MeshBoundary = 1L << 61,
        // The tools' spellings: 2D curves are sketch curves; the non-face pick takes edges, vertices and
        // sketch curves; Minus, the kind the mirror tool's face mode leaves out of the default filter, is
        // its own bit.
        Curve2D = Sketches,
        NonFace = Edges | Vertex | Sketches,
        Minus = 1L << 59,
        // The project-to-sketch tool's spellings: its body mode picks the bodies that are shown
        // (visible bodies, bodies of occurrences, components are all picked as bodies); the edges
        // and faces of occurrences are kinds of their own on the free top bits, and display faces
        // (faces shown but not of the design) are picked as faces of occurrences.
        VisibleBodies = Bodies,
        Components = Component,
        OccBodies = Bodies,
        OccEdges = 1L << 60,
        OccFaces = 1L << 63,
        DisplayFaces = OccFaces,
        // The auto-constraint and imprint handlers' spellings: frame curves are the sketch curves
        // (as Frame is), and the custom pick takes custom objects (as Customization does).
        FrameCurves = Sketches,
        Custom = CustomObjects
    }
}
