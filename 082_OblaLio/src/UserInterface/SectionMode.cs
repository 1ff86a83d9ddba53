using System;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Flags; None (0) is the empty combination.
  /// </summary>
  [Flags]
  public enum SectionMode
  {
        Sketch = 1,
        // A tool's supported modes: Supports2D is both 2D modes (sketch and section), Supports3D the 3D
        // mode; placed here so that Mono's Enum.GetName keeps the names it gave before.
        Supports2D = Sketch | Section,
        Section = 1 << 1,
        Supports3D = ThreeD,
        Solid = ThreeD,
        ThreeD = 1 << 2,
        Drawing = 1 << 3,
        // The datum render item's spelling: the section mode of the current section plane.
        CurrentSection = Section,
        Closed = 1 << 6,
        // The main window's spellings: a section on the XZ plane or a datum plane is a section, the
        // plain view is the 3D mode, sketching on a plane or an entity is the sketch mode, and
        // planning (choosing the plane dynamically) is the editing of the section plane.
        XZ = Section,
        DiscoveryDatumPlanar = Section,
        View = ThreeD,
        SketchOnPlane = Sketch,
        SketchOnEntity = Sketch,
        Planning = EditSectionPlane,

        // The window's section display: Off is the 3D mode (no section shown), the one a tool
        // falls back to; Surface and SurfaceHatching show the section plain or hatched; Closed
        // changes nothing in the window; Sections shows cross sections.
        Off = ThreeD,
        Surface = 1 << 4,
        SurfaceHatching = 1 << 5,
        Sections = 1 << 7,

        // The scene's spellings: Section2D is the section (2D) mode; RootUcs, the mode in which the
        // sketch axes would lie on the cross-section line, is the section mode too; Outline, in which
        // mesh cross sections are drawn partly transparent, takes the next free bit.
        Section2D = Section,
        RootUcs = Section,
        Outline = 1 << 15,
        SectionPlane = Section,
        Plane = Section,

        // Callers' spellings: None is no mode; ThreeDimensional and Solidify (a sketch solidified back to
        // 3D) are ThreeD; SectionPlane is Section. The sketch modes Add, Source and Canvas, the plugin's
        // Automatic start mode, the sketch plane's Hide and Show, and a hole's Creator take the next bits.
        None = 0,
        ThreeDimensional = ThreeD,
        Solidify = ThreeD,
        Add = 1 << 8,
        Source = 1 << 9,
        // Callers' spellings, each its own bit: EscapePlaneSelect, a tool's supported mode that lets it
        // leave plane selection; Always, a tool's start mode that keeps the plane it has; Patch, the
        // section mode whose hit test includes deleted designs; NonDefeaturedSpecial, the results mode in
        // which other bodies are shown transparent around a volume body.
        EscapePlaneSelect = 1 << 16,
        Always = 1 << 17,
        Patch = 1 << 18,
        NonDefeaturedSpecial = 1 << 19,
        Canvas = 1 << 10,
        Automatic = 1 << 11,
        Hide = 1 << 12,
        Show = 1 << 13,
        Creator = 1 << 14,
        // The scene's spelling of the 3D mode (no section shown).
        Site3dGraphics = ThreeD,
        // The area section view, which draws the clippings instead of running the closest visible point.
        Area = 1 << 20,
        // Callers' spellings, each its own bit: Projection, the interaction mode in which a tool only
        // projects (the API's ProjectionOnly); Sweep, the sweep section view, in which mesh sections are
        // picked as in the plane section; EditSectionPlane, the mode of editing the section plane, in
        // which a 2D pick selects cross sections; Stretch, the sketch mode that is not sketching.
        Projection = 1 << 21,
        Sweep = 1 << 22,
        EditSectionPlane = 1 << 23,
        Stretch = 1 << 24,
        // The tools' spellings (their supported and tested modes): the plane, top, section-on, one-plane,
        // away/toward, move, edit and 2D edit modes are the section mode; the body, design, part, face,
        // standard, assembly, modify, simplify (insert, trim, overlay), thin (enclosure), shell (not cross
        // section), sheet metal (open sheet, process) and 3D section modes are ThreeD; sketching, sketch
        // only, the line and arc modes, the real profile and the 1D section are the sketch mode and the sketch
        // mask both 2D modes; the 3D sketch's dimension mode is the section mode; sketching on a solid
        // (front control, upper control, tree) is the sketch, section and 3D mode in turn. The mesh mode (and
        // its 2D spelling) takes its own bit.
        ObjectPlane = Section,
        FaceCuttingPlane = Section,
        CurveTangentPlane = Section,
        Top = Section,
        On = Section,
        OnePlane = Section,
        Away = Section,
        Toward = Section,
        Move = Section,
        EditSection = Section,
        Edit2D = Section,
        Dimension = Section,
        Body = ThreeD,
        Design = ThreeD,
        Part = ThreeD,
        Face = ThreeD,
        Standard = ThreeD,
        Assemble3D = ThreeD,
        Section3D = ThreeD,
        Modify = ThreeD,
        Insert = ThreeD,
        Trim = ThreeD,
        Overlay = ThreeD,
        Enclosure = ThreeD,
        NotCrossSection = ThreeD,
        OpenSheetBody = ThreeD,
        SmtProcess = ThreeD,
        Sketching = Sketch,
        SketchOnly = Sketch,
        Line = Sketch,
        Arc = Sketch,
        RealProfile = Sketch,
        Section1D = Sketch,
        SketchMask = Supports2D,
        FrontControl = Sketch,
        UpperControl = Section,
        Tree = ThreeD,
        Mesh = 1 << 30,
        Mesh2D = Mesh,
        // The intelligent toolbox's spelling of the mesh mode, in which meshes are faceted.
        FacetPreview = Mesh,
        // The selection tool's Reference mode, in which its options panel hides the sketch dimension and
        // mesh section groups; its own bit.
        Reference = 1 << 25,
        // A sketch curve offset drag's spelling: the window showing the section of the existing design,
        // whose section curves it drags; the section mode.
        SectionExisting = Section,
        // The tool modes the replay icons test (SetTool/ShowSection initializers): Fixed and Planar
        // are the 3D mode (their icon is the isometric box, every other mode's the sketch grid).
        Fixed = ThreeD,
        Planar = ThreeD,
        // Callers' spellings, each its own bit: AxisSystem, the mode of editing a coordinate system's
        // axes, in which sketch curves offer no construction or group items; Dynamic and
        // OutdatedCameraLight, the cut plane's dynamic section shown with the camera light not yet
        // updated (the cut plane handle tests for both together).
        AxisSystem = 1 << 26,
        Dynamic = 1 << 27,
        OutdatedCameraLight = 1 << 28,
        // The modeling and repair tools' spellings (their supported, start and tested modes): Open2d (the
        // bend tool's 2D mode without a sketch plane), Site (the extract tool's section selection) and
        // SketchEdge (the sketch on the section's edges) are the section mode; Model, NotSectioned and the
        // repair tools' Create, FaceAll, BodyAll, Generic, Repair, Cad, PartMeshing, EditGeometry and Concept
        // are the 3D mode; Neither is no mode; All and Enabled are the sketch, section and 3D modes and
        // Elevation (a face-on view) the sketch mode. The placement tool's Cylinder (free placement) is
        // the 3D mode and its Cone (grid placement, as the plane) the sketch mode; a cap is a closed
        // section (Cap the section mode, SketchCap the sketch mode, each with Closed).
        Open2d = Section,
        Site = Section,
        SketchEdge = Section,
        Model = ThreeD,
        NotSectioned = ThreeD,
        Create = ThreeD,
        FaceAll = ThreeD,
        BodyAll = ThreeD,
        Generic = ThreeD,
        Repair = ThreeD,
        Cad = ThreeD,
        PartMeshing = ThreeD,
        EditGeometry = ThreeD,
        Concept = ThreeD,
        Neither = None,
        All = Sketch | Section | ThreeD,
        Enabled = All,
        Elevation = Sketch,
        Cylinder = ThreeD,
        Cone = Sketch,
        Cap = Section | Closed,
        SketchCap = Sketch | Closed,
        // The results and meshing modules' spellings: the slice and cut section views, a custom section plane and
        // the named-group ditch plane are the section mode; Disabled (no section, as the grid clipping tests it) and
        // Full (the whole model, as the blocking test sets it) are the 3D mode; InPlace, the window's in-place
        // editing mode that scene clipping with the grid leaves out, is its own bit.
        Slice = Section,
        Cut = Section,
        Custom = Section,
        DitchPlane = Section,
        Disabled = ThreeD,
        Full = ThreeD,
        InPlace = 1 << 29,
        // The modeling tools' spellings: Normal (the window showing no section), Interactive and Parts
        // are the 3D mode; Cross, FaceSection, Edit and OnlyInSectionMode the section mode; the 3D
        // section view is the 3D mode, and the pull tool's press-pull in it supports that view and the
        // cross section; the project tool's Draw is the sketch mode, its Intersect the 3D mode; the
        // mirror tool's Bump and Datum are the sketch and the section mode beside its Normal.
        Normal = ThreeD,
        Interactive = ThreeD,
        Parts = ThreeD,
        Cross = Section,
        FaceSection = Section,
        Edit = Section,
        OnlyInSectionMode = Section,
        Section3DView = ThreeD,
        Section3DViewSupportPressPull = ThreeD | Section,
        Draw = Sketch,
        Intersect = ThreeD,
        Bump = Sketch,
        Datum = Section,
        // The V23 scripts' spellings: Auto is the Automatic mode; Unknown is no mode.
        Auto = Automatic,
        Unknown = None,
        // The V23 sketch script generators' mode in which sketch points are written in 3D (sketching in
        // the volume, not on the section plane): the last free bit.
        Volume2d = 1 << 31,
        // The V16 sketch script generators' spelling of the section (2D) mode, in which corners are
        // written on the section plane: Section.
        SectionView = Section,
        // The open command's mode for a new design made from an empty template ("auto open section
        // plane"): the section mode.
        Style = Section,
        // The reference image tool's spelling: the screen (3D) mode, the first mode that is not a 2D
        // mode on a section plane.
        Screen = ThreeD
  };
}
