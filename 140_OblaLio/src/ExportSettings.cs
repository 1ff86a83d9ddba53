using System.Drawing;
using System.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The numbering is contiguous from None (0) to IdeasUnivDataset (88); formats added after
    /// All and AllSupported (82, 83) take the next numbers.
    /// </summary>
    public enum FileTypes
    {
        None = 0,
        OblaLio = 1,
        // The native document (.scdoc, the "scdocFiles" row of TranUtil's table), as SaveDesignOptions spells it.
        SCDOC = OblaLio,
        Inventor = 2,
        SolidWorks = 3,
        SolidEdge = 4,
        CATIAV4 = 5,
        CATIAV5 = 6,
        // The main window's spelling of CATIA V5 (a V5 file opens in top view with a section).
        Catia5 = CATIAV5,
        CATIAV6 = 7,
        OSDM = 8,
        Fusion360 = 9,
        DesignModeler = 10,
        MelmedexPartManager = 11,
        MelmedexMeshData = 12,
        MelmedexMechData = 13,
        MelmedexDesignSpaceData = 14,
        MelmedexCfxMeshData = 15,
        MelmedexElectroMagnetics = 16,
        Icepak = 17,
        MelmedexPMDBSTL = 18,
        IGES = 19,
        VDA = 20,
        STEP = 21,
        Parasolid = 22,
        ACIS = 23,
        ACAD = 24,
        PROE = 25,
        UG = 26,
        XAML = 27,
        GLTF = 28,
        STL = 29,
        VDB = 30,
        AMF = 31,
        JT = 32,
        JTFacets = 33,
        PlmXml = 34,
        BMP = 35,
        GIF = 36,
        JPEG = 37,
        PCX = 38,
        PNG = 39,
        TIFF = 40,
        Rhino = 41,
        Revit = 42,
        Pdf3DGeometry = 43,
        Pdf3DFacets = 44,
        Pdf2D = 45,
        SketchUp = 46,
        QIF = 47,
        ANF = 48,
        VRML = 49,
        PLY = 50,
        Txt = 51,
        IDF = 52,
        OBJ = 53,
        BIP = 54,
        POV = 55,
        AVI = 56,
        WMV = 57,
        FLV = 58,
        MKV = 59,
        MOV = 60,
        MP4 = 61,
        MPG = 62,
        MPEG = 63,
        OGM = 64,
        VOB = 65,
        Template = 66,
        RS = 67,
        MSH = 68,
        CGNS = 69,
        MELMEDEX = 70,
        DYNA = 71,
        AMM = 72,
        MMDOC = 73,
        UNS = 74,
        TIN = 75,
        TGF = 76,
        Phoenix = 77,
        StrideAcis = 78,
        Stride = 79,
        // The Stride translator's own spelling of the Stride format.
        StrideTranslator = Stride,
        FMD = 80,
        Discovery = 81,
        All = 82,
        AllSupported = 83,
        Wmf = 84,
        AP214ASMFileType = 85,
        GraphicsMod = 86,
        IdeasUnivInterchange = 87,
        IdeasUnivDataset = 88,


        // Formats the translators' type table, filters and export code name that no member above
        // is: new numbers after IdeasUnivDataset, in the order the translator parts name them.
        // Members that one switch tells apart from a format above take a number of their own.
        MelmedexFMDImportable = 89,
        MelmedexFMDExportable = 90,
        Nastran = 91,
        Abaqus = 92,
        Sgeo = 93,
        /// <summary>The PDF entry export falls back to when plain PDF is not licensed.</summary>
        PdfPreferred = 94,
        // View-dependent formats (pictures and documents of a view): export refuses them.
        Pictures = 95,
        WingZTool = 96,
        WindTunnelModel = 97,
        CostModel = 98,
        FlightSimDefinition = 99,
        AnimationMovie = 100,
        AnimationProject = 101,
        CompoundDocument = 102,
        CompoundDocument2007 = 103,
        Excel2007 = 104,
        PowerPoint2007 = 105,
        JpegXr = 106,
        Xps = 107,
        WebPage = 108,
        IgesS = 109,
        StepS = 110,
        StlBinary = 111,
        ParasolidText = 112,
        // The interop translators' own kinds of file (each has its translator folder).
        IopTransmit = 113,
        IopAcisInterchange = 114,
        IopCatiaV5 = 115,
        IopSolidworks = 116,
        IopJT = 117,
        IopJTAssembly = 118,
        IopJTPartOnly = 119,
        ScTranslatorDirect = 120,
        StrideCommand = 121,
        NewFileCreator = 122,
        // The format names the interop translator is given.
        STEP203 = 123,
        STEP214 = 124,
        DRAWING = 125,
        RECEMO = 126,
        CGXI = 127,

        // Kinds of file the import, export and options code names that no member above is: new
        // numbers after CGXI, in alphabetical order.
        Arc = 128,
        AsdmTxt = 129,
        AsdmXml = 130,
        Assembly = 131,
        AutoCADGroup = 132,
        AutocadR2018 = 133,
        CATFileType = 134,
        CATIA5FacetJT = 135,
        CATPartFileType = 136,
        CATProductFileType = 137,
        CGR = 138,
        CNT = 139,
        CatiaV5V6Direct = 140,
        CatiaV6Files = 141,
        Catpart = 142,
        Catproduct = 143,
        Collection = 144,
        Con3D = 145,
        ConstellationObj = 146,
        ConstellationObjArchive = 147,
        Csv = 148,
        DXF = 149,
        Dll = 150,
        Drawing = 151,
        Drw = 152,
        Fluent = 153,
        ICO = 154,
        IGES_Igw = 155,
        INSTANCES = 156,
        Icemcfd = 157,
        IcemcfdMeshUns = 158,
        Idw = 159,
        ImportDesign = 160,
        JTFacetBody = 161,
        JTFacetPart = 162,
        KeyShotLiveLink = 163,
        MelmedexAssemmblyDirMesh = 164,
        MelmedexAssemmblyMesh = 165,
        MelmedexFlatFilesZippedMesh = 166,
        MelmedexMmAssembly = 167,
        MelmedexMmDatasource = 168,
        Model = 169,
        MshMixLog = 170,
        OblaLioPart = 171,
        OblaLioXml = 172,
        OpenVdb = 173,
        Parasolid11Text = 174,
        Part = 175,
        PartNX = 176,
        PdfSc = 177,
        ProtectedSCDoc = 178,
        Prt = 179,
        RhinoMesh = 180,
        RhinoString = 181,
        STEPMelmedexLightWeight = 182,
        StepText = 183,
        StrXml = 184,
        Synchronous_Xi_XT = 185,
        TEXT_INSTANCES = 186,
        ThreeDXMLFileType = 187,
        Thumbnail = 188,
        U3DPdfPrc = 189,
        U3DU3D = 190,
        Udtf_Xaml = 191,
        Unrecognized = 192,
        Vrml2 = 193,
        XmlDataExchange_XML = 194,
        ZIP = 195,
        igrXaml = 196,

        // Other spellings the translators use for the members above.
        Catia = CATIAV5,
        CATIA = CATIAV5,
        CatiaV4 = CATIAV4,
        CatiaV5 = CATIAV5,
        CatiaV6 = CATIAV6,
        PRO = PROE,
        ProEngineer = PROE,
        ProEPart = PROE,
        AutoCAD = ACAD,
        acad = ACAD,
        DWG = ACAD,
        NX = UG,
        Ply = PLY,
        Jt = JT,
        JTFormat = JT,
        Jpeg = JPEG,
        Osdm = OSDM,
        Fmd = FMD,
        Pov = POV,
        Tgf = TGF,
        plmXml = PlmXml,
        ObjFile = OBJ,
        GL_Transmission = GLTF,
        LSDYNA = DYNA,
        Xmt = Parasolid,
        xmt_bin = Parasolid,
        xmt_txt = ParasolidText,
        Zip = ZIP,
    }

    public enum FluentMeshFormat
    {
        FaceBased = 0,
        CellBased = 1,
    }

    public enum FluentMeshType
    {
        FacetedMesh = 0,
        AssemblyMesh = 1,
        BlockingMesh = 2,
        // The mesh of the program's own meshing kernel, which the Fluent export writes as .msh (a new number).
        MelmedexMeshing = 3,
    }

    public enum FluentOutputOption
    {
        FilePerDesign = 0,
        FilePerComponent = 1,
        // The Fluent blocking-mesh writer's choice of a compressed binary file (a new number).
        CompressedBinary = 2,
    }

    public enum GDTStandard
    {
        ASME = 0,
	ISO = 1,
        /// <summary>The older ASME (ANSI) Y14.5 editions, which some tolerance rules tell apart.</summary>
        AnsiY14_5_1994 = 2,
        Y14_5M_1982 = 3,
        ASMEY145 = ASME,
        AnsiY14_5_2009 = ASME,
        Ansi = ASME,
        Gdt2009 = ASME,
        ISO1101 = ISO,
        ISO1101_2004 = ISO,
        /// <summary>The 2017 edition of ISO 1101, of the ISO GPS system.</summary>
        ISO1101_2017 = 4,
        ISOGPS = ISO1101_2017,
    }

    public enum JTDataInputOptions
    {
        Brep = 0,
        Facets = 1,
    }

    public enum JTFacetsInputOptions
    {
        ConnectedMesh = 0,
        GraphicsOnly = 1,
        Solid = 2,
        // The facet importer's spellings (ImportFacetsHelper): plain facets are the graphics-only
        // mesh, facets with edges the connected mesh, the finer or preview set the solid.
        LoadFacets = GraphicsOnly,
        LoadFacetsAndEdges = ConnectedMesh,
        LoadHighResolutionFacets = Solid,
        // The JT options page's spellings: import as a connected mesh, or as graphics only.
        Connected = ConnectedMesh,
        Graphics = GraphicsOnly,
    }

    public enum JTOpenImportMethod
    {
        /// <summary>
        /// The numbering starts at 1, so 0 is not a defined member of this enum.
        /// </summary>
        Native = 1,
        PS = 2,
        ACIS = 3,
    }

    public enum JTVersionEnum
    {
        /// <summary>
        /// Each member's value is the version with its dot removed; for example, V95 is 95 and V108
        /// is 108.
        /// </summary>
        V80 = 80,
        V81 = 81,
        V82 = 82,
        V90 = 90,
        V91 = 91,
        V92 = 92,
        V93 = 93,
        V94 = 94,
        V95 = 95,
        V98 = 98,
        V100 = 100,
        V101 = 101,
        V102 = 102,
        V103 = 103,
        V104 = 104,
        V105 = 105,
        V106 = 106,
        V107 = 107,
        V108 = 108,
        // The JT translator's spellings (099 Writer.ConvertVersion): aliases of the releases above.
        V8_0_DEPRECATED = V80,
        V8_1_DEPRECATED = V81,
        V8_2_DEPRECATED = V82,
        V9_0 = V90,
        V9_1 = V91,
        V9_2 = V92,
        V9_3 = V93,
        V9_4 = V94,
        V9_5 = V95,
        V10_0 = V100,
        V10_1 = V101,
        V10_2 = V102,
        V10_3 = V103,
        V10_4 = V104,
        V10_5 = V105,
        V10_6 = V106,
        V10_7 = V107,
        V10_8 = V108,
    }

    public enum JtkConfigFileUnits
    {
        Unknown = 0,
        M = 1,
        CM = 2,
        MM = 3,
        FEET = 4,
        INCHES = 5,
    }

    /// <summary>
    /// JtkConfigFile is listed alongside the preset resolutions. JtkConfigFileUnits gives the
    /// length units that go with it.
    /// </summary>
    public enum JTResolutionType
    {
        Default = 0,
        Coarse = 1,
        Medium = 2,
        Fine = 3,
        Custom = 4,
        JtkConfigFile = 5,
        // The JT options page's spellings: exporting the current graphics uses the system's own
        // (default) tessellation, as the TGF options' System (0) does; Jtk is the JT toolkit config file.
        System = Default,
        Jtk = JtkConfigFile,
    }

    public enum PdfU3DInputOptions
    {
        ConnectedMesh = 0,
        GraphicsOnly = 1,
        Solid = 2,
        // The facet importer's spellings (ImportFacetsHelper): plain facets are the graphics-only
        // mesh, facets with edges the connected mesh, the finer or preview set the solid.
        LoadFacets = GraphicsOnly,
        LoadFacetsAndEdges = ConnectedMesh,
        LoadPreviewFacetsAndPTC = Solid,
        // The options panel's spellings (its connected, graphics-only and solid radio buttons).
        Connected = ConnectedMesh,
        Graphics = GraphicsOnly,
    }

    public enum RhinoMeshInputOptions
    {
        ConnectedMesh = 0,
        GraphicsOnly = 1,
        Solid = 2,
        // The facet importer's spellings (ImportFacetsHelper): plain facets are the graphics-only
        // mesh, facets with edges the connected mesh, the finer or preview set the solid.
        LoadMeshAsFacets = GraphicsOnly,
        ConvertMeshToLinework = ConnectedMesh,
        LoadMeshAsHighDensityFacets = Solid,
        // The options panel's spellings (its connected, graphics-only and solid radio buttons).
        ConnectGraphics = ConnectedMesh,
        Graphics = GraphicsOnly,
        MergeFaces = Solid,
    }

    public enum STLInputOptions
    {
        ConnectedMesh = 0,
        GraphicsOnly = 1,
        Solid = 2,
        /// <summary>
        /// API V19's spellings: a connected faceted body (the connected mesh), a simple faceted body
        /// (graphics only), and a solid or surface.
        /// </summary>
        ConnectedFaceted = ConnectedMesh,
        SimpleFaceted = GraphicsOnly,
        AsSolidOrSurface = Solid,
        // A solid reconstructed from the mesh: Solid.
        ReconstructedSolid = Solid,
        // A mesh imported as a mesh (the connected mesh).
        MeshToMesh = ConnectedMesh,
        // The options panel's spellings (its connected, graphics-only and solid radio buttons).
        Separated = ConnectedMesh,
        Graphics = GraphicsOnly,
        // The STL import that keeps the facets' sharp edges (the reader's sharpEdges; the loader reads
        // the facets as it does for GraphicsOnly): the next number.
        Sharp = 3
    }

    public enum ObjResolutionType
    {
        System = 0,
        Coarse = 1,
        Medium = 2,
        Fine = 3,
        Custom = 4,
    }

    public enum ParasolidVersion
    {
        /// <summary>
        /// The numeric value of each member equals the version number, running from 12 through 34.
        /// </summary>
        V12 = 12,
        V13 = 13,
        V14 = 14,
        V15 = 15,
        V16 = 16,
        V17 = 17,
        V18 = 18,
        V19 = 19,
        V20 = 20,
        V21 = 21,
        V22 = 22,
        V23 = 23,
        V24 = 24,
        V25 = 25,
        V26 = 26,
        V27 = 27,
        V28 = 28,
        V29 = 29,
        V30 = 30,
        V31 = 31,
        V32 = 32,
        V33 = 33,
        V34 = 34,
        // The spelling the translators use for the member above.
        Parasolid_32_0 = V32,
        Version24 = V24
    }

    /// <summary>
    /// All fields are readonly: they are set once, by the constructor.
    /// </summary>
    public class LogoData
    {
        public readonly Image Image;
        public readonly Size Size;
        public readonly Point Location;
        public readonly Color Blend;

        public LogoData(Image image, Size size, Point location, Color blend)
        {
            Image = image;
            Size = size;
            Location = location;
            Blend = blend;
        }
    }

    /// <summary>
    /// No explicit values are given, so members number from 0 in listed order. Inserting a member
    /// shifts every later value.
    /// </summary>
    public enum VisibilityItems
    {
        Graphics,
        Wireframe,
        Blanking,
        Faces,
        Silhouettes,
        Xlines,
        Components,
        Granular,
        Machining,
        ConstructionGeometry,
        SnapResults,
        PresentationGeometry,
        Tablature,
        Appearance,
    }
}
