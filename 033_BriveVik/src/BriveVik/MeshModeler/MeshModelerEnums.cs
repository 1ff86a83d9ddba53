namespace BriveVik.MeshModeler
{
    /// <summary>
    /// The numeric values are spelled out explicitly, so members can be reordered in source without
    /// changing any stored number.
    /// </summary>
    public enum MapMeshMethod
    {
        Quadrilaterals = 0,
        Triangles = 1,
        Automatic = 2,
        SemiMapped = 3,
        FreeQuad = 4,
        QuadDominant = 5,
        MappedTriangles = 6,
        TrisPrime = 7,
        QuadsPrime = 8,
        // The face style tool's spellings of the methods above.
        AllQuad = Quadrilaterals,
        AllTriangle = Triangles,
        PrimeQuadrilaterals = QuadsPrime,
        PrimeTriangles = TrisPrime,
        MixedElement = SemiMapped,
        // Methods of their own, appended with the next free values.
        QuadTree = 9,
        MappedBlock = 10,
        Prime3D = 11,
        DeltaPrime3D = 12,
        TriangleToQuad = 13,
        MeshedTriFill = 14,
        MapMeshTriMixed = 15,
        // The block modeler's mapped-mesh methods (091 HexaBlocking, appended): cove node in edge, fill in/out
        // (free), cove point (pave), wrap split quad (stitch).
        CoveNodeInEdge = 16,
        FillInOut = 17,
        CovePoint = 18,
        WrapSplitQuad = 19
    }

    public enum MapMeshType
    {
        Mapped = 0,
        Free = 1,
        // A free mesh of quadrilaterals; no corner vertices are picked for it.
        Quad = 2,
        // The face style tool's spellings: a mapped mesh is structured, a free mesh unstructured.
        MappedMesh = Mapped,
        Structured = Mapped,
        FreeMesh = Free,
        Unstructured = Free,
        // A hexahedral map (appended).
        Hex = 3
    }

    public enum MatchTransformationOptions
    {
        Cyclic = 0,
        /// <summary>
        /// The member name is spelled this way; renaming it breaks any code that parses enum names.
        /// </summary>
        Arbitry = 1,
        // The match tool's spellings (144 AmiMatchControlToolHandler): a match about a chosen axis, rigid body
        // with rotation, is the cyclic one; without an axis, the plain rigid body match is the arbitrary one.
        RigidBodyWithRotation = Cyclic,
        RigidBody = Arbitry
    }

    /// <summary>
    /// Values start at 1 and do not follow severity order, so Error sorts below Warning; do not
    /// compare these numerically to rank severity.
    /// </summary>
    public enum MeshMessageType
    {
        Error = 2,
        Information = 1,
        Warning = 3,
        Ignored = 4,
        TimeInformation = 5,
        // An unset type is unknown (0); internal messages (progress) take the next value.
        Unknown = 0,
        Internal = 6
    }

    public enum OptionsGroupMode
    {
        ToolMode = 0,
        EnhancedPropertyMode = 1,
        // The size control options group's mode for planar (face) sizing: its inputs are numbered from 103.
        PlanarSize = 2,
        // The add-mesh options' spellings: the enhanced properties mode, and the shell mesh mode (a new number after PlanarSize).
        EnhancedProperties = EnhancedPropertyMode,
        Shell = 3
    }

    public enum ToolMode
    {
        SelectFaces = 0,
        SelectEdges = 1,
        SelectBodies = 2
    }
}
