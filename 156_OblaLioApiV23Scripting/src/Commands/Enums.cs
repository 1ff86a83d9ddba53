using OblaLio.Scripting;
// ReSharper disable once CheckNamespace
namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// The setting for deleting a mesh.
    /// </summary>
    public enum DeleteMeshSetting
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Delete all settings.
        /// </summary>
        DeleteAllSetting,
        /// <summary>
        /// Delete body settings only.
        /// </summary>
        DeleteBodySettingsOnly,
        /// <summary>
        /// Delete local settings and controls only.
        /// </summary>
        DeleteLocalSettingsAndControlsOnly,
        /// <summary>
        /// Delete body settings with no user defined.
        /// </summary>
        DeleteBodySettingsWithNoUserDefined,
    }
    /// <summary>
    /// The side of the face to split.
    /// </summary>
    public enum DraftSide
    {
        /// <summary>
        /// Indicates that the face should not be split.
        /// </summary>
        NoSplit,
        /// <summary>
        /// Indicates that the face should be split on this face's side.
        /// </summary>
        This,
        /// <summary>
        /// Indicates that the face should be split on the other face's side.
        /// </summary>
        Other,
        /// <summary>
        /// Indicates that the face should be split on both sides.
        /// </summary>
        Both,
    }

    /// <summary>
    /// The mode of the edge shape.
    /// </summary>
    public enum EdgeShapeOrLinkEdgeMode
    {
        /// <summary>
        /// Add a point.
        /// </summary>
        AddPoint = 0,
        /// <summary>
        /// Move a point.
        /// </summary>
        MovePoint = 1,
        /// <summary>
        /// Source link.
        /// </summary>
        SourceLink = 2,
        /// <summary>
        /// Target link.
        /// </summary>
        TargetLink = 3,
        /// <summary>
        /// Remove a point or unlink.
        /// </summary>
        RemovePointOrUnlink = 4
    }
    /// <summary>
    /// Describes the element shape.
    /// </summary>
    public enum ElementShapeType
    {
        /// <summary>
        /// Quad dominant.
        /// </summary>
        QuadDominant,
        /// <summary>
        /// Triangle.
        /// </summary>
        Triangle,
        /// <summary>
        /// All quad.
        /// </summary>
        AllQuad,
        /// <summary>
        /// Tetrahedral.
        /// </summary>
        Tetrahedral,
        /// <summary>
        /// Hexahedral.
        /// </summary>
        Hexahedral,
        /// <summary>
        /// Automatic.
        /// </summary>
        Automatic,
        /// <summary>
        /// Prime Quad dominant.
        /// </summary>
        PrimeQuadDominant = 8,
        /// <summary>
        /// Prime Triangle.
        /// </summary>
        PrimeTriangle = 9,
    }
    /// <summary>
    /// The type of importable file.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Supported file types.
        /// </summary>
        Supported,
        /// <summary>
        /// User defined file type.
        /// </summary>
        User,
    }
    /// <summary>
    /// The mode to use when filling a void area.
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// 2D sketch mode.
        /// </summary>
        Sketch,
        /// <summary>
        /// 2D section mode.
        /// </summary>
        Section,
        /// <summary>
        /// 2D layout mode.
        /// </summary>
        Layout,
        /// <summary>
        /// 3D part mode, also available in section mode.
        /// </summary>
        ThreeD,
    }
    /// <summary>
    /// Axis of the handle.
    /// </summary>
    public enum HandleAxis
    {
        /// <summary>
        /// X axis.
        /// </summary>
        X,
        /// <summary>
        /// Y axis.
        /// </summary>
        Y,
        /// <summary>
        /// Z axis.
        /// </summary>
        Z,
    }
    /// <summary>
    /// The curve used for a hexa mesh edge.
    /// </summary>
    public enum HexaEdgeCurveType
    {
        /// <summary>
        /// Edge linear.
        /// </summary>
        EdgeLinear,
        /// <summary>
        /// Edge smooth.
        /// </summary>
        EdgeSmooth,
        /// <summary>
        /// Edge interpolate.
        /// </summary>
        EdgeInterpolate,
        /// <summary>
        /// Edge B-Spline.
        /// </summary>
        EdgeBspline,
    }
    /// <summary>
    /// The mode of measuring the hole depth.
    /// </summary>
    public enum HoleDepthMeasurementType
    {
        /// <summary>
        /// Measure to shoulder.
        /// </summary>
        ToShoulder,
        /// <summary>
        /// Measure to tip.
        /// </summary>
        ToTip,
    }
    /// <summary>
    /// The inspection fit of the hole.
    /// </summary>
    public enum HoleFit
    {
        /// <summary>
        /// Standard fit or default property.
        /// </summary>
        Nominal,
        /// <summary>
        /// Slightly larger hole for fit inspection.
        /// </summary>
        Close,
        /// <summary>
        /// Medium hole for fit inspection.
        /// </summary>
        Medium,
        /// <summary>
        /// Oversized hole for fit inspection.
        /// </summary>
        Free,
    }
    /// <summary>
    /// The inflation options to use when inflating a mesh.
    /// </summary>
    public enum InflationOptions
    {
        /// <summary>
        /// Use total thickness for inflation.
        /// </summary>
        TotalThickness,
        /// <summary>
        /// Use first layer thickness for inflation.
        /// </summary>
        FirstLayerThickness,
        /// <summary>
        /// Use smooth transition for inflation.
        /// </summary>
        SmoothTransition,
        /// <summary>
        /// Use first aspect ratio for inflation.
        /// </summary>
        FirstAspectRatio,
        /// <summary>
        /// Use last layer aspect ratio for inflation.
        /// </summary>
        LastAspectRatio,
    }
    /// <summary>
    /// The relationship type of the intersection.
    /// </summary>
    public enum IntersectionType
    {
        /// <summary>
        /// The geometry intersection type is unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// The second geometry represented shares material inside the first geometry and the two shapes 
        /// do not touch.
        /// </summary>
        In,
        /// <summary>
        /// The second geometry represented shares material outside the first geometry and the two shapes 
        /// do not touch.
        /// </summary>
        Out,
        /// <summary>
        /// The first and second geometry shares material that touches. <xref href="OblaLio.Api.V23.Scripting.Commands.IntersectionType" /> 
        /// does not have an enumeration for when the corner of one geometry touches the corner of
        /// another geometry.
        /// </summary>
        Meet,
    }
    /// <summary>
    /// The method to use when mapping the mesh.
    /// </summary>
    public enum MapMeshMethod
    {
        /// <summary>
        /// Use quadrilaterals.
        /// </summary>
        Quadrilaterals,
        /// <summary>
        /// Use triangles.
        /// </summary>
        Triangles,
        /// <summary>
        /// Automatic.
        /// </summary>
        Automatic,
        /// <summary>
        /// Use semi mapped.
        /// </summary>
        SemiMapped,
        /// <summary>
        /// Use free quad.
        /// </summary>
        FreeQuad,
        /// <summary>
        /// Use quad dominant.
        /// </summary>
        QuadDominant,
        /// <summary>
        /// Use mapped triangles.
        /// </summary>
        MappedTriangles,
        /// <summary>
        /// Use tris prime.
        /// </summary>
        TrisPrime,
        /// <summary>
        /// Use quads prime.
        /// </summary>
        QuadsPrime,
    }
    /// <summary>
    /// The method to use when mapping the mesh.
    /// </summary>
    public enum MapMeshType
    {
        /// <summary>
        /// Mapped paving.
        /// </summary>
        Mapped,
        /// <summary>
        /// Free meshing.
        /// </summary>
        Free,
    }
    /// <summary>
    /// Options to use when matching transformations.
    /// </summary>
    public enum MatchTransformationOptions
    {
        /// <summary>
        /// Cyclic.
        /// </summary>
        Cyclic = 0,
        /// <summary>
        /// Arbitry.
        /// </summary>
        Arbitry,
    }
    /// <summary>
    /// The type of mesh based defeaturing.
    /// </summary>
    public enum MeshBasedDefeaturingType
    {
        /// <summary>
        /// Is automatically determined.
        /// </summary>
        AutomaticallyDetermined,
        /// <summary>
        /// Is user defined.
        /// </summary>
        UserDefined,
        /// <summary>
        /// Is off.
        /// </summary>
        Off,
    }
    /// <summary>
    /// The method of creating the mesh.
    /// </summary>
    public enum MeshMethod
    {
        /// <summary>
        /// This mesh method is considered to be standard.
        /// </summary>
        Default,
        /// <summary>
        /// This mesh method uses a more advanced algorithm. Useful primarily for 
        /// High Order topology. Supported Element Shapes:  Hexahedral, QuadDominant,
        /// Tetrahedral, Triangle. Only available as a replace option.
        /// </summary>
        Prime,
    }
    /// <summary>
    /// The mid-side nodes to keep.
    /// </summary>
    public enum MidsideNodesType
    {
        /// <summary>
        /// Drop the mid-side nodes.
        /// </summary>
        Dropped,
        /// <summary>
        /// Keep the mid-side nodes.
        /// </summary>
        Kept,
        /// <summary>
        /// Used the mid-side nodes based on the physics.
        /// </summary>
        BasedOnPhysics,
    }
    /// <summary>
    /// The O grid layer method.
    /// </summary>
    public enum OGridLayerMethod
    {
        /// <summary>
        /// Use a relative method.
        /// </summary>
        Relative,
        /// <summary>
        /// Use an absolute method.
        /// </summary>
        Absolute,
    }
    /// <summary>
    /// The location of a part.
    /// </summary>
    public enum PartLocation
    {
        /// <summary>
        /// Place the part at the root of the document.
        /// </summary>
        Root = 0,
        /// <summary>
        /// Place the part in the current component.
        /// </summary>
        Active,
    }
    /// <summary>
    /// The physics type.
    /// </summary>
    public enum PhysicsType
    {
        /// <summary>
        /// Structural.
        /// </summary>
        Structural = 0,
        /// <summary>
        /// Fluid dynamics.
        /// </summary>
        FluidDynamics = 1,
        /// <summary>
        /// Explicit.
        /// </summary>
        Explicit = 2,
    }
    /// <summary>
    /// The direction for the proxmity growth.
    /// </summary>
    public enum ProximityDirectionType
    {
        /// <summary>
        /// Automatic
        /// </summary>
        Automatic,
        /// <summary>
        /// Outwards
        /// </summary>
        Outwards,
        /// <summary>
        /// Inwards
        /// </summary>
        Inwards,
        /// <summary>
        /// Both Inwards and Outwards
        /// </summary>
        Both,
    }
    /// <summary>
    /// The sources used by the proximity size function.
    /// </summary>
    public enum ProximitySizeFunctionSourcesType
    {
        /// <summary>
        /// Faces and Edges
        /// </summary>
        FacesAndEdges,        
        /// <summary>
        /// Faces
        /// </summary>
        Faces,
        /// <summary>
        /// Edges
        /// </summary>
        Edges,
    }
    /// <summary>
    /// The type of size function to be applied.
    /// </summary>
    public enum SizeFunctionType
    {
        /// <summary>
        /// ProximityAndCurvature where the minimum of Proximity and Curvature size functions are used.
        /// </summary>
        Adaptive,        
        /// <summary>
        /// Both curvature and proximity size functions are used independent.
        /// </summary>
        CurvatureAndProximity,
        /// <summary>
        /// The curvature size function.
        /// </summary>
        Curvature,
        /// <summary>
        /// The proximity size function.
        /// </summary>
        Proximity,
        /// <summary>
        /// A fixed size function where the smallest minimum size is used globally.
        /// </summary>
        Fixed,
    }
    /// <summary>
    /// Split method to be used.
    /// </summary>
    public enum SplitFreeBlockMethodType
    {   
        /// <summary>
        /// Split a block at edge location.
        /// </summary>
        AtEdgeLocation,
        /// <summary>
        /// Split a block at edges.
        /// </summary>
        AtEdges,
        /// <summary>
        /// Split a block and blend across loops.
        /// </summary>
        BlendAcrossLoops,
        /// <summary>
        /// Split a block based on projections.
        /// </summary>
        FromProjections,   
        /// <summary>
        /// Split a block by extending an edge.
        /// </summary>
        ExtendEdge,
    }
    /// <summary>
    /// Define the different types of transforms.
    /// </summary>
    public enum TransformType
    {
        /// <summary>
        /// Translate along X
        /// </summary>
        TranslateX,
        /// <summary>
        /// Translate along Y
        /// </summary>
        TranslateY,
        /// <summary>
        /// Translate along Z
        /// </summary>
        TranslateZ,
        /// <summary>
        /// Rotate along X
        /// </summary>
        RotateX,
        /// <summary>
        /// Rotate along Y
        /// </summary>
        RotateY,
        /// <summary>
        /// Rotate along Z
        /// </summary>
        RotateZ,
        /// <summary>
        /// Translate along XY
        /// </summary>
        TranslateXY,
        /// <summary>
        /// Translate along XZ
        /// </summary>
        TranslateXZ,
        /// <summary>
        /// Translate along YZ
        /// </summary>
        TranslateYZ,
    }
    /// <summary>
    /// The visibility of an item.
    /// </summary>
    public enum VisibilityType
    {
        /// <summary>
        /// Show the item.
        /// </summary>
        Show,
        /// <summary>
        /// Hide the item.
        /// </summary>
        Hide,
        /// <summary>
        /// Always visible.
        /// </summary>
        AlwaysVisible,
    }
    /// <summary>
    /// Defines the working field of a selection.
    /// </summary>
    public enum WorkingField
    {
        /// <summary>
        /// The current part working field.
        /// </summary>
        CurrentPart = 0,
        /// <summary>
        /// The root part working field.
        /// </summary>
        RootPart = 1,
    }
}
