using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public enum AlignmentDirection
    {
        Horizontal,
        Vertical,
        Aligned,
        /// <summary>The dimension chooses its direction (007: picks neither horizontal nor vertical).</summary>
        Optimum,
        /// <summary>No alignment chosen (144 UpdateAnnotationsReadingDirectionCommand leaves these alone).</summary>
        NotSet,
        /// <summary>An ordinate base whose ends run reversed (007 OffsetOrdinateDimension).</summary>
        Opposed,
        /// <summary>An ordinate base whose ends run on, not reversed (007 OffsetOrdinateDimension).</summary>
        Prolonged,
        /// <summary>Measured along the dimension plane's Z direction (144 DimensionUIHelper).</summary>
        PlaneDirZ,
        /// <summary>
        /// The direction scripts and forced creation use when none is given: aligned, so replay does not depend on the
        /// cursor (082 CreatePlanarDimensionCommand, whose flag for it is forceAlignedIfNull).
        /// </summary>
        SizedWidthToHeight = Aligned,
        /// <summary>No alignment chosen (007 DimensionCreationHelper).</summary>
        None = NotSet
    }

    public enum AnnotationDisplayType
    {
        None,
        DirectionArrow,
        DirectionArrowThin,
        RotationArrow,
        SupportBall,
        SupportCylindrical,
        SupportHinged,
        SupportPlaner,
        FlowArrows,
        DirectionArrowFixed,
        DirectionArrowFree,
        RotationArrowFixed,
        RotationArrowNoAxis,
        RotationFreeArrow,
        ArrowAllDirectionalSolid,
        ArrowBiDirectionalSolid,
        ArrowBiDirectionalHollow,
        ArrowQuadDirectionalHollow,
        DirectionArrowDouble,
        DirectionArrowThinDouble,
        DirectionArrowThinWithPlane,
        CylRadialArrowSolid,
        CylRotationArrowBiDirectionalSolid,
        CylRotationArrowBiDirectionalHollow
    }

    public struct AnnotationLocation
    {
        public IEvaluation Eval;
        public Point3D Anchor;
        public IList<ILocationDisplayInfo> ShapeLocations;
    }

    /// <summary>
    /// Values start at 1, so a default-initialized field holds 0, which names no member.
    /// </summary>
    public enum AssociationTypes
    {
        // No association (the zero value; 144 BlockingAssocToolHandler tests block edges for it).
        None = 0,
        Curve = 1,
        Surface = 2,
        Deleted = 3
    }

    public enum AxisType
    {
        X,
        Y,
        Z,
        None,
        /// <summary>A datum line that is none of the X, Y, Z axes (007 PmiAnnotationsHelper).</summary>
        ReferenceAxis = None,
        /// <summary>A sketch's axes: its X axis is the horizontal one and its Y axis the vertical one (142 DCMSketchCurveContainer makes them as X and Y).</summary>
        Horizontal = X,
        Vertical = Y,
        SketchX = X,
        SketchY = Y,
        /// <summary>A datum line with two handles, none of the axes (082 SubdivideSketchCommand).</summary>
        TwoHandle = None,
        /// <summary>A datum line the API V19 user creates, none of the axes (V19 DatumLine.Create).</summary>
        NormalDimension = None,
        /// <summary>An imported construction axis, none of the axes (168 StrideTranslator).</summary>
        Other = None,
        /// <summary>The V23 scripting's spellings of the X, Y and Z axes.</summary>
        AxisX = X,
        AxisY = Y,
        AxisZ = Z
    }

    public enum BillOfMaterialsType
    {
        TopLevel,
        PartsOnly,
        Indented,
        /// <summary>A template that sets no type (007 BOMTableTemplate's default).</summary>
        None,
        /// <summary>The parts-only command's spelling (144 CoreCommandContainer.TableAndBomCommands).</summary>
        Complete = PartsOnly,
        /// <summary>A flat list: components with children are not listed (144 BalloonTool).</summary>
        Flat = PartsOnly,
        IndentedBills = Indented
    }

    public enum BlendType
    {
        ConstantRadiusEdgeBlend,
        VariableRadiusEdgeBlend,
        ThreeFacesBlend,
        Chamfer,
        Vertex2D,
        ConstantRadiusFilletBlend = ConstantRadiusEdgeBlend
    }

    public enum BomColumnType
    {
        Custom,
        ItemNumber,
        PartNumber,
        Qty,
        /// <summary>The column indented by nesting level (007 BOMTableExtensions).</summary>
        LevelColumn,
        /// <summary>A column that shows a component property, named by category and property proxy.</summary>
        Property,
        /// <summary>The item number; in nested tables joined along the row path as "2.3".</summary>
        LevelNumber = ItemNumber,
        ItemCount = Qty,
        Quantity = Qty
    }

    /// <summary>
    /// Legacy and Default come before Undefined, so the default value 0 means Legacy, not
    /// Undefined.
    /// </summary>
    public enum ChiralityFlag
    {
        Legacy,
        Default,
        Undefined,
        MaxMax,
        MaxMin,
        MinMax,
        MinMin,
        Flip,
        NoFlip,
        Positive = 9,
        Negative = 10,
        DistanceBothInPositive = 11,
        DistanceOneInPositiveSecondInNegative = 12,
        DistanceOneInSecondHorizontalInFirstVertical = 13,
        DistanceOneInSecondVerticalInFirstHorizontal = 14,
        ReverseCenter = 15,
        Tangent = 16,
        ForwardCenter = 17,
        Concentric = 18,
        SameSide = 19,
        OppositeSide = 20,
        Collinear = 21,
        None = Undefined,
        NONE = Undefined,
        ChiralityNotProvided = Undefined,
        Automatic = Default,
        FlipSecond = Flip,
        ReversedOne = Flip,
        NotReversedOne = NoFlip,
        Max_Max = MaxMax,
        Max_Min = MaxMin,
        Min_Max = MinMax,
        Min_Min = MinMin,
        LengthMaxMax = MaxMax,
        LengthMaxMin = MaxMin,
        LengthMinMax = MinMax,
        LengthMinMin = MinMin,
        /// <summary>No chirality given: the dimension's own case is derived or kept (082 CreateDCMDimensionCommand overrides only when not MustBeNone).</summary>
        MustBeNone = Undefined,
        Unknown = Undefined,
        /// <summary>Radius and diameter dimensions: the selection is taken as it is on either side (082 DCMDimensionCommandHelper).</summary>
        MirrorSelection = 22,
        /// <summary>The order of the references decides the side (082 DCMDimensionCommandHelper).</summary>
        SelectionOrder = 23,
        /// <summary>The shortest span between the references (082 ConstraintPropagationHandler).</summary>
        Shortest = 24,
        // The V23 dimension scripting's spellings: its span cases MaxMax, MinMin, MaxMin and MinMax are
        // Left, Right, Bottom and Top; an angle's flipped and kept sides are Inverse (Flip) and Direct
        // (NoFlip).
        Left = MaxMax,
        Right = MinMin,
        Bottom = MaxMin,
        Top = MinMax,
        Inverse = Flip,
        Direct = NoFlip
    }

    public enum ClickType
    {
        Single,
        Double,
        Triple,
        // The selection's kinds beside the click counts: a mouse move, a pick along a ray, a region
        // select, an unspecified pick (the next values); a point select is a single click.
        Move = 3,
        Ray = 4,
        RegionSelect = 5,
        Unspecified = 6,
        PointSelect = Single,
        // A replayed script pick: no particular click, a pick of connected points, a pick of a whole
        // part or mesh (the next values); the other versions' spellings of the same kinds, and a
        // released button, which is a single click.
        None = 7,
        TwoPoints = 8,
        Model = 9,
        Direct = None,
        AdjustCursor = TwoPoints,
        Indirect = Model,
        Up = Single
    }

    public enum CompositeSegmentType
    {
        Section,
        OffsetStep,
        ArcStep,
        /// <summary>A segment that makes no section (087 BodySection skips it).</summary>
        None,
        /// <summary>The extra supporting section beside the composite one (087 BodySection hatches it along its plane).</summary>
        Other,
        Line,
        Arm,
        Connector,
        Curve,
        InvisibleSegment,
        DimensionHorizontalSegmentType,
        AlignedSegmentType,
        Arc = ArcStep,
        /// <summary>049 DrawingBodySection's names: Plinth is used as 087 BodySection uses Other, Reference as it uses None.</summary>
        Plinth = Other,
        Reference = None,
        /// <summary>A straight segment of a cross-section arrow, the handle's default type (049 Drawing; 144 CrossSectionViewTool*).</summary>
        Linear = Line,
        /// <summary>An aligned segment (144 MakeCrossSectionWorkflowManager).</summary>
        Aligned = AlignedSegmentType,
        /// <summary>A side segment that steps the section and breaks it: dragged on its own (144 CrossSectionViewToolDragCrossSectionFeature).</summary>
        StepAndBreak = 12,
        /// <summary>A segment of a composite arrow already processed: it cannot be dragged (144 CrossSectionViewToolInitialState).</summary>
        Processed = 13,
        /// <summary>A break line of the arrow, where a section view is split (049 DrawingViewHelper).</summary>
        BreakLine = 14,
        /// <summary>A segment perpendicular to the cross-section line (the cross-section workflow's handles): the next value.</summary>
        Perpendicular = 15
    }

    /// <summary>
    /// Members list every ordered combination of up to three datum kinds, starting with None.
    /// Inserting members would shift the values of all later names.
    /// </summary>
    internal enum DatumSystemType
    {
        None,
        Point,
        PointPoint,
        PointPointPoint,
        PointPointAxis,
        PointPointPlane,
        PointPointCone,
        PointAxis,
        PointAxisPoint,
        PointAxisAxis,
        PointAxisPlane,
        PointAxisCone,
        PointPlane,
        PointPlanePoint,
        PointPlaneAxis,
        PointPlanePlane,
        PointPlaneCone,
        PointCone,
        PointConePoint,
        PointConeAxis,
        PointConePlane,
        PointConeCone,
        Axis,
        AxisPoint,
        AxisPointPoint,
        AxisPointAxis,
        AxisPointPlane,
        AxisPointCone,
        AxisAxis,
        AxisAxisPoint,
        AxisAxisAxis,
        AxisAxisPlane,
        AxisAxisCone,
        AxisPlane,
        AxisPlanePoint,
        AxisPlaneAxis,
        AxisPlanePlane,
        AxisPlaneCone,
        AxisCone,
        AxisConePoint,
        AxisConeAxis,
        AxisConePlane,
        AxisConeCone,
        Plane,
        PlanePoint,
        PlanePointPoint,
        PlanePointAxis,
        PlanePointPlane,
        PlanePointCone,
        PlaneAxis,
        PlaneAxisPoint,
        PlaneAxisAxis,
        PlaneAxisPlane,
        PlaneAxisCone,
        PlanePlane,
        PlanePlanePoint,
        PlanePlaneAxis,
        PlanePlanePlane,
        PlanePlaneCone,
        PlaneCone,
        PlaneConePoint,
        PlaneConeAxis,
        PlaneConePlane,
        PlaneConeCone,
        Cone,
        ConePoint,
        ConePointPoint,
        ConePointAxis,
        ConePointPlane,
        ConePointCone,
        ConeAxis,
        ConeAxisPoint,
        ConeAxisAxis,
        ConeAxisPlane,
        ConeAxisCone,
        ConePlane,
        ConePlanePoint,
        ConePlaneAxis,
        ConePlanePlane,
        ConePlaneCone,
        ConeCone,
        ConeConePoint,
        ConeConeAxis,
        ConeConePlane,
        ConeConeCone
    }

    public enum DatumTargetCircleType
    {
        ThreePointAxis,
        Circle,
        Band,
        /// <summary>The plain circle target on a cone or cylinder face (144 DatumTargetHelper, 007 PmiAnnotationsHelper).</summary>
        Standard = Circle,
        // The dimension helper's spelling of the full (standard) circle.
        Full = Circle
    }

    public enum DatumTargetPointType
    {
        Point,
        Circular,
        Rectangular,
        Circle = Circular,
        Rectangle = Rectangular,
        /// <summary>A line target and an area target (122 AcisPmiAnnotationHelper: the ACIS kernel's datum target types 3 and 4).</summary>
        Line = 3,
        Area = 4
    }

    public enum DatumType
    {
        Reference,
        Mirror,
        Blend,
        Transparent,
        Analysis,
        Dispose,
        Sketch,
        /// <summary>The datum of a working coordinate system (087 DatumPlaneDisplay does not hit-test it); numbered after gsC's 17-21.</summary>
        WorkingCoordinate = 22,
        /// <summary>An offset plane and a mid plane (087 RenderDatumItem boxes them as planes).</summary>
        Offset = 23,
        MidPlane = 24,
        DesignPerimeter = 7,
        DesignFull = 8,
        ImplicitSection = 9,
        /// <summary>A reference plane (007 PMI import names it as one).</summary>
        ReferencePlane = Reference,
        /// <summary>A plain datum plane (060 IDF import names it so).</summary>
        Plane = Reference,
        /// <summary>A datum of no special kind, the plain reference datum (035 MelmedexPlaneData sends only these).</summary>
        Unknown = Reference,
        /// <summary>Made for a note whose parent is another datum (007 CreateNoteCommand).</summary>
        Auto = 10,
        /// <summary>An imported PMI annotation view's plane (007 PmiAnnotationsHelper).</summary>
        Other = 11,
        /// <summary>The plane that holds imported PMI annotations with no view (007 PmiAnnotationsHelper.DatumTargetsAndBlocks.cs).</summary>
        Construction = 12,
        /// <summary>The datum that holds a part's PMI notes, an annotation plane (131 QIF export writes the notes of such datums).</summary>
        DatumFeature = Construction,
        Planar = Reference,
        /// <summary>A plane made on a face (087 DatumHelper draws it fainter than a reference plane).</summary>
        Face = 13,
        /// <summary>A boundary plane (087 DatumHelper).</summary>
        Boundary = 14,
        /// <summary>A split plane (087 DatumHelper).</summary>
        Split = 15,
        /// <summary>A plane drawn without bounds (087 DatumHelper).</summary>
        UnboundedPlane = 16,
        /// <summary>A work plane, a reference conical surface, a reference axis, a contour slice
        /// (never drawn as a datum) and a clipping plane (087 GraphicsScene fills each its own way).</summary>
        WorkPlane = 17,
        ReferenceConicalSurface = 18,
        ReferenceAxis = 19,
        ContourSlice = 20,
        ClipPlane = 21,
        /// <summary>A sketch plane placed on geometry (170 DatumNode offers it no clip commands).</summary>
        GeometricSketchPlane = 25,
        /// <summary>The special results' analysis slice plane (the result cut plane's datum in the root part); a new kind, appended.</summary>
        AnalysisSlicePlane = 26,
        // A temporary datum is one to be disposed of; the plane a drawing is imported on is a sketch plane.
        Temporary = Dispose,
        ImportDrawing = Sketch,
        /// <summary>The special results' base datum: preselecting it switches to the transform tool
        /// in object mode (144 SelectionTool); a new kind, appended.</summary>
        Base = 27,
        // The barcode label's spelling of a datum plane made from geometry: the reference plane.
        Geometry = Reference,
    }

    public enum DegreeOfFreedom
    {
        X,
        Y,
        Z,
        U,
        V,
        W
    }

    /// <summary>
    /// Backed by a byte, so values must stay within 0 to 255.
    /// </summary>
    public enum DesignBodyType : byte
    {
        Solid,
        OpenForm,
        Layout,
        Surface,
        /// <summary>
        /// A midsurface body (041 NominalMidsurfaceBody) is a surface body.
        /// </summary>
        MidSurface = Surface,
        /// <summary>An imported body that is not closed: a surface body (144 ImportDesignCommand.3).</summary>
        OpenSurface = Surface,
        /// <summary>A closed body (144 UpdateInfo counts these as closed bodies).</summary>
        Auto = Solid,
        /// <summary>A body made from a solid (144 CoreCommandContainer.LatticingPrototypes polyhedra).</summary>
        Rigid = Solid,
        /// <summary>The body that a cross section cuts (087 GraphicsScene.BodyShaders).</summary>
        Body = Solid,
        /// <summary>A body with nothing in it (082 ReconstituteSketchCommand, PullEdgeHelper).</summary>
        Empty = 4,
        /// <summary>A mesh body (082 PullHelper.3, 144 RevolvePuller).</summary>
        Mesh = 5,
        /// <summary>A lightweight faceted body (087 GraphicsSceneContext.AmfAndSharedTopology).</summary>
        Facet = 6,
        Lightweight = Facet,
        /// <summary>A planar body (144 MassPropertiesTool).</summary>
        Plane = 7,
        /// <summary>A body of one variable thickness (082 SelectionHit sends it to the front).</summary>
        SingleVariableThickness = 8,
        /// <summary>API V19's open bodies: all faces on one plane (a planar body), or not (a surface body).</summary>
        PlanarSheet = Plane,
        Profile = Surface
    }

    public enum DimensionToleranceType
    {
        None,
        Basic,
        Limits,
        PlusMinus,
        PlusMinusSymmetric,
        Min,
        Max,
        LimitsAndFits,
        // Spellings of the kinds above that callers use.
        Nominal = None,
        NoTolerance = None,
        Null = None,
        Unspecified = None,
        /// <summary>A basic dimension is drawn in a border.</summary>
        Border = Basic,
        /// <summary>A symmetric +/- tolerance (arc-length text nests the symbol in its tolerance value).</summary>
        Symmetric = PlusMinusSymmetric,
        Symmetry = PlusMinusSymmetric,
        Tolerance = PlusMinusSymmetric,
        SymmetricalLinearDeviations = PlusMinusSymmetric,
        AsymmetricBilaterial = PlusMinus,
        Asymmetric = PlusMinus,
        PlusAndMinus = PlusMinus,
        LinearLimitsDeviations = PlusMinus,
        Deviation = PlusMinus,
        NominalValueTolerance = PlusMinus,
        Maximum = Max,
        Minimum = Min,
        Fit = LimitsAndFits,
        LimitsandFits = LimitsAndFits,
        Limit = Limits,
        LimitDimensions = Limits,
        LimitValueTolerance = Limits,
        // Kinds of their own, numbered on (callers tell them apart from the kinds above).
        StatisticalCenteredBilateral = 8,
        LimitsWithNominalValueBound = 9,
        SubsequentTolerance = 10,
        LimitsWithNominalValueNotBoundAndNominalValueAsJustification = 11,
        LimitsWithNominalValueNotBoundAndAfterToleranceAsJustification = 12,
        /// <summary>The tolerance comes from a property and is not edited by hand.</summary>
        Property = 13,
        /// <summary>The general tolerance that applies to the whole drawing.</summary>
        CommonTolerance = 14,
        General = CommonTolerance,
        Driven = 15,
        /// <summary>Dual tolerances: the alpha value carries the beta one.</summary>
        LimitAlpha = 16,
        DeviationAlpha = 17,
        FitAlpha = 18,
        FitSymDeviationAlpha = 19,
        OneOneLimitsMetric = 20,
        TwoOneLimitsMetric = 21,
        /// <summary>
        /// API V19's spellings: the two limits stacked (limits), and the upper and lower deviations
        /// stacked, a kind of its own beside V19's plus-minus in one switch.
        /// </summary>
        StackedLimits = Limits,
        StackedTolerances = 22
    }

    public delegate void DocumentChangedHandler(MeshDef sender, OnDocumentChangedEventArgs e);

    public enum EditMode
    {
        None,
        Light,
        Full,
        EditInPlace = 3,
        Modifying = 4,
        GeometryOnly = 5,
        DiscoPreview = 6,
        // Being edited: a physics condition whose contact pairs a pick box takes (160
        // PhysicsContactPairSelector); its own value, next free.
        Edit = 7
    }

    /// <summary>
    /// Each value except None is a distinct power of two, so the values can be combined as bit
    /// flags. For example, ConstantRound plus VariableRound gives 5.
    /// </summary>
    public enum EditingType
    {
        None = 0,
        ConstantRound = 1,
        ConstantChamfer = 2,
        VariableRound = 4,
        RoundToChamfer = 8,
        ChamferToRound = 16,
        /// <summary>
        /// The member name is used as it stands. Renaming it would change its string form.
        /// </summary>
        ToVriableRound = 32
    }

    public delegate bool ExportMultipleModelerBodiesDelegate(ICollection<ISolidBody> modelerBody, ModelerImplementation modeler, IModelerVersion saveVersion, Stream oStream);

    public enum ExtentType
    {
        XExtent,
        YExtent,
        ZExtent
    }

    public enum FaceOffsetSide
    {
        Any,
        Normal,
        OppositeToNormal,
        /// <summary>
        /// The sheet's other face beside a corner (082 FlangeFormHelper looks for the thickness face there): a sheet's faces
        /// look away from each other, as FacePairSearchCriteria's default side.
        /// </summary>
        NextToCorners = OppositeToNormal,
        Top = Normal,
        Flipped = OppositeToNormal,
        BothFacesOnSameSide = 4
    }

    public enum FacePointType
    {
        ConeApex,
        SphereCenter,
        SkewConeApex,
        // The pull tool's face points: a face's corner and a control vertex of its surface, new numbers after SkewConeApex.
        FaceCorner = 3,
        FaceControlVertex = 4
    }

    public enum FillPatternType
    {
        Grid,
        Offset,
        Skewed
    }
}
