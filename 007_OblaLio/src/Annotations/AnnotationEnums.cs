using System;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Aztec barcode symbol sizes
    /// </summary>
    public enum AztecSize
    {
        /// <summary>
        /// Default = 0 and the rest count up implicitly: Compact_15x15 = 1, FullRange_31x31 = 5,
        /// FullRange_151x151 = 33, Rune = 37. Inserting a size in the middle renumbers everything
        /// after it.
        /// </summary>
        Default = 0,
        Compact_15x15,
        Compact_19x19,
        Compact_23x23,
        Compact_27x27,
        FullRange_31x31,
        FullRange_37x37,
        FullRange_41x41,
        FullRange_45x45,
        FullRange_49x49,
        FullRange_53x53,
        FullRange_57x57,
        FullRange_61x61,
        FullRange_67x67,
        FullRange_71x71,
        FullRange_75x75,
        FullRange_79x79,
        FullRange_83x83,
        FullRange_87x87,
        FullRange_91x91,
        FullRange_95x95,
        FullRange_101x101,
        FullRange_105x105,
        FullRange_109x109,
        FullRange_113x113,
        FullRange_117x117,
        FullRange_121x121,
        FullRange_125x125,
        FullRange_131x131,
        FullRange_135x135,
        FullRange_139x139,
        FullRange_143x143,
        FullRange_147x147,
        FullRange_151x151,
        /// <summary>
        /// The _Rd sizes sit after the full square list (FullRange_19x19_Rd = 34), so they are not
        /// in size order with the other sizes.
        /// </summary>
        FullRange_19x19_Rd,
        FullRange_23x23_Rd,
        FullRange_27x27_Rd,
        Rune
    }

    /// <summary>
    /// Normalized size of whole bounding box
    /// </summary>
    public enum BBoxLimits
    {
        /// <summary>
        /// no width limitation
        /// </summary>
        None,

        /// <summary>
        /// Width is limited in view space units
        /// </summary>
        Width,
        /// <summary>
        /// Width and height are limited in view space units. Ratio of width and height is unchanged.
        /// </summary>
        WidthAndHeightIsotropic,
        /// <summary>
        /// Width and height are limited in view space units.
        /// </summary>
        WidthAndHeightAnisotropic,
        /// <summary>
        /// None: no limitation
        /// </summary>
        Nothing = None,
        /// <summary>
        /// Height is limited on its own: the anisotropic limit
        /// </summary>
        Height = WidthAndHeightAnisotropic,
        /// <summary>
        /// The names of the API (TextFit None/Wrap/Scale/Stretch) and of the text box commands: no limit,
        /// a wrapping width, a box scaled with its ratio kept, a box stretched on its own in each direction.
        /// </summary>
        NoLimits = None,
        BBoxLimitsNoFit = None,
        Wrap = Width,
        BBoxLimitsWidth = Width,
        WIDTH = Width,
        Fit = WidthAndHeightIsotropic,
        Scale = WidthAndHeightIsotropic,
        BBoxLimitsRectangle = WidthAndHeightIsotropic,
        Stretch = WidthAndHeightAnisotropic,
        BBoxLimitsRectangleScaleWidthOnly = WidthAndHeightAnisotropic,
        /// <summary>
        /// Text fitted to both the width and the height of its box, as Fit.
        /// </summary>
        AutoFitBoth = WidthAndHeightIsotropic,
        /// <summary>
        /// Width is fixed and the height shrinks to the smallest that holds the text, so the box
        /// does not grow with the text (table cells). A value of its own, as the name is saved.
        /// </summary>
        Smallest = 4,
        /// <summary>
        /// The height snapped to the text at a fixed width: the table cell fit, Smallest.
        /// </summary>
        SnapHeight = Smallest
    }

    /// <summary>
    /// Types of barcodes supported by TBarCode.Build
    /// </summary>
    public enum BarcodeType
    {
        /// <summary>
        /// None = 0 and members count up implicitly. Aliases below reuse an existing value and do
        /// not consume a new one.
        /// </summary>
        None,
        Code11,
        Code2OF5,
        Code2OF5IL,
        Code2OF5IATA,
        Code2OF5M,
        Code2OF5DL,
        Code2OF5IND,
        Code3OF9,
        Code3OF9A,
        EAN8,
        EAN8P2,
        EAN8P5,
        EAN13,
        EAN13P2,
        EAN13P5,
        EAN128,
        UPC12,
        CodaBar2,
        CodaBar18,
        /// <summary>
        /// Scan1 equals CodaBar18, and Code128 continues from it as CodaBar18 + 1. Giving Scan1 its
        /// own value would shift every later barcode type.
        /// </summary>
        Scan1 = CodaBar18, // CodaBar18
        Code128,
        DPLeit,
        DPIdent,
        ISBN13P5,
        ISMN,
        Code9OF3,
        ISSN,
        ISSNP2,
        Flattermarken,
        GS1DataBar,
        /// <summary>
        /// RSS14 is the same value as GS1DataBar. The same pattern for RSSLtd and RSSExp keeps the
        /// old and new names interchangeable.
        /// </summary>
        RSS14 = GS1DataBar,
        GS1DataBarLtd,
        RSSLtd = GS1DataBarLtd,
        GS1DataBarExp,
        RSSExp = GS1DataBarExp,
        TelepenAlpha,
        UCC128,
        UPCA,
        UPCAP2,
        UPCAP5,
        UPCE,
        UPCEP2,
        UPCEP5,
        USPSPostNet5,
        USPSPostNet6,
        USPSPostNet9,
        USPSPostNet10,
        USPSPostNet11,
        USPSPostNet12,
        Plessey,
        MSI,
        SSCC18,
        FIM,
        /// <summary>
        /// Scan2 aliases FIM, so LOGMARS is FIM + 1.
        /// </summary>
        Scan2 = FIM, // FIM
        LOGMARS,
        Pharma1,
        PZN7,       // PZN7 Pharma
        Pharma2,
        CEPNet,
        PDF417,
        PDF417Trunc,
        MAXICODE,
        QRCode,
        Code128A,
        Code128B,
        Code128C,
        Code9OF3A,
        AusPostCustom,
        AusPostCustom2,
        AusPostCustom3,
        AusPostReplyPaid,
        AusPostRouting,
        AusPostRedirect,
        ISBN13,
        RM4SCC,
        DataMatrix,
        EAN14,
        VIN,
        CODABLOCK_F,
        NVE18,
        JapanesePostal,
        KoreanPostalAuth,
        GS1DataBarTrunc,            // RSS14 Truncated
        /// <summary>
        /// The RSS names alias the GS1 DataBar members directly above them. The blank lines that
        /// follow do not affect numbering; Planet12 is GS1DataBarExpStacked + 1.
        /// </summary>
        RSS14Trunc = GS1DataBarTrunc,
        GS1DataBarStacked,          // RSS14 Stacked
        RSS14Stacked = GS1DataBarStacked,
        GS1DataBarStackedOmni,      // RSS14 Stacked Omnidirectional
        RSS14StackedOmni = GS1DataBarStackedOmni,
        GS1DataBarExpStacked,       // RSS Expanded Stacked
        RSSExpStacked = GS1DataBarExpStacked,


        Planet12,
        Planet14,
        MicroPDF417,
        USPSIntelligentMail,
        /// <summary>
        /// USPSOneCode4CB is the same value as USPSIntelligentMail, and PlesseyBidir continues from
        /// that value.
        /// </summary>
        USPSOneCode4CB = USPSIntelligentMail,   // USPS OneCode 4CB (Intelligent MailS)
        PlesseyBidir,
        Telepen,
        GS1_128,    // GS1_128
        ITF14,
        KIX,
        Code32,
        Aztec,
        DAFT,
        ItalianPostal2Of5,
        ItalianPostal3Of9,
        DPD,
        MicroQRCode,

        /// <summary>
        /// The HIBC group and the later QRCode2005 and PZN8 are numbered straight on from
        /// MicroQRCode. New types belong at the end to keep earlier values.
        /// </summary>
        HIBCLic128,
        HIBCLic3OF9,
        HIBCPas128,
        HIBCPas3OF9,
        HIBCLicDataMatrix,
        HIBCPasDataMatrix,
        HIBCLicQRCode,
        HIBCPasQRCode,
        HIBCLicPDF417,
        HIBCPasPDF417,
        HIBCLicMPDF417,
        HIBCPasMPDF417,
        HIBCLicCODABLOCK_F,
        HIBCPasCODABLOCK_F,

        QRCode2005,

        PZN8,   // PZN8 Pharma

        /// <summary>
        /// The names of the public barcode API (and of the barcode tools) alias the TBarCode members
        /// they stand for; they come last, so no member above changes its value.
        /// </summary>
        Code25 = Code2OF5,
        Code25Interleaved = Code2OF5IL,
        Code39 = Code3OF9,
        Codabar2 = CodaBar2,
        Code93 = Code9OF3,
        CODE_128 = Code128,
        Ean8 = EAN8,
        Ean13 = EAN13,
        Ean14 = EAN14,
        Ean128 = EAN128,
        UpcA = UPCA,
        UpcE = UPCE,
        Isbn = ISBN13,
        Ismn = ISMN,
        Issn = ISSN,
        Logmars = LOGMARS,
        Vin = VIN,
        Pdf417 = PDF417
    }

    /// <summary>
    /// Available barcode code pages
    /// </summary>
    public enum BarcodeCodePage
    {
        /// <summary>
        /// Numbering starts at 1, so default(BarcodeCodePage) is 0, which matches no named member.
        /// An uninitialised field therefore holds an unnamed value.
        /// </summary>
        Default = 1,
        ANSI = 2,
        Windows1252 = 3,
        Latin_I = 4,
        ASCIIExt_437 = 5,
        UTF8 = 6,
        Korean = 7,
        Japanese_Shift_JIS = 8,
        Simplified_Chinese = 9,
        Traditional_Chinese_Big5 = 10,
        ANSI_Cyrillic = 11,
        KOI8_R = 12
    }


    /// <summary>
    /// Bidirectional class values
    /// </summary>
    public enum BidiClass
    {
        /// <summary>
        /// Left to right
        /// </summary>
        MIN = 0,
        /// <summary>
        /// Left to right
        /// </summary>
        L = 0,
        /// <summary>
        /// Left to right embedding class
        /// </summary>
        LRE = 1,
        /// <summary>
        /// Left to right override class
        /// </summary>
        LRO = 2,
        /// <summary>
        /// Right to left
        /// </summary>
        R = 3,
        /// <summary>
        /// Right to left arab letter class
        /// </summary>
        AL = 4,

        /// <summary>
        /// Right to left embedding class
        /// </summary>
        RLE = 5,

        /// <summary>
        /// Right to left override class
        /// </summary>
        RLO = 6,
        /// <summary>
        /// Pop directional formatting flag
        /// </summary>
        PDF = 7,
        /// <summary>
        /// European number class
        /// </summary>
        EN = 8,
        /// <summary>
        /// European seperator
        /// </summary>
        ES = 9,
        /// <summary>
        /// European terminator
        /// </summary>
        ET = 10,
        /// <summary>
        /// Arab number class
        /// </summary>
        AN = 11,

        /// <summary>
        /// Common separator class
        /// </summary>
        CS = 12,
        /// <summary>
        /// Non spacing mark class
        /// </summary>
        NSM = 13,

        /// <summary>
        /// Boundary neutral class
        /// </summary>
        BN = 14,

        /// <summary>
        /// paragraph seperator class
        /// </summary>
        B = 15,

        /// <summary>
        /// Segment seperator class
        /// </summary>
        S = 16,

        /// <summary>
        /// White space class
        /// </summary>
        WS = 17,

        /// <summary>
        /// Other natural class
        /// </summary>
        ON = 18,

        /// <summary>
        /// Maximum
        /// </summary>
        MAX = 18
    }

    /// <summary>
    /// Type of checksum to use for barcode.
    /// </summary>
    public enum CheckDigitMethod
    {
        /// <summary>
        /// None is 1 and Standard is 0, so default(CheckDigitMethod) is Standard, not None.
        /// </summary>
        None = 1,
        Standard = 0,
        /// <summary>
        /// Mod10 needs its explicit 2. Without it, it would follow Standard as 1 and collide with
        /// None. From here values count up: Mod43 = 3, Mod47_2 = 4.
        /// </summary>
        Mod10 = 2,
        Mod43,
        Mod47_2,
        DPLeit,
        DPIdent,
        Code11_1,
        Code11_2,
        USPSPostnet,
        MSI_1,
        MSI_2,
        Plessey,
        EAN8,
        EAN13,
        UPCA,
        UPCE,
        EAN128,
        Code128,
        RM4SCC,
        PZN,
        Mod11W7,
        EAN14,
        Mod10Kor,
        Mod10Pla,
        Mod10ItlPst25,
        Mod36,
        Mod16,
        Mod10Luhn,
        VIN,
        Mod10LuhnRev,
        Mod23PPSN,
        Mod10IMPackage,
        Mod11W10,
        SwedishPostal,
        /// <summary>
        /// UPU aliases SwedishPostal, so Mod11W9 = SwedishPostal + 1.
        /// </summary>
        UPU = SwedishPostal,
        Mod11W9,
        Mod37WP2,
    }

    /// <summary>
    /// Circular text type
    /// </summary>
    public enum CircularTextType
    {
        /// <summary>
        /// No circular text
        /// </summary>
        None = 0,

        /// <summary>
        /// Clockwise circular text
        /// </summary>
        CW = 1,

        /// <summary>
        /// Countclockwise circular text
        /// </summary>
        CCW = 2,

        /// <summary>
        /// None, as the callers that test for straight text spell it
        /// </summary>
        Off = None,

        /// <summary>
        /// None
        /// </summary>
        NotCircular = None,

        /// <summary>
        /// None, the API's straight text
        /// </summary>
        Normal = None,

        /// <summary>
        /// CW
        /// </summary>
        Clockwise = CW,

        /// <summary>
        /// CW: the text runs against the circle's parameter, ending where CCW text starts
        /// </summary>
        RevRadial = CW,

        /// <summary>
        /// CCW
        /// </summary>
        CounterClockwise = CCW
    }

    /// <summary>
    /// Types of control points
    /// </summary>
    [Serializable]
    public enum ColumnTypes : ulong
    {
        /// <summary>
        /// Text description of command (including text)
        /// </summary>
        Description = 1,

        /// <summary>
        /// Coordinates and additional paramters of command
        /// point #1
        /// </summary>
        CurveStartPointX = 4,
        /// <summary>
        /// Members are single bits of a ulong mask and can be combined with |. For example,
        /// CurveStartPointX | CurveStartPointY | CurveStartPointZ = 4 + 8 + 16 = 28. Bit value 2 is
        /// not assigned.
        /// </summary>
        CurveStartPointY = 8,
        CurveStartPointZ = 16,

        /// <summary>
        /// Coordinates and additional paramters of command
        /// point #2
        /// </summary>
        CurveEndPointX = 32,
        /// <summary>
        /// The end point uses bits 32, 64 and 128, directly after the start point bits, so the
        /// three axes of one point are contiguous.
        /// </summary>
        CurveEndPointY = 64,
        CurveEndPointZ = 128,

        /// <summary>
        /// Coordinates and additional paramters of command
        /// point #3
        /// </summary>
        CurveCenterPointX = 0x100,
        /// <summary>
        /// The center point takes the next three bits (0x100, 0x200, 0x400). Rotation and feedrate
        /// continue the sequence at 0x800 and 0x1000.
        /// </summary>
        CurveCenterPointY = 0x200,
        CurveCenterPointZ = 0x400,

        /// <summary>
        /// Rotation of cutter for command
        /// </summary>
        CurveRotationDir = 0x800,

        /// <summary>
        /// Speed of cutter for command
        /// </summary>
        CurveFeedrate = 0x1000

    }

    /// <summary>
    /// Symbol applied to weld contours
    /// </summary>
    public enum ContourSymbol
    {
        /// <summary>
        /// No contour symbol
        /// </summary>
        None = 0,

        /// <summary>
        /// Contour is flush or flat
        /// </summary>
        FlushOrFlat = 1,

        /// <summary>
        /// Convex contour of weld bead
        /// </summary>
        Convex = 2,

        /// <summary>
        /// Concave contour of weld bead
        /// </summary>
        Concave = 3,

        /// <summary>
        /// Smooth blended (deprecated)
        /// </summary>
        ISO = 4,

        /// <summary>
        /// Smooth blended (deprecated)
        /// </summary>
        SmoothBlended = ISO,

        /// <summary>
        /// The weld toolbar's names alias the contours above.
        /// </summary>
        AwsNoContour = None,
        AwsFlushOrFlatContour = FlushOrFlat,
        AwsConvexContour = Convex,
        AwsConcaveContour = Concave,
        IsoSmoothBlendedContour = SmoothBlended,

        /// <summary>
        /// The PDF (PRC) translator's names: Undefined is no contour; a convex contour with a back
        /// sealing run, and one convex on both sides.
        /// </summary>
        Undefined = None,
        ConvexBackSealing = 5,
        ConvexBothSides = 6
    }

    /// <summary>
    /// DataMatrix barcode sizes
    /// </summary>
    public enum DataMatrixSize
    {
        /// <summary>
        /// Default = 0, then implicit values: SquareSymbol_10x10 = 1, SquareSymbol_144x144 = 24,
        /// RectangularSymbol_8x18 = 25. Inserting a size renumbers every later member.
        /// </summary>
        Default = 0,
        SquareSymbol_10x10,
        SquareSymbol_12x12,
        SquareSymbol_14x14,
        SquareSymbol_16x16,
        SquareSymbol_18x18,
        SquareSymbol_20x20,
        SquareSymbol_22x22,
        SquareSymbol_24x24,
        SquareSymbol_26x26,
        SquareSymbol_32x32,
        SquareSymbol_36x36,
        SquareSymbol_40x40,
        SquareSymbol_44x44,
        SquareSymbol_48x48,
        SquareSymbol_52x52,
        SquareSymbol_64x64,
        SquareSymbol_72x72,
        SquareSymbol_80x80,
        SquareSymbol_88x88,
        SquareSymbol_96x96,
        SquareSymbol_104x104,
        SquareSymbol_120x120,
        SquareSymbol_132x132,
        SquareSymbol_144x144,
        RectangularSymbol_8x18,
        RectangularSymbol_8x32,
        RectangularSymbol_12x26,
        RectangularSymbol_12x36,
        RectangularSymbol_16x36,
        RectangularSymbol_16x48,
        /// <summary>
        /// The extension sizes follow the plain rectangular ones, so
        /// RectangularExtensionSymbol_8x48 = 31.
        /// </summary>
        RectangularExtensionSymbol_8x48,
        RectangularExtensionSymbol_8x64,
        RectangularExtensionSymbol_12x64,
        RectangularExtensionSymbol_16x64,
        RectangularExtensionSymbol_24x32,
        RectangularExtensionSymbol_24x36,
        RectangularExtensionSymbol_24x48,
        RectangularExtensionSymbol_24x64,
        RectangularExtensionSymbol_26x32,
        RectangularExtensionSymbol_26x40,
        RectangularExtensionSymbol_26x48,
        RectangularExtensionSymbol_26x64,
        /// <summary>
        /// The names of the public barcode API alias the sizes they stand for (Automatic is Default,
        /// Square10x10 is SquareSymbol_10x10...); they come last, so no member above changes its value.
        /// </summary>
        Automatic = Default,
        Square10x10 = SquareSymbol_10x10,
        Square12x12 = SquareSymbol_12x12,
        Square14x14 = SquareSymbol_14x14,
        Square16x16 = SquareSymbol_16x16,
        Square18x18 = SquareSymbol_18x18,
        Square20x20 = SquareSymbol_20x20,
        Square22x22 = SquareSymbol_22x22,
        Square24x24 = SquareSymbol_24x24,
        Square26x26 = SquareSymbol_26x26,
        Square32x32 = SquareSymbol_32x32,
        Square36x36 = SquareSymbol_36x36,
        Square40x40 = SquareSymbol_40x40,
        Square44x44 = SquareSymbol_44x44,
        Square48x48 = SquareSymbol_48x48,
        Square52x52 = SquareSymbol_52x52,
        Square64x64 = SquareSymbol_64x64,
        Square72x72 = SquareSymbol_72x72,
        Square80x80 = SquareSymbol_80x80,
        Square88x88 = SquareSymbol_88x88,
        Square96x96 = SquareSymbol_96x96,
        Square104x104 = SquareSymbol_104x104,
        Square120x120 = SquareSymbol_120x120,
        Square132x132 = SquareSymbol_132x132,
        Square144x144 = SquareSymbol_144x144,
        Rectangular8x18 = RectangularSymbol_8x18,
        Rectangular8x32 = RectangularSymbol_8x32,
        Rectangular12x26 = RectangularSymbol_12x26,
        Rectangular12x36 = RectangularSymbol_12x36,
        Rectangular16x36 = RectangularSymbol_16x36,
        Rectangular16x48 = RectangularSymbol_16x48,
        RectangularExtension8x48 = RectangularExtensionSymbol_8x48,
        RectangularExtension8x64 = RectangularExtensionSymbol_8x64,
        RectangularExtension12x64 = RectangularExtensionSymbol_12x64,
        RectangularExtension16x64 = RectangularExtensionSymbol_16x64,
        RectangularExtension24x32 = RectangularExtensionSymbol_24x32,
        RectangularExtension24x36 = RectangularExtensionSymbol_24x36,
        RectangularExtension24x48 = RectangularExtensionSymbol_24x48,
        RectangularExtension24x64 = RectangularExtensionSymbol_24x64,
        RectangularExtension26x32 = RectangularExtensionSymbol_26x32,
        RectangularExtension26x40 = RectangularExtensionSymbol_26x40,
        RectangularExtension26x48 = RectangularExtensionSymbol_26x48,
        RectangularExtension26x64 = RectangularExtensionSymbol_26x64
    }

    /// <summary>
    /// Default text position of Datum callout
    /// </summary>
    public enum DatumCalloutTextPosition
    {
        /// <summary>
        /// Text are placed inside inside text if possible otherwise they are placed outside text
        /// </summary>
        Automatic = 0,
        /// <summary>
        /// Text will be placed inside the box
        /// </summary>
        Inside,
        /// <summary>
        /// Text will be placed outside the box
        /// </summary>
        Outside,
        /// <summary>
        /// Text will be placed at the right of the box (the datum target tool's callout; the next value)
        /// </summary>
        Right
    }
    
    /// <summary>
    /// Error codes for Build() method
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Success
        /// </summary>
        OK = 0,
        /// <summary>
        /// Invalid parameter given
        /// </summary>
        InvalidParameter = 1,

        /// <summary>
        /// Invalid data given for specified barcode type
        /// </summary>
        InvalidData = 2,

        /// <summary>
        /// Data length is incompatible with barcode type
        /// </summary>
        BadLength = 3,

        /// <summary>
        /// Data contains too many characters for barcode type
        /// </summary>
        TooManyCharacters = 4,

        /// <summary>
        /// No data given for barcode that requires data parameter
        /// </summary>
        Empty = 5,

        /// <summary>
        /// Barcode type is unimplemented or invalid
        /// </summary>
        NotImplemented = 6,

        /// <summary>
        /// The requested code page is not supported
        /// </summary>
        InvalidCodePage = 7,

        /// <summary>
        /// Invales format of supplemental data (for 2/5 or prefix for GS1 barcodes)
        /// </summary>
        BadFormat = 8,

        /// <summary>
        /// Incorrect check digit supplied
        /// </summary>
        WrongCheckDigit = 9,

        /// <summary>
        /// Hexadecimal digit contains invalid character
        /// </summary>
        InvalidHexDigit = 10,

        /// <summary>
        /// Any other error
        /// </summary>
        OtherError = 10000,

        /// <summary>
        /// Success, as the barcode API and tools name it
        /// </summary>
        NoError = OK,
        None = OK,
        Success = OK
    }


    /// <summary>
    /// Possible additional symbols. No new symbols should be added in he future.
    /// We should keep these symbolic conformal with ISO 2553 taxonomy and that means
    /// only  rotated arrow becoming a "flag.
    /// </summary>
    public enum FinishingSymbol
    {
        /// <summary>
        /// No finishing symbol
        /// </summary>
        None = 0,

        /// <summary>
        /// None: no finishing method
        /// </summary>
        Unfinished = None,

        /// <summary>
        /// Chipping
        /// </summary>
        Chipping = 1,

        /// <summary>
        /// Grinding
        /// </summary>
        Grinding = 2,

        /// <summary>
        /// Hammering
        /// </summary>
        Hammering = 3,

        /// <summary>
        /// Machining
        /// </summary>
        Machining = 4,

        /// <summary>
        /// Planishing
        /// </summary>
        Planishing = 5,

        /// <summary>
        /// Rolling
        /// </summary>
        Rolling = 6,

        /// <summary>
        /// Unspecified
        /// </summary>
        Unspecified = 7,

        /// <summary>
        /// The weld toolbar's AWS names alias the finishing methods above.
        /// </summary>
        AwsChipped = Chipping,
        AwsGround = Grinding,
        AwsHammered = Hammering,
        AwsMachined = Machining,
        AwsPlanished = Planishing,
        AwsRolled = Rolling,
        AwsUnspecified = Unspecified,

        /// <summary>
        /// The PDF (PRC) translator's names alias the finishing methods above.
        /// </summary>
        Undefined = None,
        Chiselling = Chipping
    }

    /// <summary>
    /// Flagnote definition, based on the symbol constant in Offset Properties
    /// </summary>
    public enum FlagnoteType
    {
        /// <summary>
        /// No flagnote, just leader line
        /// </summary>
        None = 0,
        /// <summary>
        /// Polygon flagnote with three sides 
        /// </summary>
        Triangle = 1,
        /// <summary>
        /// Polygon flagnote with three sides, aligned with the right angle of the triangle towards bottom left
        /// </summary>
        RightTriangle = 2,
        /// <summary>
        /// Polygon flagnote with three sides, aligned with the right angle of the triangle towards bottom right
        /// </summary>
        LeftTriangle = 3,
        /// <summary>
        /// Polygon flagnote with four sides
        /// </summary>
        Rectangle = 4,
        /// <summary>
        /// Polygon flagnote with four sides of same length
        /// </summary>
        Square = 5,
        /// <summary>
        /// Polygon flagnote with four sides of same length but rotated by 45 degrees
        /// </summary>
        Diamond = 6,
        /// <summary>
        /// Polygon flagnote with four sides, rounded on the bottom edge
        /// </summary>
        Nota = 7,
        /// <summary>
        /// Polygon flagnote with four sides, blunt at the bottom, parallel edges with the left and the right edge
        /// </summary>
        RightParallelogram = 8,
        /// <summary>
        /// Polygon flagnote with four sides, blunt at the bottom, parallel edges with the left and the right edge
        /// </summary>
        LeftParallelogram = 9,
        /// <summary>
        /// Polygon flagnote with five sides
        /// </summary>
        Pentagon = 10,
        /// <summary>
        /// Polygon flagnote with six sides, blunt at the right side
        /// </summary>
        RightFlag = 11,
        /// <summary>
        /// Polygon flagnote with six sides, blunt at the left side
        /// </summary>
        LeftFlag = 12,
        /// <summary>
        /// Polygon flagnote with six sides
        /// </summary>
        Hexagon = 13,
        /// <summary>
        /// Polygon flagnote with seven sides, blunt at left and right side
        /// </summary>
        BothFlag = 14,
        /// <summary>
        /// Polygon flagnote with eight sides, parallel edges on the left and top side, and on the right and the bottom are edges
        /// </summary>
        Octagon =15,
        /// <summary>
        /// Circular flagnote
        /// </summary>
        Circle = 16,
        /// <summary>
        /// Oblong flagnote
        /// </summary>
        Oblong = 17,
        /// <summary>
        /// Oblong flagnote with blunt right side
        /// </summary>
        RightOblong = 18,
        /// <summary>
        /// Oblong flagnote  with blunt left side
        /// </summary>
        LeftOblong = 19,
        NoFlagnote = None,
        /// <summary>
        /// Flag flagnote, written with a circular frame when its outline is a circle
        /// </summary>
        Flag = 20,
        /// <summary>
        /// Datum target flagnote
        /// </summary>
        DatumTarget = 21,
        /// <summary>
        /// Datum target flagnote of a part
        /// </summary>
        PartDatumTarget = 22,
        /// <summary>
        /// Datum target flagnote of a drawing
        /// </summary>
        DraftDatumTarget = 23,
        // A balloon framed in the part's shape: a new number after DraftDatumTarget.
        PartShape = 24
    }

    /// <summary>
    /// Orientation option for linked frame
    /// </summary>
    public enum FrameOrientationOption
    {
        /// <summary>
        /// Frame goes along reference geometry and no flip is allowed
        /// </summary>
        AlongReferenceOrFixed = 0,

        /// <summary>
        /// Frame has orientation with respect to drawing view space (orientation frame) and no flip is allowed
        /// </summary>
        Fixed = 1,

        /// <summary>
        /// Frame has orientation with respect to reference geometry and no flip is allowed
        /// </summary>
        RelativeToReference = 2,


        /// <summary>
        /// Basic orientation type mask
        /// </summary>
        BasicOrientationMask = 0xFFFF,


        /// <summary>
        /// Flip of orientation is allowed
        /// </summary>
        FlipAllowed = 0x20000,

        /// <summary>
        /// Frame goes along reference geometry and flip is allowed
        /// </summary>
        AlongReferenceOrFixedFlipAllowed = FlipAllowed, // = AlongReferenceOrFixed + FlipAllowed

        /// <summary>
        /// Frame has orientation with respect to drawing view space (orientation frame) and flip is allowed
        /// </summary>
        FixedFlipAllowed = Fixed + FlipAllowed,

        /// <summary>
        /// Frame has orientation with respect to reference geometry and flip is allowed
        /// </summary>
        RelativeToReferenceFlipAllowed = RelativeToReference + FlipAllowed
    }

    /// <summary>
    /// Placement option for linked frame
    /// </summary>
    public enum FramePlacementOption
    {
        /// <summary>
        /// Frame is put on reference geometry
        /// </summary>
        OnReference = 0,

        /// <summary>
        /// Frame is put at fixed position with respect to the reference geometry
        /// </summary>
        OffsetFromReferencePoint = 1,

        /// <summary>
        /// Frame is put source offset from reference geometry
        /// </summary>
        OffsetFromReference = 2,

        /// <summary>
        /// Basic placement option
        /// </summary>
        BasicPlacementMask = 0xFFFF,

        /// <summary>
        /// Frame is projected to be aligned with view space
        /// </summary>
        Project = 0x20000,

        /// <summary>
        /// Frame is put on reference geometry and projected
        /// </summary>
        OnReferenceProject = Project,

        /// <summary>
        /// Frame is put at fixed position with respect to reference geometry and projected
        /// </summary>
        OffsetFromReferencePointProject = OffsetFromReferencePoint + Project,

        /// <summary>
        /// Frame is put at offset from reference geometry and projected
        /// </summary>
        OffsetFromReferenceProject = OffsetFromReference + Project,
        /// <summary>
        /// Frame is placed without a link to the reference geometry (the block insert tool's placement; the
        /// next basic placement value)
        /// </summary>
        NoLink = 3
    }
}
