using System;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Flags: values combine, for example Face | Edge is 0x000C.
    /// </summary>
    [Flags]
    public enum SelectionType
    {
        /// <summary>
        /// No selection allowed; zero, so it cannot be tested with HasFlag.
        /// </summary>
        None = 0x0000,

        Part = 0x0001,
        Body = 0x0002,
        Face = 0x0004,
        Edge = 0x0008,
        Point = 0x0010,
        Vertex = Point,
        Curve = 0x0020,
        Datum = 0x0040,
        DatumPoint = 0x0080,
        DatumAxis = 0x0100,
        Axis = DatumAxis,
        Component = 0x0200,
        Mesh = 0x0400,
        MeshPoint = 0x0800,
        CoordinateSystem = 0x1000,
        Sketch = 0x2000,
        StandardHole = 0x4000,
        HoleFeature = StandardHole,
        InfiniteEdge = 0x8000,
        CurveType = 0x10000,
        Beam = 0x20000,
        Profile = 0x40000,
        Dimension = 0x80000,
        Depth = 0x100000,

        /// <summary>
        /// Every single type above; adding a member needs adding it here too.
        /// </summary>
        All = Part | Body | Face | Edge | Point | Curve | Datum | DatumPoint | DatumAxis | Component | Mesh | MeshPoint | CoordinateSystem | Sketch | StandardHole | InfiniteEdge | CurveType | Beam | Profile | Dimension | Depth,

        /// <summary>
        /// Spellings of All the script commands use: any kind of object is accepted. Written by
        /// number ((int) Type), so the names don't matter.
        /// </summary>
        Any = All,
        AllTypes = All,
        AllObjects = All,
        AnyObject = All,
        AllModel = All,
        AnyEvalEntity = All,
        Anything = All,
        Applicable = All,
        Primary = All,
        AllInteractive = All,
        MovableDocumentAnything = All,

        /// <summary>
        /// Other spellings of the single types above.
        /// </summary>
        Unknown = None,
        Filter = None,
        Bodies = Body,
        DesignBodies = Body,
        SheetBody = Body,
        SimpleBody = Body,
        ToolingBody = Body,
        Faces = Face,
        DesignFace = Face,
        DesignFaces = Face,
        Edges = Edge,
        ModelEdges = Edge,
        Points = Point,
        CurvePoint = Point,
        ConstraintPoint = Point,
        Curves = Curve,
        DesignCurves = Curve,
        Line = Curve,
        Segment = Curve,
        Datums = Datum,
        Plane = Datum,
        Sketches = Sketch,
        SketchPlane = Sketch,
        Instance = Component,
        Group = Component,
        MeshNode = MeshPoint,
        CoordSys = CoordinateSystem,
        Hole = StandardHole,
        CompoundFace = Face,
        DatumPlane = Datum,
        MeshBody = Mesh,
        DesignComponent = Component,
        DesignBody = Body,
        Documents = Part,

        /// <summary>
        /// Spellings of the script selection tool (ScriptSelectToolHandler): Nothing sets no
        /// filter (every target is valid), Default takes any kind of object, MeshRegion a mesh,
        /// Assembly a component, DatumAxesPlanes a datum axis or plane, Faceted faceted (mesh)
        /// geometry.
        /// </summary>
        Nothing = None,
        Default = All,
        MeshRegion = Mesh,
        Assembly = Component,
        DatumAxesPlanes = DatumAxis | Datum,
        Faceted = Mesh,

        /// <summary>
        /// Spellings of several types together.
        /// </summary>
        CurvesAndEdges = Curve | Edge,
        CurveOrEdge = Curve | Edge,
        EdgeFace = Edge | Face,
        EdgeCurveFace = Edge | Curve | Face,
        Direction = Curve | Edge,
        CurveOrFace = Curve | Face,
        FacesEdgesAndCurves = Face | Edge | Curve,
        AllCurveEdgeFaces = Curve | Edge | Face,
        BodyFace = Body | Face,
        DesignBodyAndDesignFaces = Body | Face,
        Design = Body | Face | Edge | Curve | Point,

        /// <summary>
        /// Selection filter mask spellings, each the type it filters.
        /// </summary>
        PartMask = Part,
        AssemblyMask = Component,
        ComponentMask = Component,
        BodyMask = Body,
        ShellMask = Body,
        FaceMask = Face,
        FlaggedFaceMask = Face,
        RegionMask = Face,
        ToriconMask = Face,
        EdgeMask = Edge,
        MatedEdgeMask = Edge,
        BoundaryMask = Edge,
        VertexMask = Point,
        CurveVertexMask = Point,
        CurveMask = Curve,
        CurveSegmentMask = Curve,
        DesignCurveMask = Curve,
        DesignAxisMask = DatumAxis,
        DesignAxisDatumMask = DatumAxis,
        DesignPlaneMask = Datum,
        DesignPlaneDatumMask = Datum,
        DesignDatumMask = Datum,
        ReferenceCoordinateSystemMask = CoordinateSystem,
        MatedFrameMask = CoordinateSystem,
        TriangleMask = Mesh,
        GridMask = Sketch,
        GeometryMask = All,
        PersistentIdMask = All,
        ExtractedPersistentIdMask = All
    }
}
