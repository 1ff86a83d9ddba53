namespace OblaLio.UserInterface
{
    /// <summary>
    /// Used by the ICustomSelection interface: the type of selection mode,
    /// either one of the standard types or a custom object that the containing
    /// command created to indicate custom selection behavior.
    /// </summary>
    public enum CustomSelectionType
    {
        /// <summary>
        /// Found via hit test at a window that is not facing this plane.
        /// </summary>        
        OffPlaneGeometry,

        /// <summary>
        /// Textual/geometric annotation (associative dimensions)
        /// </summary>
        AnnotationElements,
        
        /// <summary>
        /// Selection indirectly through a drag operation.
        /// </summary>
        PreselectionWhileDragging,

        /// <summary>
        /// Selection
        /// </summary>
        Preselection,

        /// <summary>
        /// DimensionExtensionLines.
        /// </summary>
        DimensionExtensionLines,

        /// <summary>
        /// Datum axes
        /// </summary>
        ImplicitDatumAxes,

        /// <summary>
        /// Spline control points.
        /// </summary>
        SplineControlPoints,

        /// <summary>
        /// Geometry within an associative component.
        /// </summary>
        BlockInstanceContents,

        /// <summary>
        /// Use this when doing terminal/edge selection instead of handle selection.
        /// </summary>
        SmallerHandleBoxSelection,

        /// <summary>
        /// Selection of sketches through a section pick box.
        /// </summary>
        PickBoxSectionSketches,

        /// <summary>
        /// Dx Export.  Support for selection of face points and edge midpoints.
        /// </summary>
        FacePointsAndEdgeCenters,


        /// <summary>
        /// Dx Export.  Support for selection of view outlines only.
        /// </summary>
        SelectViewOutlinesOnly,


        /// <summary>
        /// Drafting notes.
        /// </summary>
        SelectNoteHandleBoxes,

        /// <summary>
        /// Sets whether GEO gridlines can be picked.
        /// </summary>
        CarGridLines,

        /// <summary>
        /// Models tree nodes that can be selected.
        /// </summary>
        Features,

        Datum,

        DimensionCurve,

        LineCurveFaceMask,

        Face3d,

        /// <summary>
        /// Drawing views whose outline is an irregular shape.
        /// </summary>
        IrregularViewShape,

        /// <summary>
        /// Model edges (a tool that picks edges only).
        /// </summary>
        Edges,

        // The sketch and note display's kinds, each its own (after AddDimensionPartner = 23): curves lying in
        // the sketching plane (off-plane curves are pickable only when a tool allows these), a note as a
        // whole, a note leader's shoulder, the text items inside a note.
        InPlaneCurves = 24,
        Shoulder = 26,
        Axes = ImplicitDatumAxes,
        NoteElement = 25,
        NoteText = 27,

        // Spellings of the drawing code: a model tree feature, datum axes.
        Feature = Features,
        // A plane-picking tool's kinds, each its own (after r2's 24-27): faces, curves, points, edges and
        // bodies as one kind; blocks and assemblies as one kind.
        FaceCurvePointEdgeBody = 28,
        BlockOrAssembly = 29,

        // No particular selection (a tool's plain question), a nominal face while sketching, a second
        // object picked to pair with a dimension.
        None = 21,
        NominalFace = 22,
        AddDimensionPartner = 23,

        // The scene's spellings: a curve's control points (the spline control points), a body's face
        // points and edge midpoints.
        CurveControlPoints = SplineControlPoints,
        SelectFaceEdgePoints = FacePointsAndEdgeCenters,

        // Callers' kinds, each its own (after BlockOrAssembly = 29): a pull on a selected handle, a mirror
        // pick, a point-to-point drag, the status bar's question, the live (per-click) pick of a tool, and
        // a tool's first click.
        Pull = 30,
        Mirror = 31,
        DragPointToPoint = 32,
        StatusBarQuery = 33,
        Live = 34,
        FirstClick = 35,
        // A band pick box (the sketch tools take line, face, box and polygon pick boxes, not this one): its own
        // kind after FirstClick = 35.
        SelectBand = 36,
        // The sketch points (curve end points) a box pick takes beside the curves (160 SketchSelector): its own
        // kind after SelectBand = 36.
        SketchPoint = 37,
        // A tool's pick of a plane to work in (a tool being dragged refuses it), and a pull's direction pick
        // (a move handle takes it): their own kinds after SketchPoint = 37.
        SelectionPlane = 38,
        PullDirection = 39,
        // The tools' ICustomSelection kinds, each its own, after PullDirection = 39 (in alphabetical order): the
        // objects a tool allows or refuses (bodies, faces, sketches, views, dimensions...), and the kinds of pick
        // (window, hover, mouse-over, click, the first and second pick...) a tool is asked about.
        All = 40,
        AllDisplayComponents = 41,
        Annotation = 42,
        Annotations = 43,
        AreaSelect = 44,
        Attribute = 45,
        Backdrop = 46,
        Body = 47,
        BodyGeometry = 48,
        BodySelection = 49,
        Click = 50,
        Component = 51,
        CrossSection = 52,
        CtrlMoveCopy = 53,
        Custom = 54,
        Dimension = 55,
        DisplayMouseWithPopup = 56,
        DragOnSurface = 57,
        DrawingDimension = 58,
        DrawingView = 59,
        DynamicDatum = 60,
        Edge = 61,
        Environment = 62,
        ExportableObject = 63,
        Face = 64,
        First = 65,
        FitPart = 66,
        FitView = 67,
        ForFilterNewSelection = 68,
        ForFilterPreselection = 69,
        ForFilterPreselectionWhileDragging = 70,
        Group = 71,
        HomeView = 72,
        Hover = 73,
        IBeamsInModel = 74,
        IDimension = 75,
        IDimensionPresentation = 76,
        ILimitDynamicDatumTypeUI = 77,
        INoteItemBody = 78,
        IReadOrWriteComponent = 79,
        InitiateDrag = 80,
        IsolateSelection = 81,
        Layer = 82,
        Material = 83,
        MeshingEnvironment = 84,
        MeshingOperation = 85,
        ModelFaceWithNonPlanarGeo = 86,
        ModelSpace = 87,
        Mouseover = 88,
        NonEditingRightMouseClick = 89,
        NoteHandleSelection = 90,
        NoteSelection = 91,
        Part = 92,
        PlaneCurve = 93,
        Processor = 94,
        ProfileGroups = 95,
        Second = 96,
        Select = 97,
        Selectable = 98,
        Selection = 99,
        SelectionGroupKind = 100,
        Single = 101,
        Sketch = 102,
        SketchEditor = 103,
        SketchList = 104,
        SketchSelection = 105,
        SketchingPlane = 106,
        SpotWeldBody = 107,
        SurfaceBody = 108,
        Uncategorized = 109,
        UnitSystem = 110,
        Window = 111,
        Worksheet = 112
    }
}
