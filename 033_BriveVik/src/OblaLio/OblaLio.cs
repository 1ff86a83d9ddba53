namespace OblaLio
{
    /// <summary>
    /// Values are explicit, so they stay fixed if members are reordered. Keep them unchanged
    /// wherever the numbers are stored or passed on as integers.
    /// </summary>
    public enum ProximityDirectionType
    {
        Automatic = 0,
        Outwards = 1,
        Inwards = 2,
        Both = 3,
        // Other spelling callers use.
        Inout = Both,
        // The size control tool's spellings.
        Outward = Outwards,
        Inward = Inwards,
        // The block modeler's spellings (091 HexaBlocking): proximity on both face sides (2 sides), or on the open side (1).
        BothFaceSides = Both,
        BothSides = Both,
        OpenSide = Outwards
    }
    
    public enum ProximitySizeFunctionSourcesType
    {
        FacesAndEdges = 0,
        Faces = 1,
        Edges = 2,
        // Other spellings callers use.
        FacesOnly = Faces,
        EdgesOnly = Edges,
        EdgesFaces = FacesAndEdges,
        // The size control tool's spellings: Both is faces and edges; None is no proximity source.
        Both = FacesAndEdges,
        None = 3,
        // The block modeler's spellings (091 HexaBlocking).
        OnlyEdges = Edges,
        OnlyFaces = Faces
    }
    
    /// <summary>
    /// BasedOnPhysics is 6, after None (5), so the numbers do not follow any ranking of the
    /// options.
    /// </summary>
    public enum ShapeCheckingType
    {
        StandardMechanical = 0,
        AggressiveMechanical = 1,
        Electromagnetics = 2,
        FluidFlow = 3,
        Explicit = 4,
        None = 5,
        BasedOnPhysics = 6
    }
    
    public enum SizeFunctionType
    {
        Adaptive = 0,
        CurvatureAndProximity = 1,
        Curvature = 2,
        Proximity = 3,
        Fixed = 4,
        // Other spellings callers use for the size functions above.
        CurvatureOnly = Curvature,
        ProximityOnly = Proximity,
        ProximityAndCurvature = CurvatureAndProximity,
        Uniform = Fixed,
        None = Fixed,
        On = Adaptive,
        // The size control tool's spellings (its curvature and proximity check boxes): Both is
        // curvature and proximity, Enhanced curvature only, Standard neither (adaptive), Off no
        // size function (fixed).
        Both = CurvatureAndProximity,
        Enhanced = Curvature,
        Standard = Adaptive,
        Off = Fixed,
        // The block modeler's spellings (091 HexaBlocking): proximity and curvature is the combined function; the
        // growth rate with curvature reads the curvature angle, the growth rate with layers the cells across a gap
        // (the proximity function). A curvature normal angle function (no direct sizes) and one that only uses the
        // maximum face size are their own (appended).
        ProximityCurvature = CurvatureAndProximity,
        GrowthRateAndCurvature = Curvature,
        GrowthRateAndLayers = Proximity,
        CurvatureNormalAngle = 5,
        OnlyUseMaximumFaceSize = 6
    }
    
    public enum SizingType
    {
        Uniform = 0,
        SizeFunction = 1,
        UniformSizing = Uniform,
        SizeFunctionSizing = SizeFunction,
        SizingFunction = SizeFunction
    }
    
    public enum SmoothingType
    {
        Low = 0,
        Medium = 1,
        High = 2
    }
}
