namespace OblaLio
{
    public enum AddMeshBlockingToolMode
    {
        Bodies = 0,
        Faces = 1,
        Sweepfaces = 2
    }

    public enum AddMeshToolMode
    {
        GenerateMesh = 0,
        EditSettings = 1,
        MeshSettings = EditSettings,
        // The add-mesh tool's modes of their own (appended).
        Global = 2,
        MeshControl = 3,
        Tools = 4,
        SizingTool = 5,
        UpdateSelected = 6
    }

    /// <summary>
    /// Each member's number is written explicitly and the numbers run contiguously from 0 to 49;
    /// append new members at the end with the next free value so stored numbers keep their meaning.
    /// </summary>
    public enum AnalysisMeshSettingsParameterType
    {
        Physics = 0,
        RetryOnMeshFailure = 1,
        SizeFunction = 2,
        ElementShape = 3,
        UseFixedSizeFunctionForSheets = 4,
        SheetMinimumSize = 5,
        SheetMaximumSize = 6,
        MinimumSize = 7,
        ProximityMinimumSize = 8,
        MaximumFaceSize = 9,
        MaximumSize = 10,
        ProximitySizeFunctionSources = 11,
        GrowthRate = 12,
        CurvatureNormalAngle = 13,
        NumberOfCellsAcrossGap = 14,
        Smoothing = 15,
        AdaptiveResolution = 16,
        AutomaticElementSize = 17,
        ElementSeedSize = 18,
        ShapeChecking = 19,
        MidsideNodes = 20,
        ForceStraightEdgeSides = 21,
        PatchConformingTriangleSurfaceMesher = 22,
        MeshBasedDefeaturing = 23,
        DefeaturingTolerance = 24,
        RemoveSmallHoles = 25,
        HoleRemovalTolerance = 26,
        UseAllProcessors = 27,
        ProcessorLimit = 28,
        SheetMidsideNodes = 29,
        SolidElementShape = 30,
        BlockingDecomposition = 31,
        ProximityDirection = 32,
        CreateOGridInflation = 33,
        ConnectTolerance = 34,
        GrowthHeight = 35,
        CartesianSize = 36,
        KeyPointTolerance = 37,
        CartesianGridSpacing = 38,
        CartesianSizeType = 39,
        BlockMaterialOption = 40,
        ImproveAssociation = 41,
        Thickness = 42,
        SweepNumDivisions = 43,
        MeshMethod = 44,
        AssociateInner = 45,
        NormalProjection = 46,
        SplitAngle = 47,
        CharacteristicLength = 48,
        ElementQuality = 49,
        RemoveLoopTolerance = 50,
        // Other spellings callers use for the parameters above (the settings' properties of those
        // names are stored under them).
        PhysicsType = Physics,
        SizeFunctionType = SizeFunction,
        ElementShapeType = ElementShape,
        SolidElementShapeType = SolidElementShape,
        InitialSize = MinimumSize,
        ProximitySizeFunction = ProximitySizeFunctionSources,
        BoundingBoxDirection = ProximityDirection,
        InflationGrowthRate = GrowthRate,
        InflationMaximumThicknessHt = GrowthHeight,
        RefinementFactor = NumberOfCellsAcrossGap,
        MidSideNodesForSolid = MidsideNodes,
        MidSideNodesForSheet = SheetMidsideNodes,
        DefeatureTolerance = DefeaturingTolerance,
        CreateOGrid = CreateOGridInflation,
        ConnectionTolerance = ConnectTolerance,
        EdgesAreNormalProjections = NormalProjection,
        DiagonalsOfChildrenOfPinnedVertex = CharacteristicLength,
        QualityOfResultingTetrahedra = ElementQuality,
        GeometryLoopRemovalTolerance = RemoveLoopTolerance,
        // The add-mesh and size-control panels' spellings of the parameters above.
        SIZE_FUNCTION = SizeFunction,
        PROXIMITY_SFSOURCE = ProximitySizeFunctionSources,
        PROXIMITY_DIRECTION = ProximityDirection,
        ProximityDirectionState = ProximityDirection,
        PROXIMITY_MIN_SIZE = ProximityMinimumSize,
        CurvatureMinimumSize = MinimumSize,
        CURV_MIN_SIZE = MinimumSize,
        ElementSize = ElementSeedSize,
        MIN_SIZE = ElementSeedSize,
        Shape = ElementShape,
        SurfaceElementShape = ElementShape,
        SurfaceMeshFaceMeshElementShape = ElementShape,
        SurfaceMeshSolidMeshElementShape = SolidElementShape,
        SheetSizingMode = UseFixedSizeFunctionForSheets,
        VolumeMeshGrowthRate = GrowthRate,
        DefeaturingSize = DefeaturingTolerance,
        DefeatureSize = DefeaturingTolerance,
        DefeatureToleranceCoefficxient = DefeaturingTolerance,
        PreferredCartesianElementSize = CartesianSize,
        UseNormalProjection = NormalProjection,
        AssociateInnerVertex = AssociateInner,
        BlockMaterialAssignment = BlockMaterialOption,
        // Parameters of their own the panels read and write, appended with the next free values.
        ProximityMaximumSize = 51,
        TransitionRatio = 52,
        MeshingAlgorithm = 53,
        GeneralMeshingLevel = 54,
        FreeMeshType = 55,
        AbortOnMaxSkewnessExceeded = 56,
        AbortOnMaxAspectRatioExceeded = 57,
        BlockingMaterials = 58,
        NumberOfDivisionsSelection = 59,
        AdvancedBlockingMethod = 60,
        OptimizeSurfaceMesh = 61,
        BlockMeshConvertToBlockType = 62
    }

    /// <summary>
    /// Beyond the single-entity states, Partial and Mixed appear to describe groups of entities;
    /// the Blocking states are kept apart from the direct meshing results.
    /// </summary>
    public enum MelmedexMeshState
    {
        UnMeshed = 0,
        Defeatured = 1,
        Meshed = 2,
        Failed = 3,
        Dirty = 4,
        Partial = 5,
        Mixed = 6,
        BlockingMeshed = 7,
        BlockingMeshFailed = 8,
        Protected = 9,
        Undefined = 10,
        NotSet = 11,
        Unmeshable = 12,
        // Other spellings callers use for the states above.
        NoMesh = UnMeshed,
        Generated = Meshed,
        // The generation steps the add-mesh panel tells apart (appended).
        Generating = 13,
        Output = 14,
        DataModel = 15,
        // The block modeler's states (091 HexaBlocking, appended): a face meshed as designed, kept as the meshed
        // region, left meshed as pre-mesh, and waiting on the blocking region mesh during recovery.
        MeshAsDesigned = 16,
        KeepMeshedRegion = 17,
        LeaveAndMeshedAsPreMesh = 18,
        RecoveryWaitForBlockingRegionMesh = 19,
        // The flags the block meshes OR onto Meshed (BlockBodyMesh, BlockMeshProxy): bits above every state.
        Modal = 0x100,
        UpdateAvailable = 0x200
    }

    public enum MelmedexRefType
    {
        Body = 0,
        Face = 1,
        Edge = 2
    }

    public enum MelmedexSettingSource
    {
        Body = 0,
        Face = 1,
        Mixed = 2,
        // The face's own (referenced) settings: the spelling the body display uses for Face.
        Reference = Face
    }

    public enum BlockMaterialOptionType
    {
        Body = 0,
        Component = 1,
        // The block material options of the add-mesh panel (each an option of its own, appended).
        SimpleGeometry = 2,
        DetailedGeometry = 3,
        InsideCylinder = 4,
        Exact = 5,
        SingleBlock = 6
    }

    /// <summary>
    /// Unknown is 0, so a default-initialized field reads as Unknown rather than as a real
    /// decomposition.
    /// </summary>
    public enum BlockingDecompositionType
    {
        Unknown = 0,
        Standard = 1,
        Aggressive = 2,
        Free = 3,
        BoundingBox = 4,
        Load = 5,
        Automatic = 6,
        StandardMapped = 7,
        StandardSwept = 8,
        Cartesian = 9,
        ThinSweep = 10,
        DirectAutomatic = 11,
        // The hex blocking default (no decomposition chosen yet).
        Hex = 12,
        // Other spellings callers use for the decompositions above.
        None = Unknown,
        BlockingAutomatic = Automatic,
        Swept = StandardSwept,
        Mapped = StandardMapped,
        Thinsolid = ThinSweep,
        Loads = Load,
        // The add-mesh panel's decompositions of their own, appended with the next free values.
        Standard_Depth2 = 13,
        Standard_Depth3 = 14,
        MultiZone = 15,
        LinkedAuto = 16,
        BlockModel = 17,
        LinkedAggressive = 18,
        LinkedBlocking = 19,
        BiggestBoundingBoxGap = 20,
        HexagonalCreatePlane = 21,
        HexagonalCreateLine = 22,
        TriangularCreatePlane = 23,
        NonConforming = 24,
        MappedFace = 25,
        HybridAutoBlock = 26,
        HybridHierarchicalBlock = 27,
        ShrinkwrapEntireRegion = 28,
        AssistedBlock = 29,
        External = 30,
        NonManifoldDecomposition = 31,
        // The block modeler's spellings (091 HexaBlocking): multizone, and the helix decomposition of its own (appended).
        Multizone = MultiZone,
        Helix = 32
    }

    public enum BlockingMeshingType
    {
        HexaBlocking = 0,
        TetraBlocking = 1,
        // The add-mesh panel's blocking kinds of their own (appended).
        GeometryBased = 2,
        Ami = 3,
        PentraHex = 4,
        HexDominant = 5,
        OnlySpecifiedComponents = 6
    }

    public enum CartesianGridSpacingType
    {
        Uniform = 0,
        KeyPointSplits = 1,
        // Other spellings callers use: fixed is uniform spacing, key point and variable spacing split at key
        // points; a user-defined spacing is its own (appended).
        Fixed = Uniform,
        KeyPoint = KeyPointSplits,
        Keypoint = KeyPointSplits,
        Variable = KeyPointSplits,
        UserDefined = 2
    }

    public enum CartesianSizeType
    {
        AutomaticallyDetermined = 0,
        UserDefined = 1,
        Off = 2,
        // Other spellings callers use.
        Auto = AutomaticallyDetermined,
        Automatic = AutomaticallyDetermined,
        User = UserDefined
    }

    public enum DeleteMeshSetting
    {
        None = 0,
        DeleteAllSetting = 1,
        DeleteBodySettingsOnly = 2,
        DeleteLocalSettingsAndControlsOnly = 3,
        DeleteBodySettingsWithNoUserDefined = 4,
        // Nothing is None; the unified mesh deletions and keeping a preserved blocking mesh are their own (appended).
        Nothing = None,
        DeleteUnifiedMesh = 5,
        DeleteUnifiedMeshAndAllMeshControls = 6,
        DoNotOverridePreservedBlockingMesh = 7
    }

    /// <summary>
    /// Hexahedral2 and the Prime shapes were appended after Automatic; keep new shapes at the end
    /// so stored numbers stay stable.
    /// </summary>
    public enum ElementShapeType
    {
        QuadDominant = 0,
        Triangle = 1,
        AllQuad = 2,
        Tetrahedral = 3,
        Hexahedral = 4,
        Automatic = 5,
        SemiMapped = 6,
        Hexahedral2 = 7,
        PrimeQuadDominant = 8,
        PrimeTriangle = 9,
        /// <summary>
        /// The V19 API's names for the shapes above: mapped (all quad), free (quad dominant), free
        /// triangles, free tetrahedrons and mapped hexahedra.
        /// </summary>
        Mapped = AllQuad,
        Free = QuadDominant,
        FreeTriangles = Triangle,
        FreeTetrahedrons = Tetrahedral,
        MappedHexa = Hexahedral,
        /// <summary>
        /// The mesh options' names: all quad (meshing), all triangles and tetrahedron are the shapes
        /// above; prism, hex dominant and tetrahedron dominant are shapes of their own, appended.
        /// </summary>
        AllQuadMeshing = AllQuad,
        AllTriangles = Triangle,
        Tetrahedron = Tetrahedral,
        Prism = 10,
        HexDominant = 11,
        TetrahedronDominant = 12,
        // The mesh panels' spellings of the shapes above: quad is the quad-dominant free face mesh (it pairs with
        // PrimeQuad as Triangle pairs with PrimeTriangle), quad/triangle the semi-mapped one.
        Quad = QuadDominant,
        QuadrilateralDom = QuadDominant,
        Quadrilateral = AllQuad,
        QuadTriangle = SemiMapped,
        Hexa = Hexahedral,
        Hex = Hexahedral,
        Hexahederal = Hexahedral,
        Tetra = Tetrahedral,
        Tet = Tetrahedral,
        PrimeQuad = PrimeQuadDominant,
        Auto = Automatic,
        // Shapes of their own, appended; Unknown (no shape resolved) is -1.
        All = 13,
        Mixed = 14,
        QuadTree = 15,
        FreeQuadTree = 16,
        ShellQuad = 17,
        ShellTri = 18,
        Fill = 19,
        Unknown = -1,
        // The block modeler's spellings (091 HexaBlocking): triangles, the wedge (prism), all quads, all tris and
        // all tets are the shapes above; the mesher's several_tris (its default, mostly quads) is the quad-dominant
        // shape and its prime forms the prime shapes; prevail (the unstructured mesh type 9) is hex dominant.
        Tri = Triangle,
        Tria = Triangle,
        Wedge = Prism,
        AllQuads = AllQuad,
        AllTris = Triangle,
        SeveralTris = QuadDominant,
        AllTrisPrime = PrimeTriangle,
        SeveralTrisPrime = PrimeQuadDominant,
        AllTets = Tetrahedral,
        Prevail = HexDominant,
        // The free face mesh types of their own (the next free values): quad preferred, forced quads, forced
        // quads and triangles, forced triangles.
        QuadPreferred = 20,
        QuadForce = 21,
        QuadTriForce = 22,
        TriForce = 23
    }

    public enum MeshBasedDefeaturingType
    {
        AutomaticallyDetermined = 0,
        UserDefined = 1,
        Off = 2,
        // Other spellings callers use: automatic, on with a user tolerance, off.
        Auto = AutomaticallyDetermined,
        Automatic = AutomaticallyDetermined,
        On = UserDefined,
        DefeaturingTolerance = UserDefined,
        DoNotDefeaturize = Off,
        PreBasedDefeaturing = Off,
        // Defeaturing modes of their own (appended).
        Actual = 3,
        Merge = 4,
        // The block modeler's spelling of defeaturing switched on (091 HexaBlocking).
        Enabled = UserDefined
    }

    public enum MeshContext
    {
        Automatic = 0,
        Solid = 1,
        Surface = 2,
        Edge = 3,
        Vertex = 4,
        // Other spelling callers use for the context above.
        AutoDetect = Automatic,
        // A context given by a face id (its own).
        FaceId = 5
    }

    public enum MeshMethod
    {
        Default = 0,
        Prime = 1
    }

    public enum MeshingType
    {
        Direct = 0,
        Blocking = 1,
        // Other spellings callers use: free meshing is direct meshing, the block method is blocking.
        Free = Direct,
        BlockMethod = Blocking,
        // The add-mesh tool's meshing types of their own, appended with the next free values.
        ExplicitMethod = 2,
        Global = 3,
        Swept = 4,
        Automatic = 5,
        AutomatedVolume = 6,
        Tetrahedral = 7,
        Structured = 8,
        HPC = 9,
        Coarse = 10,
        AutomatedSurface = 11,
        AutoPilot = 12,
        MESH_THICK = 13,
        volume = AutomatedVolume
    }

    public enum MidsideNodesType
    {
        Dropped = 0,
        Kept = 1,
        BasedOnPhysics = 2,
        // The element order spellings: linear drops midside nodes, quadratic keeps them, variable follows physics.
        DropMidsideNodes = Dropped,
        KeepMidsideNodes = Kept,
        None = Dropped,
        VariableQuad = Kept,
        Variable = BasedOnPhysics,
        // The block modeler's spellings (091 HexaBlocking.GetElementOrder): program controlled drops them (linear),
        // include keeps them, physics preference based follows the physics.
        Manual_Program_Controlled = Dropped,
        Include = Kept,
        Physics_Preference_Based = BasedOnPhysics
    }

    public enum PatchConformingTriangleSurfaceMesherType
    {
        AutomaticallyDetermined = 0,
        AdvancingFront = 1
    }

    public enum PhysicsType
    {
        Structural = 0,
        FluidDynamics = 1,
        Explicit = 2,
        // Other spellings callers use for the physics above.
        Mechanical = Structural,
        Fluids = FluidDynamics,
        Fluid = FluidDynamics,
        Cfd = FluidDynamics,
        ExplicitDynamics = Explicit,
        // Physics of their own (appended).
        Electromagnetic = 3,
        Electromagnetics = Electromagnetic,
        Magnetic = Electromagnetic,
        // The block modeler's spellings (091 HexaBlocking).
        FluidFlow = FluidDynamics,
        CFD = FluidDynamics,
        StructuralMechanics = Structural,
        ElectroMagnetics = Electromagnetic,
        Thermal = 4
    }

    /// <summary>
    /// Delegates shared by the status and mesh-graphics events.
    /// </summary>
    public delegate void DynamicStatusEventHandler(object sender, DynamicStatusEventArgs e);

    public delegate void OnUpdateMeshGraphicsHandler(object sender, MeshGraphicsEventArgs e);
}
