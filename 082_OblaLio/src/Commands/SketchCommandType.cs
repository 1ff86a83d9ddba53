using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketch commands types passed to a command starting event.
    /// </summary>
    public enum SketchCommandType
    {
        /// <summary>
        /// Other, unknown type of command.
        /// </summary>
        Other = 0,

        /// <summary>
        /// Circle command.
        /// </summary>
        Circle = 1,

        /// <summary>
        /// Rectangle command.
        /// </summary>
        Rectangle = 2,

        /// <summary>
        /// Arc command.
        /// </summary>
        Arc = 3,

        /// <summary>
        /// Ellipse command.
        /// </summary>
        Ellipse = 4,

        /// <summary>
        /// Line command.
        /// </summary>
        Line = 5,

        /// <summary>
        /// Spline (freehand) command.
        /// </summary>
        Spline = 6,

        /// <summary>
        /// Polygon (convex, concave and star) command.
        /// </summary>
        Polygon = 7,

        /// <summary>
        /// Point command.
        /// </summary>
        Point = 8,

        /// <summary>
        /// Round (fillet) command.
        /// </summary>
        Round = 9,

        /// <summary>
        /// Project command.
        /// </summary>
        Project = 10,

        /// <summary>
        /// Split command.
        /// </summary>
        Split = 11,

        /// <summary>
        /// Offset command.
        /// </summary>
        Offset = 12,

        /// <summary>
        /// Trim command.
        /// </summary>
        Trim = 13,

        /// <summary>
        /// Corner command.
        /// </summary>
        Corner = 14,

        /// <summary>
        /// Blend command.
        /// </summary>
        Blend = 15,

        /// <summary>
        /// Constraint command.
        /// </summary>
        Constraint = 16,

        /// <summary>
        /// Box by two corner points.
        /// </summary>
        BoxPoints = 17,

        /// <summary>
        /// Box by center and corner.
        /// </summary>
        BoxCenter = 18,

        /// <summary>
        /// Box by base line and height.
        /// </summary>
        BoxHeight = 19,

        /// <summary>
        /// Arc by center and end points.
        /// </summary>
        ArcEndPoints = 20,

        /// <summary>
        /// Arc through two points and a tangent.
        /// </summary>
        ArcTwoPoints = 21,

        /// <summary>
        /// Circle through three points.
        /// </summary>
        ThreePointCircle = 22,

        // A spline drawn through four points, over several commands.
        FourPoints = 23,

        /// <summary>
        /// New extents from a table applied to sketch curves (fixing gaps).
        /// </summary>
        ApplyExtent = 24,
        // The V23 scripting's spellings: a plain creation is Other; a spline from guides is a
        // spline, a radii tangent arc an arc, a script line a line, offset curves created with
        // their dimensions an offset, a blend corner a blend, an extended curve an extent. A
        // B-spline, a chamfer and the curves from intersecting curves, faces or silhouettes are
        // told apart from Spline, Round and Project by the script generator: new numbers.
        Create = Other,
        CreateFromGuides = Spline,
        RadiiTangentArc = Arc,
        SketchLine = Line,
        CreateAndActivateDimensions = Offset,
        BlendCorner = Blend,
        Extended = ApplyExtent,
        BSpline = 25,
        Chamfer = 26,
        IntersectCurves = 27,
        IntersectFaces = 28,
        SilhouetteCurves = 29,

        /// <summary>
        /// The V18 scripting's spelling for a sketch of the curves a script gives: no tool of its
        /// own, so the generic (other) sketch command.
        /// </summary>
        Sketch = Other,

        /// <summary>
        /// The V17 scripting's spellings: AutomaticFillet, passed where it sketches the curves a
        /// script gives (a circle, a curve; V18's same calls pass Sketch), and CreateCurve, a plain
        /// curve creation, are the generic (other) sketch command; Sketch2DFillet, a 2D fillet or
        /// chamfer between two curves, is the round command.
        /// </summary>
        AutomaticFillet = Other,
        CreateCurve = Other,
        Sketch2DFillet = Round,

        /// <summary>
        /// The spelling callers use for the round (fillet) command.
        /// </summary>
        Fillet = Round,

        /// <summary>
        /// The V16 scripting's spelling for the arc by center and end points.
        /// </summary>
        Sketch3PointArc = ArcEndPoints,

        /// <summary>
        /// The V16 scripting's spelling for the point command.
        /// </summary>
        SketchPoint = Point,

        /// <summary>
        /// The V16 scripting's spelling for the circle command.
        /// </summary>
        SketchCircle = Circle,
        /// <summary>
        /// The sketch tools' spellings: a two-point circle is the circle command, trimming a corner the corner
        /// command, a curve offset the offset command; modifying sketch curves (no command of its own) is Other.
        /// </summary>
        TwoPointCircle = Circle,
        TrimCorner = Corner,
        CurveOffset = Offset,
        ModifySketchCurves = Other,
        // The sketch tools' spellings: no particular command is Other; line and ellipse creation are
        // Line and Ellipse; a 2D fillet or chamfer is a round; an extend-curve update is a trim, an
        // extend of sketch curves applies an extent; the spline tool's arc modification is a spline;
        // the loft's one-edge-per-curve split is Other.
        None = Other,
        CreateLine = Line,
        LineCreation = Line,
        CreateEllipse = Ellipse,
        FilletOrChamfer = Round,
        UpdateCurve = Trim,
        Extend = ApplyExtent,
        ModifySketchArcs = Spline,
        MakeOneEdgePerCurve = Other,
        // More sketch tools' spellings: arc and tangent arc creation are Arc, the three-point arc the
        // arc by end points, rectangle creation Rectangle; the dimension edits named as a curve offset
        // (polygon scale, diameter style) are Offset; the simplify tool's curve upgrade is Other.
        CreateArc = Arc,
        CreateTangentArc = Arc,
        ThreePointArc = ArcEndPoints,
        RectangleCreate = Rectangle,
        Scale = Offset,
        Style = Offset,
        Upgrade = Other,
        // The V16 scripting's spellings: a NURBS curve is a spline, a spline through points the
        // spline through points (FourPoints, told apart from Spline by the script generator), a
        // projection to the sketch plane a projection; the 2D round, offset and polygon of its
        // sketch commands are Round, Offset and Polygon.
        Nurbs = Spline,
        SplineByPoints = FourPoints,
        ProjectToPlane = Project,
        Sketch2DRound = Round,
        SketchOffset = Offset,
        SketchPolygon = Polygon,
        // The super sketch's solve: the curves the constraint solver moved, recorded as one command;
        // a kind of its own, the next number.
        Solve = 30
    }
}
