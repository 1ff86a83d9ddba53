using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// This is a list of the different types of <see cref="IPart"/> objects that can be
    /// present in the model. This can be useful as a filter when selecting faces or
    /// sheet metal features to determine what sort of component they are part of.
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// Indeterminate type.
        /// </summary>
        Undefined = 0x0,
        Beams = BeamProfile,
        /// <summary>
        /// Normal solid or surface part.
        /// </summary>
        Normal = 0x1,
        /// <summary>
        /// Folded sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        SheetMetalFolded = 0x2,
        /// <summary>
        /// Unfolded sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        SheetMetalUnfolded = 0x3,
        /// <summary>
        /// Beam (1-D) section.
        /// </summary>
        BeamProfile = 0x4,
        /// <summary>
        /// Redline has no summary. Like the other members it has an explicit value, 0x5, and it
        /// must keep that value.
        /// </summary>
        Redline = 0x5,
        /// <summary>
        /// 3D sheet metal text. Deprecated in V18.
        /// To determine if the part is used to create 3D sheet metal text
        /// check if the part PartProperies dictionary has the key 
        /// "VendorPropertyBase/FlattenType" and its value is not equal 
        /// "VendorPropertyBase/SimpleFlatten".
        /// </summary>
        [XmlFallbackEnumValue(Normal)]
        SheetMetalText = 0x6,
        /// <summary>
        /// Suspended sheet metal part with <see cref="SheetMetalPropertyType"/> properties.
        /// </summary>
        [XmlFallbackEnumValue(SheetMetalFolded)]
        SuspendedSheetMetalFolded = 0x7,
        /// <summary>
        /// The part is used to modify a bolt/screw.
        /// </summary>
        Bolt = 0x8,
        /// <summary>
        /// The part of a component.
        /// </summary>
        Component = 0x9,
        /// <summary>
        /// A part that mixes sheet metal and other bodies: the composite sheet part (082 PullHelper keeps its junction faces).
        /// </summary>
        MixedSheetMetal = Composite,
        /// <summary>
        /// A part whose design bodies give a beam its section: the same part as <see cref="BeamProfile"/>.
        /// </summary>
        DesignBodies = BeamProfile,
        /// <summary>
        /// A normal part, as callers that make or test plain parts spell it (060 Standard, 157
        /// Definition and 168 Regular in Part.Create; 144 Solid, which EmbeddedOpenDesignCommand sets
        /// on surface and beam parts; Surface; 170 Part).
        /// </summary>
        Solid = Normal,
        Surface = Normal,
        Standard = Normal,
        Regular = Normal,
        Definition = Normal,
        Part = Normal,
        /// <summary>
        /// A folded sheet metal part, as callers spell it (the part a sheet metal unfold is folded
        /// from; 157 ExportHelper's SheetMetalPart beside SheetMetalBend).
        /// </summary>
        SheetMetal = SheetMetalFolded,
        Sheetmetal = SheetMetalFolded,
        FoldedSheetMetal = SheetMetalFolded,
        SheetMetalPart = SheetMetalFolded,
        // The folded part of extruded sheet metal, whose flat bend extents the hidden-line pass drops (046).
        ExtrudedSheetMetal = SheetMetalFolded,
        /// <summary>
        /// An unfolded sheet metal part, as callers spell it (144 SmtBendUpHandler's Unfold beside
        /// SheetMetal, 087's SheetMetalFlat and Flat, 066's SheetMetalUnfoldedView).
        /// </summary>
        Unfold = SheetMetalUnfolded,
        SheetMetalFlat = SheetMetalUnfolded,
        Flat = SheetMetalUnfolded,
        SheetMetalUnfoldedView = SheetMetalUnfolded,
        /// <summary>
        /// A suspended sheet metal part (144 SheetMetalModule checks the suspend command with it).
        /// </summary>
        SheetMetalSuspended = SuspendedSheetMetalFolded,
        /// <summary>
        /// The beam profile parts (170 BeamProfilesFolder lists them).
        /// </summary>
        BeamProfiles = BeamProfile,
        /// <summary>
        /// A part that holds sheet metal cutters; 088 SheetMetalHighlighter does not highlight its features.
        /// </summary>
        Cutters = 0xA,
        /// <summary>
        /// An assembly part (035, 144, 160 tell it apart from the parts its bodies sit in).
        /// </summary>
        Assembly = 0xB,
        /// <summary>
        /// A beam part, as opposed to its <see cref="BeamProfile"/> (035 synchronizer, 170 PartPresenter).
        /// </summary>
        Beam = 0xC,
        /// <summary>
        /// A composite sheet part that a fold handle works on (144 SheetMetalFoldHandle).
        /// </summary>
        Composite = 0xD,
        /// <summary>
        /// A drawing view's part (144 NoteContextMenuExtension).
        /// </summary>
        DrawingView = 0xE,
        /// <summary>
        /// A part view's part (144 NoteContextMenuExtension).
        /// </summary>
        PartView = 0xF,
        /// <summary>
        /// A flexible component's part (144 OffsetBaselineRenderer).
        /// </summary>
        FlexibleComponent = 0x10,
        // The offset baseline renderer's spelling of the flexible component.
        FlexibleDeformation = FlexibleComponent,
        /// <summary>
        /// A part kept inside the document for another object, such as a beam's cross section:
        /// the same part as <see cref="BeamProfile"/>.
        /// </summary>
        Internal = BeamProfile,
        /// <summary>
        /// A context part whose bodies the embedding does not count (144 FullEmbedding).
        /// </summary>
        Context = 0x11,
        /// <summary>
        /// An information part whose bodies do not count as closed bodies (144 UpdateInfo).
        /// </summary>
        InfoPart = 0x12,
        /// <summary>
        /// A sheet metal part, as 144 SheetMetalFoldHandle spells it (it reads the behavior from the part itself, and from the
        /// folded part for any other) and 082 SubdivideSketchCommand as Sheet1.
        /// </summary>
        Sheet = SheetMetalFolded,
        Sheet1 = SheetMetalFolded,
        /// <summary>
        /// The folded and unfolded sheet metal parts as the API helpers spell them (149 Folded beside FlatPattern,
        /// 149/155 Part's FlatSheetMetal).
        /// </summary>
        Folded = SheetMetalFolded,
        FlatPattern = SheetMetalUnfolded,
        FlatSheetMetal = SheetMetalUnfolded,
        /// <summary>
        /// A markup part: the redline part (149 PartTypeHelper maps it to the API's Markup).
        /// </summary>
        Markup = Redline,
        /// <summary>
        /// A plain new part (149 PartStatic creates it): a normal part.
        /// </summary>
        Base = Normal,
        /// <summary>
        /// An assembly part, as 146 DocumentHelper skips it.
        /// </summary>
        AssemblyOccurs = Assembly,
        /// <summary>
        /// The flat part of an aerospace sheet metal design (082 SheetMetalUnfoldFormHelper checks its folded sheet).
        /// </summary>
        Aerospace = 0x13,
        /// <summary>
        /// A part derived from another, which scripts leave alone (156 DocumentHelper).
        /// </summary>
        Derived = 0x14,
        SheetMetalBend = 0x15,
        Administrative = 0x16,
        Substitute = 0x17,
        /// <summary>
        /// A guide part: it carries only datums, no annotations, bodies or meshes (087 RenderList).
        /// </summary>
        Guide = 0x18,
        /// <summary>
        /// The part of an occurrence, drawn as a component's is (087 RenderList).
        /// </summary>
        Occurrence = 0x19,
        // A design part is the normal part; a structural member is a beam.
        Design = Normal,
        StructuralMember = Beam,
        /// <summary>
        /// The root part of a modelling scene (087 GraphicsScene skips its sheet metal texts).
        /// </summary>
        ModelingScene = 0x1A,
        /// <summary>
        /// The part that shows a virtual sharp's body (087 RenderNoteSubItem draws its notes faint).
        /// With it, MixedSheetMetal stands after Component and Internal after FlexibleComponent, so
        /// that under Mono every value keeps the name Enum.ToString gave it before (ExtensibleEnum
        /// writes that name).
        /// </summary>
        VirtualSharpBody = 0x1B,
        // Callers' spellings (170), each a kind of its own: Imprint, a part that only imprints (always
        // active, never suppressed); MasterPart, the master part an occurrence flattens from;
        // SingleBody and SingleBodyLW, a single-body part whose sheet metal can be suspended.
        Imprint = 0x1C,
        MasterPart = 0x1D,
        SingleBody = 0x1E,
        SingleBodyLW = 0x1F,
        /// <summary>
        /// A midsurface set part (144 EmbeddedOpenDesignCommand retypes it, as surface and beam
        /// parts, to a solid part when the document is embedded): a kind of its own, next number.
        /// </summary>
        MSetSurface = 0x20,
        /// <summary>
        /// A section part, shown as a suspended sheet metal component (170 PartPresenter): the
        /// suspended sheet metal part.
        /// </summary>
        Section = SuspendedSheetMetalFolded,
        /// <summary>
        /// 170's spellings, each a kind of its own, next numbers: BeamProfileLW and
        /// AnalyticSurfaceLW, the lightweight beam profile and analytic surface parts a component
        /// does not list as its own; BodyOps, the part of a body operation, whose folders carry
        /// their own visibility.
        /// </summary>
        BeamProfileLW = 0x21,
        AnalyticSurfaceLW = 0x22,
        BodyOps = 0x23,
        // CyroTra's (035) kinds, each its own: a part that only references an external model (its
        // components are not sent to the simulation model), and a part that comes from the simulation
        // suite itself (its coordinate systems are not sent back).
        ExternalReference = 0x24,
        Melmedex = 0x25,
        /// <summary>
        /// A part of no particular kind: the indeterminate type (144 UpdateSourceCommand's spelling).
        /// </summary>
        Other = Undefined,
        /// <summary>
        /// Kinds of their own, the next numbers (144 BaseFixHandler, BasePatternHandler, CaeImprintHandler): a sweep's part,
        /// whose bodies the fix tools leave out; a sheet metal form tool's part; a mirrored copy's part.
        /// </summary>
        Sweep = 0x26,
        SheetMetalForm = 0x27,
        MirrorCopy = 0x28,
        // The V23 scripting's spelling of a part placed as an instance in another: a component.
        Instance = Component,
        // Callers' spellings (144), each a kind of its own: a hole part (the thin-faces tool is off for
        // it, as for assemblies), and a web part, whose sharp edges the sheet-metal junction tool reads as
        // sharp junctions.
        Hole = 0x29,
        Web = 0x2A,
        // A part whose bodies the contact search leaves out (CoreCommandContainer.DeveloperTestTools), a kind of its own.
        Expansion = 0x2B
    }
}
