namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    #region ExtrudeCommand

    /// <summary>
    /// <para>
    /// Determines what type of extrusion will be performed. Also specifies if the 
    /// command will always execute, or require faces to execute.
    /// </para>
    /// <para>
    /// Parameter for <see cref="Commands.ExtrudeCommand"/>.
    /// </para>
    /// <para>
    /// <note type="caution">
    /// <span class="label">NOTE</span> To extrude faces based on the results from a face analysis, use
    /// one of the <see cref="Add"/>, <see cref="Cut"/>, or <see
    /// cref="None"/> options for <b>extrudeType</b>.
    /// </note>
    /// <span class="label">Modeling Notes</span>
    /// <list type="bullet">
    /// <item>
    /// <term>Creating Solids</term>
    /// <description>
    /// <para><see cref="Add"/>, <see cref="Cut"/></para>
    /// <para>You can create solid features by extruding faces with either the <see cref="Add"/> or <see
    /// cref="Cut"/> <b>extrudeType</b>. These options allow you to extrude faces adjacent to or
    /// independent of the existing body. If the faces are adjacent to the outside of an
    /// existing body, they will attempt to <see cref="Add"/> to the body. Similarly, if they
    /// are adjacent to an interior void, they will attempt to <see cref="Cut"/> from the
    /// body. If the faces are not adjacent to an existing body, they will <see cref="Cut"/>
    /// or <see cref="Add"/> to the local component of the original body.</para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>Creating Shells</term>
    /// <description>
    /// <para><see cref="None"/></para>
    /// <para>The extrude command can also be used to create thin, free-floating shells by
    /// using the <see cref="None"/> <b>extrudeType</b>.</para>
    /// <para>Note that when using the <see cref="None"/> option for the <b>extrudeType</b>,
    /// only the <b>distance</b> argument is used. The <b>backDistance</b> og
    /// <b>forwardDist</b> arguments are not applicable and should be left at the default
    /// value.</para>
    /// </description>
    /// </item>
    /// <item>
    /// <term>Creating independent bodies</term>
    /// <description>
    /// <para><see cref="ForceIndependent"/>, <see cref="ForceCut"/></para>
    /// <para>To extrude faces as independent bodies, use the <see cref="ForceIndependent"/>
    /// option, which create independent solids or sheets. To ensure that tangent faces are
    /// included in the extrusion, use the <see cref="ForceCut"/> option.</para>
    /// </description>
    /// </item>
    /// </list>
    /// </para>
    /// </summary>
    public enum ExtrudeType
    {
        /// <summary>
        /// Does not perform any feature operation. Can be used to extrude sheet geometry or
        /// create thin walled shells.
        /// </summary>
        None = 0,

        /// <summary>
        /// Attempts to <see cref="Add"/> to solid geometry. Guaranteed to perform the extrude
        /// operation. Add will intelligently defer to <see cref="ForceAdd"/> if possible.
        /// </summary>
        Add = 1,

        /// <summary>
        /// Attempts to <see cref="Cut"/> from solid geometry. Guaranteed to perform the extrude
        /// operation. Cut will intelligently defer to<see cref="ForceCut"/> if possible.
        /// </summary>
        Cut = 2,

        /// <summary>
        /// forces extrude faces to always join the nearest solid component. If the face being
        /// extruded is outside of the component's bounding box, it will not attempt to
        /// <see cref="Add"/> to the solid. This option can be used to create underhung
        /// features which overhang a block preventing a little extruded nub from accidentally
        /// adding to the body.
        /// </summary>
        ForceAdd = 3,

        /// <summary>
        /// forces faces to always cut the active component. If the face being extruded is
        /// outside of the component's bounding box, it will not attempt to <see cref="Cut"/>
        /// from the solid. This option can be used to create underhung features which overhang
        /// a block preventing a little extruded nub from accidentally cutting from the body.
        /// </summary>
        ForceCut = 4,

        /// <summary>
        /// Forces faces to cut or add from part of component. If tangent faces are specified,
        /// these will be included as well.
        /// </summary>
        ForceIndependent = 5,

        /// <summary>
        /// Forces faces to create a new surface.
        /// </summary>
        ForceNewSurface = 6
    }
    #endregion


    #region StlModifierCommand

    /// <summary>
    /// Axis choice for the STL modifier; 0 is Automatic, so an unset value lets the command choose.
    /// </summary>
    public enum Axis
    {
        Automatic = 0,
        X = 1,
        Y = 2,
        Z = 3,
        // The Icepak script generator's spelling of the default (no axis enforced): Automatic.
        None = Automatic
    }
    #endregion

    #region FlipAlignModifierCommand

    /// <summary>
    /// Explicit values are the integers scripts pass; the default value 0 means Inches, not
    /// millimetres. FeetAndInch is a separate member from Feet, not a combination of flags.
    /// </summary>
    public enum LengthUnits
    {
        Inches = 0,
        Feet = 1,
        FeetAndInch = 2,
        MM = 3,
        CM = 4,
        M = 5,
        uM = 6,
        nM = 7,
        Mils = 8
    }

    #endregion

    #region ColorCommand

    /// <summary>
    /// Undefined is 0, so a default-initialized target has no named face or body meaning and must
    /// be set explicitly.
    /// </summary>
    public enum FaceColorTarget
    {
        Undefined = 0,
        Face = 1,
        Body= 2
    }
    /// <summary>
    /// Mirrors FaceColorTarget with Edge in place of Face; Body shares the value 2 in both enums.
    /// </summary>
    public enum EdgeColorTarget
    {
        Undefined = 0,
        Edge = 1,
        Body= 2
    }
    #endregion ColorCommand

    #region MeshingCommandOptions

    /// <summary>
    /// Values 5 to 8 are the Custom variants. A default value of 0 means no infill.
    /// </summary>
    public enum MeshInfillType
    {
        None = 0,
        Square = 1,
        Hex = 2,
        Hex3D = 3,
        Lattice = 4,
        Custom = 5,
        CustomHole = 6,
        CustomRectangle = 7,
        CustomRectangleHole = 8
    }

    #endregion

    #region OtherCommandOptions

    /// <summary>
    /// None is 0, so an unset baseline option picks no face.
    /// </summary>
    public enum BaselineOptions
    {
        None = 0,
        ThisFace = 1,
        OtherFace = 2,
        Center = 3
    }

    /// <summary>
    /// Defaults to ActiveComponent when left unset.
    /// </summary>
    public enum CreationLocation
    {
        ActiveComponent = 0,
        SameComponent = 1
    }

    /// <summary>
    /// AllEdges is the zero default.
    /// </summary>
    public enum EdgeCategoryToProject
    {
        AllEdges = 0,
        AllEdgesExceptExcluded = 1,
        VisibleEdges = 2
    }

    /// <summary>
    /// CustomShape (3) is the only member not shared with WorkpieceType, whose first three values
    /// match this enum.
    /// </summary>
    public enum EnclosureType
    {
        Box = 0,
        Cylinder = 1,
        Sphere = 2,
        CustomShape = 3
    }

    /// <summary>
    /// Binary is 0, so STL export defaults to binary unless ASCII is requested.
    /// </summary>
    public enum ExportFormatType
    {
        Binary = 0,
        ASCII = 1,
        Text = ASCII
    }

    /// <summary>
    /// Starts at 1, so default(FacetQuality) is 0 and matches no named member. Set it explicitly
    /// before passing it.
    /// </summary>
    public enum FacetQuality
    {
        VeryCoarse = 1,
        Coarse = 2,
        Medium = 3,
        Fine = 4,
        VeryFine = 5
    }

    /// <summary>
    /// Together is the zero default.
    /// </summary>
    public enum FillRelationship
    {
        Together = 0,
        Separately = 1
    }

    /// <summary>
    /// Patch is the zero default.
    /// </summary>
    public enum FillType
    {
        Patch = 0,
        Cap = 1
    }

    /// <summary>
    /// Both is 0 here and in FindVerticesEdgesOption, so an unset option searches both kinds.
    /// </summary>
    public enum FindConvexConcaveOption
    {
        Both = 0,
        Convex = 1,
        Concave = 2
    }

    /// <summary>
    /// Both is the zero default.
    /// </summary>
    public enum FindVerticesEdgesOption
    {
        Both = 0,
        Edges = 1,
        Vertices = 2
    }

    /// <summary>
    /// TryBoth (2) is a separate value, not Fill combined with PatchBlend; this enum has no Flags
    /// attribute.
    /// </summary>
    public enum FixMethodsType
    {
        Fill = 0,
        PatchBlend = 1,
        TryBoth = 2
    }

    /// <summary>
    /// FigureItOut is the zero default. The other members are plain values that cannot be combined.
    /// </summary>
    public enum MoveImprintEdgeMode
    {
        FigureItOut = 0,
        Move = 1,
        ExtrudeFull = 2,
        ExtrudeWithCutout = 3,
        Imprint = 4,
        ExtrudeOnly = 5,
        /// <summary>The default mode (the options' zero value): the same as FigureItOut.</summary>
        FullRelocate = FigureItOut
    }

    /// <summary>
    /// Arc is the zero default.
    /// </summary>
    public enum OffsetCurveGapType
    {
        Arc = 0,
        Corner = 1,
        Natural = 2
    }

    /// <summary>
    /// IgnoreRelationships is the zero default.
    /// </summary>
    public enum OffsetMode
    {
        IgnoreRelationships = 0,
        MoveFacesTogether = 1,
        MoveFacesApart = 2
    }

    /// <summary>
    /// EdgeOrFacePoint is the zero default.
    /// </summary>
    public enum SplitterType
    {
        EdgeOrFacePoint = 0,
        OneEdgePerpendicular = 1,
        TwoEdge = 2,
        FaceOrCurves = 3
    }

    /// <summary>
    /// ConnectedMesh is the zero default.
    /// </summary>
    public enum StlInputOptions
    {
        ConnectedMesh = 0,
        GraphicsOnly = 1,
        Solid = 2,
        // The script generator's spelling of the default import (a mesh body): ConnectedMesh.
        Body = ConnectedMesh
    }

    /// <summary>
    /// FilePerDesign is the zero default, producing one file for the whole design.
    /// </summary>
    public enum StlOutputOption
    {
        FilePerDesign = 0,
        FilePerComponent = 1,
        FilePerBody = 2,
        // The script generator's spelling of the default (one file for the whole design).
        ExportWholeAssembly = FilePerDesign
    }

    /// <summary>
    /// System is the zero default. Custom is last, at 4.
    /// </summary>
    public enum StlResolutionType
    {
        System = 0,
        Coarse = 1,
        Medium = 2,
        Fine = 3,
        Custom = 4
    }

    /// <summary>
    /// Inward is the zero default.
    /// </summary>
    public enum ThickenDirection
    {
        Inward = 0,
        Outward = 1
    }

    /// <summary>
    /// Same values as the first three members of EnclosureType.
    /// </summary>
    public enum WorkpieceType
    {
        Box = 0,
        Cylinder = 1,
        Sphere = 2
    }

    #endregion
}
