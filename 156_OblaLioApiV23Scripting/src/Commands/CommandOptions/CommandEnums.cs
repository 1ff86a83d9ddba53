using System;
using System.Linq;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The type of analysis.
    /// </summary>
    public enum AnalysisType
    {
        /// <summary>
        /// Two dimensional.
        /// </summary>
        TwoDimensional,
        /// <summary>
        /// Three dimensional.
        /// </summary>
        ThreeDimensional,
    }
    /// <summary>
    /// The sense of the arc.
    /// </summary>
    public enum ArcSense
    {
        /// <summary>
        /// Normal direction thought to be identical to the forward direction.
        /// </summary>
        Normal,
        /// <summary>
        /// Reverse direction thought to be opposite the forward direction.
        /// </summary>
        Reverse,
        /// <summary>
        /// The tangent arc recorder's spellings: SmallArcLarge is the default sense (Normal),
        /// LargeArcSmall the other one (Reverse).
        /// </summary>
        SmallArcLarge = Normal,
        LargeArcSmall = Reverse,
        /// <summary>
        /// The arc tools' minor-arc sense: the shorter of the two arcs is made.
        /// </summary>
        MinorArc = 2,
    }
    /// <summary>
    /// Axis for Pyramid surface
    /// </summary>
    public enum Axis
    {
        /// <summary>
        /// Using the auto axis
        /// </summary>
        Automatic,
        /// <summary>
        /// The X axis which uses the global orientation
        /// </summary>
        X,
        /// <summary>
        /// The Y axis which uses the global orientation
        /// </summary>
        Y,
        /// <summary>
        /// The Z axis which uses the global orientation
        /// </summary>
        Z,
        /// <summary>
        /// The simplify generator's spelling of Automatic, the default (no axis enforced).
        /// </summary>
        Undefined = Automatic
    }
    /// <summary>
    /// These options are available when measuring horizontal, vertical, and aligned measurements.
    /// </summary>
    public enum BaselineOptions
    {
        /// <summary>
        /// No baseline.
        /// </summary>
        None,
        /// <summary>
        /// The face on the this side.
        /// </summary>
        ThisFace,
        /// <summary>
        /// The face on the other side.
        /// </summary>
        OtherFace,
        /// <summary>
        /// The center of rotation.
        /// </summary>
        Center,
    }
    /// <summary>
    /// The option for where to create the new shapes.
    /// </summary>
    public enum CreationLocation
    {
        /// <summary>
        /// Place the new shape in the active component within the design.
        /// </summary>
        ActiveComponent = 0,
        /// <summary>
        /// Place the new shape in the same component as the face chosen for the shape plane.
        /// </summary>
        SameComponent = 1,
    }
    /// <summary>
    /// The relative placement of dimension.
    /// </summary>
    public enum DimensionAlignment
    {
        /// <summary>
        /// Measure horizontal distances.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Measure vertical distances.
        /// </summary>
        Vertical,
        /// <summary>
        /// Measure along a direction.
        /// </summary>
        Aligned,
    }
    /// <summary>
    /// Determines how to measure through features.
    /// </summary>
    public enum DimensionSpan
    {
        /// <summary>
        /// Measure the distance between the max in this set of edges and the max in the other set of edges.
        /// </summary>
        MaxMax = 0,
        /// <summary>
        /// Measure the distance between the min in this set of edges and the min in the other set of edges.
        /// </summary>
        MinMin = 1,
        /// <summary>
        /// Measure the distance between the max in this set of edges and the min in the other set of edges.
        /// </summary>
        MaxMin = 2,
        /// <summary>
        /// Measure the distance between the min in this set of edges and the max in the other set of edges.
        /// </summary>
        MinMax = 3,
    }
    /// <summary>
    /// Options for projecting edges onto another body.
    /// </summary>
    /// <remarks>Specifies the edges to preserve in the projection.</remarks>
    public enum EdgeCategoryToProject
    {
        /// <summary>
        /// Project all edges.
        /// </summary>
        AllEdges = 0,
        /// <summary>
        /// Project all edges except the excluded ones.
        /// </summary>
        AllEdgesExceptExcluded = 1,
        /// <summary>
        /// projection does not preserve edges that do not project
        /// to faces.
        /// </summary>
        VisibleEdges = 2,
    }

    /// <summary>
    /// Possible targets of edge color change operations.
    /// </summary>
    public enum EdgeColorTarget
    {
        /// <summary>
        /// The target has not been configured.
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// The target is an edge (or edges).
        /// </summary>
        Edge,
        /// <summary>
        /// The target is a body (or bodies).
        /// </summary>
        Body,
    }
    /// <summary>
    /// The type of enclosure shape.
    /// </summary>
    public enum EnclosureType
    {
        /// <summary>
        /// Use a box as the enclosure shape.
        /// </summary>
        Box,
        /// <summary>
        /// Use a cylinder as the enclosure shape.
        /// </summary>
        Cylinder,
        /// <summary>
        /// Use a sphere as the enclosure shape.
        /// </summary>
        Sphere,
        /// <summary>
        /// Use a custom shape as the enclosure shape.
        /// </summary>
        CustomShape,
    }
    /// <summary>
    /// Determines the ExportFormatType
    /// </summary>
    public enum ExportFormatType
    {
        /// <summary>
        /// Export as binary.
        /// </summary>
        Binary,
        /// <summary>
        /// Export as human readable.
        /// </summary>
        ASCII,
        Normal = ASCII,
    }
    /// <summary>
    /// This specifies the type of extrude operation to be performed.
    /// </summary>
    public enum ExtrudeType
    {
        /// <summary>
        /// None option. This shouldn't be used for any purpose or in the scripting parts.
        /// </summary>
        None = 0,
        /// <summary>Adds material to any bodies that are intersected by the extrusion.</summary>
        /// <remarks>Only works if the extrude direction is aligned with the direction of the sketch plane's XYPlane.</remarks>
        Add,
        /// <summary>
        /// the current version of the command stops creating this behavior.
        /// </summary>
        Cut,
        /// <summary>Adds material to any bodies that are intersected by the extrusion.</summary>
        /// <remarks>Creates a new surface body if the extrude direction is not aligned with the direction of the sketch plane's XYPlane.</remarks>
        ForceAdd,
        /// <summary>Removes material from any bodies that are intersected by the extrusion.</summary>
        /// <remarks>If no bodies are intersected by the extrusion, no material is removed.</remarks>
        /// <remarks>Both a surface body and a solid body will be created along with the surface body being used to cut the solid body.</remarks>
        ForceCut,
        /// <summary>Creates a new solid body.</summary>
        /// <remarks>Creates a new surface body if the extrude direction is not aligned with the direction of the sketch plane's XYPlane.</remarks>
        ForceIndependent,
        /// <summary>Creates a new surface body.</summary>
        ForceNewSurface,
    }
    /// <summary>Possible targets of face color change operations.</summary>
    public enum FaceColorTarget
    {
        /// <summary>The target has not been configured.</summary>
        Undefined = 0,
        /// <summary>The target is a single face.</summary>
        Face,
        /// <summary>The target is a body (or bodies).</summary>
        Body,
    }
    /// <summary>
    /// An option specifying how to calculate splits when splitting one type of face using another face type using the 
    /// <xref href="OblaLio.Api.V23.Scripting.Commands.Curve.SplitWithFace"/> command.
    /// </summary>
    public enum FaceSplitType
    {
        /// <summary>Is the type of split solution in which the new planar face is coincident with the UV parameter locations of a cone's face.</summary>
        /// <remarks>When you use this option, resulting split face will be coincident to the UV parameter locations of the cone face. In other words, any two points on the resulting split face will intersect the cone face at a constant U value and a constant V value. </remarks>
        UV = 0,
        /// <summary>Is the type of split solution in which the split face is perpendicular to the cone's axis and intersects with the vertex of the cone.</summary>
        /// <remarks>When you use this option, resulting split face will be perpendicular to the cone's axis and in it's most simple state, the split face will emanate off of the cone's vertex. </remarks>
        Perpendicular = 1,
    }
    /// <summary>
    /// The facet quality of a design.
    /// </summary>
    public enum FacetQuality
    {
        /// <summary>
        /// Facet quality is the lowest.
        /// </summary>
        VeryCoarse = 1,
        /// <summary>
        /// Facet quality is low.
        /// </summary>
        Coarse = 2,
        /// <summary>
        /// Facet quality is medium.
        /// </summary>
        Medium = 3,
        /// <summary>
        /// Facet quality is high.
        /// </summary>
        Fine = 4,
        /// <summary>
        /// Facet quality is the highest.
        /// </summary>
        VeryFine = 5,
    }

    /// <summary>
    /// Specifies the Fill Options to use when generating a surface.
    /// </summary>
    public enum FillRelationship
    {
        /// <summary>
        /// This is the option to use when using the option "Together" in the UI.
        /// </summary>
        Together = 0,
        /// <summary>
        /// This is the option to use when using the option "Separately" in the UI.
        /// </summary>
        /// <remarks>Family: Separate Bodies</remarks>
        Separately,
    }
    /// <summary>
    /// Specifies the Fill Options to use when generating a surface.
    /// </summary>
    public enum FillType
    {
        /// <summary>
        /// This is the option to use when using the option "Patch" in the UI.
        /// </summary>
        Patch = 0,
        /// <summary>
        /// This is the option to use when using the option "Cap" in the UI.
        /// </summary>
        /// <remarks>Family: Cap Options</remarks>
        Cap,
    }
    /// <summary>
    /// An option to specify whether both convex and concave rounds or just one type of round should be reported in 
    /// <xref href="OblaLio.Api.V23.Scripting.Commands.Body.FindRounds" />.
    /// </summary>
    public enum FindConvexConcaveOption
    {
        /// <summary>Only reports both convex and concave fillets.</summary>
        Both = 0,
        /// <summary>Only reports convex fillets.</summary>
        Convex,
        /// <summary>Only concave convex fillets.</summary>
        Concave
    }


    /// <summary>Defines what types of features the <see cref="OblaLio.Api.V23.Scripting.Commands.Body.FindBlends"/> command should find.</summary>
    public enum FindVerticesEdgesOption
    {
        /// <summary>All blends and rounds.</summary>
        Both = 0,
        /// <summary>Edges on blends and rounds.</summary>
        Edges,
        /// <summary>Vertices on blends and rounds.</summary>
        Vertices,
    }
    /// <summary>
    /// Specifies the Methods to use when healing a body.
    /// </summary>
    public enum FixMethodsType
    {
        /// <summary>
        /// Use the fill method.
        /// </summary>
        Fill,
        /// <summary>
        /// Use the patch blend method.
        /// </summary>
        PatchBlend,
        /// <summary>
        /// Try using both methods.
        /// </summary>
        TryBoth,
    }

    /// <summary>
    /// An Icepak object type.
    /// </summary>
    public enum IcepakGeometryTypes
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        /// <remarks>Unused.</remarks>
        UnknownGeometry = 0,
        /// <summary>
        /// Values here are implicit and follow UnknownGeometry = 0, so AxisAlignedRectangle is 1,
        /// Circle 2, InclinedRectangle 3 and TwoDimensionalPolygon 4. Inserting a member anywhere
        /// above the end shifts every later number, so any stored or scripted integer value would
        /// then name a different shape.
        /// </summary>
        AxisAlignedRectangle,
        /// <summary>
        /// A circle-like shape.
        /// </summary>
        Circle,
        /// <summary>
        /// An incline rectangular shape.
        /// </summary>
        InclinedRectangle,
        /// <summary>
        /// A two dimensional polygon.
        /// </summary>
        TwoDimensionalPolygon,
        /// <summary>
        /// AxisAlignedBox takes the value 5, which opens the three dimensional group. Cylinder is
        /// 6, Ellipsoid 7, EllipticalCylinder 8, ThreeDimensionalPolygon 9 and TetMesh 10.
        /// </summary>
        AxisAlignedBox,
        /// <summary>
        /// A cylinder-like box.
        /// </summary>
        Cylinder,
        /// <summary>
        /// An ellipsoid shape.
        /// </summary>
        Ellipsoid,
        /// <summary>
        /// An elliptical cylinder shape.
        /// </summary>
        EllipticalCylinder,
        /// <summary>
        /// A three dimensional polygon.
        /// </summary>
        ThreeDimensionalPolygon,
        /// <summary>
        /// A tetrahedral polygon.
        /// </summary>
        TetMesh,
        /// <summary>
        /// A three dimensional polygon with curve edges aligned on the the X axis.
        /// </summary>
        ThreeDimensionalPolygonWithCurvedEdgesX,
        /// <summary>
        /// A three dimensional polygon with curve edges aligned on the the Y axis.
        /// </summary>
        ThreeDimensionalPolygonWithCurvedEdgesY,
        /// <summary>
        /// A three dimensional polygon with curve edges aligned on the the Z axis.
        /// </summary>
        ThreeDimensionalPolygonWithCurvedEdgesZ,
        /// <summary>
        /// AnnularCylinder is 14 and comes straight after the three curved-edge polygon members (X
        /// 11, Y 12, Z 13). Frustum follows as 15.
        /// </summary>
        AnnularCylinder,
        /// <summary>
        /// A truncated cone.
        /// </summary>
        Frustum,
        /// <summary>
        /// AnnularFrustum is 16. Nothing is assigned explicitly in this range, so the numbers hold
        /// only while the declaration order stays as it is.
        /// </summary>
        AnnularFrustum,
        /// <summary>
        /// ShelledBox is 17. The tetrahedral quality members follow in order from very coarse to
        /// very fine, as 18 to 21.
        /// </summary>
        ShelledBox,
        /// <summary>
        /// A tetrahedral polygon that is very coarse.
        /// </summary>
        TetMeshVeryCoarse,
        /// <summary>
        /// A tetrahedral polygon that is coarse.
        /// </summary>
        TetMeshCoarse,
        /// <summary>
        /// A tetrahedral polygon that is fine.
        /// </summary>
        TetMeshFine,
        /// <summary>
        /// A tetrahedral polygon that is very fine.
        /// </summary>
        TetMeshVeryFine,
        /// <summary>
        /// Fan is the last member and takes 22. A new shape is appended after it so that no
        /// existing value moves.
        /// </summary>
        Fan,
    }
    /// <summary>
    /// An Icepak grille object type.
    /// </summary>
    public enum IcepakGrilleType
    {
        /// <summary>
        /// A rectangular grille.
        /// </summary>
        Rectangular,
        /// <summary>
        /// A circular grille.
        /// </summary>
        Circular,
        /// <summary>
        /// A polygonal grille.
        /// </summary>
        Polygonal,
        /// <summary>
        /// An inclined rectangular grille.
        /// </summary>
        InclinedRectangular,
        /// <summary>
        /// The 'grille' material will be active in normal device creation dialog and user can choose any geometry features.
        /// </summary>
        Automatic,
        /// <summary>
        /// The grille script generator's spellings: a grille over the frame of an opening is the
        /// default, rectangular one; a custom-area grille is the polygonal one.
        /// </summary>
        FrameOpening = Rectangular,
        CustomArea = Polygonal,
    }
    /// <summary>
    /// An Icepak object type.
    /// </summary>
    public enum IcepakObjectsType
    {
        /// <summary>
        /// Unknown.
        /// </summary>
        /// <remarks>Unused.</remarks>
        Unknown = 0,
        /// <summary>
        /// Cabinet is 1, the first value after Unknown = 0. Every later member in this enum is
        /// numbered implicitly by its position.
        /// </summary>
        Cabinet,
        /// <summary>
        /// Network2D is 2 and Network3D is 3.
        /// </summary>
        Network2D,
        Network3D,
        /// <summary>
        /// The two heat sink kinds are 4 and 5, and HeatExchanger is 6.
        /// </summary>
        SimplifiedHeatSink,
        DetailedHeatSink,
        HeatExchanger,
        /// <summary>
        /// Wire is 7, Opening 8, Grille 9 and Source 10.
        /// </summary>
        Wire,
        Opening,
        Grille,
        Source,
        /// <summary>
        /// PCB is 11, Enclosure 12, Plate 13, Wall 14 and PeriodicBoundaries 15.
        /// </summary>
        PCB,
        Enclosure,
        Plate,
        Wall,
        PeriodicBoundaries,
        /// <summary>
        /// Block is 16. Fan is 17 and Blower is 18, so the two fan kinds stay adjacent.
        /// </summary>
        Block,
        /// <summary>
        /// Fans classified that are not blowers.
        /// </summary>
        Fan,
        /// <summary>
        /// Fans classified that are blowers.
        /// </summary>
        Blower,
        /// <summary>
        /// Resistance is 19 and Package is 20.
        /// </summary>
        Resistance,
        Package,
        /// <summary>
        /// The CAD members run as CAD 21, CADSource 22, CADOpening 23, CADWall 24 and CADGrille 25.
        /// </summary>
        CAD,
        CADSource,
        CADOpening,
        CADWall,
        CADGrille,
        /// <summary>
        /// Vent is 26. None therefore gets 27; it is not zero, and default(IcepakObjectsType) is
        /// Unknown rather than None.
        /// </summary>
        Vent,
        /// <summary>
        /// Object type is not a member of the enumeration.
        /// </summary>
        None,
    }
    /// <summary>
    /// LengthUnits
    /// </summary>
    public enum LengthUnits
    {
        /// <summary>
        /// Inches.
        /// </summary>
        Inches,
        /// <summary>
        /// Feet.
        /// </summary>
        Feet,
        /// <summary>
        /// Feet and Inch combined.
        /// </summary>
        FeetAndInch,
        /// <summary>
        /// Millimeters.
        /// </summary>
        MM,
        /// <summary>
        /// Centimeters.
        /// </summary>
        CM,
        /// <summary>
        /// Meters.
        /// </summary>
        M,
        /// <summary>
        /// Micrometers.
        /// </summary>
        uM,
        /// <summary>
        /// Nanometers.
        /// </summary>
        nM,
        /// <summary>
        /// Mils.
        /// </summary>
        Mils,
    }
    /// <summary>
    /// The type of interior pattern describing the spaces between the shield on the enveloping surface.
    /// </summary>
    public enum MeshInfillType
    {
        /// <summary>
        /// A pattern is not being applied.
        /// </summary>
        None = 0,
        /// <summary>
        /// Square.
        /// </summary>
        Square = 1,
        /// <summary>
        /// Triangle.
        /// </summary>
        Triangle = 2,
        /// <summary>
        /// Hex.
        /// </summary>
        Hex = 3,
        /// <summary>
        /// Hex 3D.
        /// </summary>
        Hex3D = 4,
        /// <summary>
        /// Lattice.
        /// </summary>
        Lattice = 5,
        /// <summary>
        /// Custom.
        /// </summary>
        Custom = 6,
        /// <summary>
        /// Custom hole.
        /// </summary>
        CustomHole = 7,
        /// <summary>
        /// Custom rectangle.
        /// </summary>
        CustomRectangle = 8,
        /// <summary>
        /// Custom rectangle hole.
        /// </summary>
        CustomRectangleHole = 9,
        /// <summary>
        /// From here on every value is given explicitly and continues the run 0 to 9 above without
        /// a gap. Tet is 10 and Lidinoid is 30.
        /// </summary>
        Tet = 10,
        /// <summary>
        /// Gyroid, SchwarzD, SchwarzP and Neovius are periodic surface style infills, numbered 11,
        /// 12, 13 and 29.
        /// </summary>
        Gyroid = 11,
        SchwarzD = 12,
        SchwarzP = 13,
        /// <summary>
        /// Irregular is 14. The Regular* members that follow occupy 15 to 26, except 22 and 23.
        /// </summary>
        Irregular = 14,
        /// <summary>
        /// The RegularCube variants take 15 to 20 in the order listed. A new variant needs a fresh
        /// number so that existing values do not change.
        /// </summary>
        RegularCube = 15,
        RegularCubeWithCenter = 16,
        RegularCubeWithDiagonals = 17,
        RegularCubeWithSideCenters = 18,
        RegularCubeWithBottomCenter = 19,
        RegularCubeWithBottomCenterWithoutVerticals = 20,
        RegularDoublePyramidAndFaceDiagonals = 21,
        /// <summary>
        /// This name and the next one start with a lowercase letter. C# enum names are case
        /// sensitive, so scripts and string parsing must match the spelling exactly.
        /// </summary>
        regularDoublePyramidAndVerticalFaceDiagonals = 22,
        regularDoublePyramidAndVerticalFaceDiagonalsAndCross = 23,
        /// <summary>
        /// RegularDoublePyramid is 24, which is numerically after its longer-named variants 21 to
        /// 23.
        /// </summary>
        RegularDoublePyramid = 24,
        RegularDiamond = 25,
        RegularDoublePyramidWithCross = 26,
        /// <summary>
        /// TriangleHoles is 27 and HexHoles is 28. They are kept separate from CustomHole, which is
        /// 7.
        /// </summary>
        TriangleHoles = 27,
        HexHoles = 28,
        Neovius = 29,
        Lidinoid = 30,
    }
    /// <summary>
    /// A resolution type for an mixed type of import file.
    /// </summary>
    public enum MixedImportResolutionType
    {
        /// <summary>
        /// No additional checking after file is inserted.
        /// </summary>
        None = 0,
        /// <summary>
        /// Return only solid bodies.
        /// </summary>
        Solid = 1,
        /// <summary>
        /// Return only surface bodies.
        /// </summary>
        Surface = 2,
        /// <summary>
        /// Return only line bodies.
        /// </summary>
        Line = 3,
        /// <summary>
        /// Return only solid and surface bodies.
        /// </summary>
        SolidAndSurface = 4,
        /// <summary>
        /// Return only solid and line bodies.
        /// </summary>
        SolidAndLine = 5,
        /// <summary>
        /// Return only surface and line bodies.
        /// </summary>
        SurfaceAndLine = 6,
        /// <summary>
        /// Return all bodies that are in the file.
        /// </summary>
        SolidSurfaceAndLine = 7,
    }
    /// <summary>
    /// Determines how the offset operation will be performed.
    /// </summary>
    public enum MoveImprintEdgeMode
    {
        /// <summary>
        /// The software move the edges and connect intersecting edges for overlapping offsets and fix the peak control points.
        /// </summary>
        FigureItOut,
        /// <summary>
        /// That just moves the edges, even if it potentially creates a separate bodies.
        /// </summary>
        Move,
        /// <summary>
        /// These members are implicit and follow FigureItOut 0 and Move 1. ExtrudeFull is 2,
        /// ExtrudeWithCutout 3, Imprint 4 and ExtrudeOnly 5.
        /// </summary>
        ExtrudeFull,
        ExtrudeWithCutout,
        Imprint,
        ExtrudeOnly,
        /// <summary>The default mode (the options' zero value): the same as FigureItOut.</summary>
        Smart = FigureItOut,
    }
    /// <summary>
    /// An option for how to fill gaps created when extending a face using <seealso cref="OblaLio.Api.V23.Scripting.Commands.Face.OffsetBoundary"/>.
    /// </summary>
    public enum OffsetCurveGapType
    {
        /// <summary>Create a circular arc between two clipped fillets.</summary>
        Arc,
        /// <summary>Create a straight line between two clipped fillets.</summary>
        Corner,
        /// <summary>Create a natural curve between two clipped fillets.</summary>
        Natural,
    }
    /// <summary>
    /// The mode for offsetting the face.
    /// </summary>
    public enum OffsetMode
    {
        /// <summary>
        /// Ignore relationships.
        /// </summary>
        IgnoreRelationships = 0,
        /// <summary>
        /// Move faces together.
        /// </summary>
        MoveFacesTogether = 1,
        /// <summary>
        /// Move faces apart.
        /// </summary>
        MoveFacesApart = 2,
    }
    /// <summary>
    /// The type of parameter import to perform.
    /// </summary>
    public enum ParameterImport
    {
        /// <summary>
        /// No parameter import.
        /// </summary>
        None = 0,
        /// <summary>
        /// Only independent parameters.
        /// </summary>
        Independent = 1,
        /// <summary>
        /// All available parameters.
        /// </summary>
        All = 2,
    }
    /// <summary>
    /// Defines how the operation's pull/push geometry should behave.
    /// </summary>
    public enum PullMode
    {
        /// <summary>
        /// No specific pull mode.
        /// </summary>
        None,
        /// <summary>
        /// Values run implicitly from FilletEdge 1 up to Draft 9, continuing after None = 0.
        /// </summary>
        FilletEdge,
        ChamferEdge,
        ExtrudeEdge,
        CopyEdge,
        PivotEdge,
        Extrude,
        Revolve,
        Sweep,
        Draft,
        /// <summary>
        /// Scale is pinned to 10, which is what it would get implicitly after Draft 9. A member
        /// inserted before Scale would therefore collide with it rather than shift it.
        /// </summary>
        Scale = 10,
        /// <summary>
        /// Blend is pinned to 11, one past Scale.
        /// </summary>
        Blend = 11,
    }
    /// <summary>
    /// The type of smoothing to use.
    /// </summary>
    public enum SmoothType
    {
        /// <summary>
        /// Approximate smooth will smooth clean unnecessary resolution from the selected source.for a smoother appearing curve or surface within the selected tolerance threshold it can create a B-spline wire out of structures that were not originally created with a spline curve (line shape if containing all straight lines).This smoothing is done.
        /// </summary>
        ApproximateSmoothing,
        /// <summary>
        /// These follow ApproximateSmoothing = 0. Regularize is 1, LocalSmoothing 2,
        /// BilateralSmoothing 3 and Interpolate 4.
        /// </summary>
        Regularize,
        LocalSmoothing,
        BilateralSmoothing,
        Interpolate,
        /// <summary>
        /// None is 5, not 0. An uninitialised SmoothType therefore means ApproximateSmoothing, not
        /// "no smoothing".
        /// </summary>
        None,
    }
    /// <summary>
    /// The type of splitter to use in a Boundary Surface operation.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.None)]
    public enum SplitterType
    {
        /// <summary>
        /// All four values are explicit, 0 to 3. Reordering the lines does not change their
        /// numbers.
        /// </summary>
        EdgeOrFacePoint = 0,
        OneEdgePerpendicular = 1,
        TwoEdge = 2,
        /// <summary>
        /// FaceOrCurves is 3. The enum carries UsageFilter.None on its ScriptIntellisenseUsage
        /// attribute.
        /// </summary>
        FaceOrCurves = 3,
        /// <summary>
        /// The split script generator's spelling of the split along U and V through a point.
        /// </summary>
        UV = EdgeOrFacePoint,
    }
    /// <summary>
    /// The StlInputOptions.
    /// </summary>
    public enum StlInputOptions
    {
        /// <summary>
        /// All triangle triplets in the file are connected into a single manifold mesh.
        /// </summary>
        ConnectedMesh = 0,
        /// <summary>
        /// All triangles in the file are imported to the graphics window scene.
        /// </summary>
        GraphicsOnly = 1,
        /// <summary>
        /// All triangle triplets in the file are processed and create a solid.
        /// </summary>
        Solid = 2,
        // The script generator's spelling of the default import (a mesh body): ConnectedMesh.
        Body = ConnectedMesh,
    }
    /// <summary>
    /// How the exported output is split into files.
    /// </summary>
    public enum StlOutputOption
    {
        /// <summary>
        /// Create a single file per design.
        /// </summary>
        FilePerDesign = 0,
        /// <summary>
        /// Create a file for each component.
        /// </summary>
        FilePerComponent = 1,
        /// <summary>
        /// Create a file for each body.
        /// </summary>
        FilePerBody = 2,
        // The script generator's spelling of the default output (one file for the whole design).
        PerOccurrence = FilePerDesign,
    }
    /// <summary>
    /// The type of resolution to use when tesselating.
    /// </summary>
    public enum StlResolutionType
    {
        /// <summary>
        /// Use the resolution values provided by the system settings.
        /// </summary>
        System = 0,
        /// <summary>
        /// Triangle mesh is not very dense.
        /// </summary>
        Coarse = 1,
        /// <summary>
        /// Triangle mesh is more dense.
        /// </summary>
        Medium = 2,
        /// <summary>
        /// Triangle mesh is most dense.
        /// </summary>
        Fine = 3,
        /// <summary>
        /// Triangle mesh is using custom normal deviation and aspect ratio values.
        /// </summary>
        Custom = 4,
    }
    /// <summary>
    /// The type of thickening to perform.
    /// </summary>
    public enum ThickenDirection
    {
        /// <summary>
        /// Thickens to the inside.
        /// </summary>
        Inward = 0,
        /// <summary>
        /// Thickens outward.
        /// </summary>
        Outward = 1,
        /// <summary>
        /// Thickens in both directions.
        /// </summary>
        Both = 2,
    }
    /// <summary>
    /// Workpiece Type
    /// </summary>
    public enum WorkpieceType
    {
        /// <summary>
        /// Use a box as the workpiece solid shape.
        /// </summary>
        Box,
        /// <summary>
        /// Use a cylinder as the workpiece solid shape.
        /// </summary>
        Cylinder,
        /// <summary>
        /// Use a sphere as the workpiece solid shape.
        /// </summary>
        Sphere,
    }
}
