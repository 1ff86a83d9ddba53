using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using OblaLio.Win32;

namespace OblaLio.BarCode
{
    /// <summary>
    /// Encapsulates the ANSI C API of the TBarCode barcode library in .Net,
    /// selecting the x86 or x64 library at runtime.
    /// </summary>
    internal static class TBarCode
    {
        /// <summary>
        /// Both library names are bound by DllImport, but a native library is only loaded on the
        /// first call into it. A 32-bit process therefore never loads the x64 library, and a 64-bit
        /// process never loads the x86 one.
        /// </summary>
        private const string TBarCodeDllNameX86 = @"TBarCode11.dll";
        private const string TBarCodeDllNameX64 = @"TBarCode11_x64.dll";
        /// <summary>
        /// Conversion factor between millimeters and the library's internal unit. For example, 25.4
        /// mm is 25.4 * 1000 = 25400 library units.
        /// </summary>
        internal const int TBarCodeUnitsPerMM = 1000;   // TBarCode internally uses 1/1000 mm

        /// <summary>
        /// Set once by the static constructor and never written again. Every wrapper below branches
        /// on it, so each call goes to the library matching the process bitness.
        /// </summary>
        private static bool isX64;

        static TBarCode()
        {
            // IntPtr.Size is 8 only in a 64-bit process and 4 in a 32-bit one. A 32-bit process
            // running on 64-bit Windows still gets false, so it uses the x86 library.
            isX64 = IntPtr.Size == 8;
        }

        #region Type definitions

        /// <summary>
        /// Predefined error code
        /// </summary>
        internal enum ErrorCode : uint
        {
            //! The call was successful.
            OK = 0,

            //! The call was unsuccessful because the function was called with a parameter that contained an invalid value.
            Invalid_Parameter = 0x80070057,

            //! The call was unsuccessful because the data passed to BCSetText did not pass the check performed by underlying subsystems. The data was erroneous or not complient with barcodes tandard.
            Invalid_Data = 0x8007000D,

            //! Explicit indication of an error in length. See also Bad_Len_CC.
            Bad_Len = 0x80090004,

            //! The call was unsuccessful because length of actual application data plus check digits is too small for the barcode. See also Bad_Len.
            Bad_Len_CC = 0x80090005,

            //! The call was unsuccessful because the text send to BCSetText for encoding is containing too many characters that could not be encoded in the barcode without recourse.
            Too_Many_Characters = 0x8007007A,

            //! The barcode was not successfully created / drawn.
            Draw = 0x80040140,

            //! This only occours when function BCSaveImage was called with a NULL as argument lpszFileName.
            Empty = 0x800710D2,

            //! The requested call is not supported in the current context; e.g., querying the error correction level of a regular barcode
            Not_Supported = 0x80070032,

            //! This function with the given parameters is not implemented
            Not_Implemented = 0x80004001,

            //! The call was unsuccessful because the library could not retrieve the product IDs for the barcodes from the registry. Please make sure that the module is registered.
            Module_NotFound = 0x8007007E,

            //! This code is returned if TBarCode11 object is released when BCCreate was not called.
            BCCreateNotCalled = 0x8007065A,

            //! The given code page is invalid.
            InvalidCodePage = 0x8007203C,

            //! Bad Format
            BadFormat = 0x8007000B,

            //! Indicates wrong check digit.
            WrongCheckDigit = 0x8009700C,

            //! Indicates wrong quiet zone is too small.
            QuietZoneTooSmall = 0x800719E2,

            //! Input data has odd number of digits.
            InvalidHexDigit = 0x800736E0

        }

        // enumerated types used to refer to a particular barcode type
        internal enum Type
        {
            /// <summary>
            /// Members without explicit values take consecutive numbers starting at 0, and those
            /// numbers are passed to and returned from the native library unchanged. Inserting or
            /// reordering a member shifts every value after it. An alias such as Scan1 takes its
            /// target's value and does not advance the count.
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
            /// Alias with the same value as CodaBar18, so the next member, Code128, continues from
            /// CodaBar18 + 1.
            /// </summary>
            Scan1 = CodaBar18,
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
            /// Each RSS name is an alias of the GS1DataBar member directly above it and shares its
            /// value.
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
            /// Alias of FIM. LOGMARS continues numbering from FIM + 1.
            /// </summary>
            Scan2 = FIM,
            LOGMARS,
            Pharma1,
            PZN7,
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
            GS1DataBarTrunc,
            RSS14Trunc = GS1DataBarTrunc,
            GS1DataBarStacked,
            RSS14Stacked = GS1DataBarStacked,
            GS1DataBarStackedOmni,
            RSS14StackedOmni = GS1DataBarStackedOmni,
            GS1DataBarExpStacked,
            RSSExpStacked = GS1DataBarExpStacked,
            Planet12,
            Planet14,
            MicroPDF417,
            USPSIntelligentMail,
            /// <summary>
            /// Alias of USPSIntelligentMail, so both names map to the same native value.
            /// </summary>
            USPSOneCode4CB = USPSIntelligentMail,
            PlesseyBidir,
            Telepen,
            GS1_128,
            ITF14,
            KIX,
            Code32,
            Aztec,
            DAFT,
            ItalianPostal2Of5,
            ItalianPostal3Of9,
            DPD,
            MicroQRCode,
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
            PZN8
        };

        // predefined check digit methods
        internal enum CheckDigitMethod
        {
            /// <summary>
            /// Numbered implicitly from 0, like Type. The order must match the values the native
            /// library expects and returns, including the -1-terminated list read by
            /// GetCDListByType.
            /// </summary>
            None,
            Standard,
            Mod10,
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
            /// Alias. UPU and SwedishPostal pass the same value, and Mod11W9 follows it.
            /// </summary>
            UPU = SwedishPostal,
            Mod11W9,
            Mod37WP2
        };

        // code page used when encoding the barcode data
        internal enum CodePage
        {
            /// <summary>
            /// Explicit values are passed to the native library as they are. Custom switches
            /// encoding to the number set through SetCodePageCustom.
            /// </summary>
            Custom = 0,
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
        };

        // kind of license passed to BCLicenseMe
        internal enum LicenseKind
        {
            /// <summary>
            /// Values start at 1; 0 is not a member.
            /// </summary>
            Single = 1,
            Site = 2,
            Developer = 3,
            /// <summary>
            /// Web has the same value as Developer. Converting the value 3 back to a name cannot
            /// tell the two apart.
            /// </summary>
            Web = 3
        };

        // which alignment while using GDI+ or GDI for drawing
        // this is used for alignment constants for the text that goes with the barcode.
        internal enum Align
        {
            /// <summary>
            /// Default is 0, which is also the value of an Align field that was never set.
            /// </summary>
            Default = 0,
            Left = 1,
            Right = 2,
            Center = 3
        }

        // encoding mode determines how input data is to be interpreted
        internal enum EncodingMode
        {
            // codes > 127 from data buffer are interpreted as the given code page
            CodePage,

            // low-byte encoding
            LowByte,

            // byte stream
            ByteStream,

            // high and low byte of each character
            BYTE_HILO,

            // Binary data will be interpreted as pairs of hexadecimal values stored as
            // characters '0'...'9','a'...'f','A'...'F'.
            // First character stands for most significant nibble and second character for the least significant nibble.
            Hexadecimal,
        };

        /// <summary>
        /// Enumeration type to specify a DM symbol's size
        /// </summary>
        internal enum DMSizes
        {
            /// <summary>Use the default size.</summary>
            Default = 0,

            /// <summary>
            /// Values 1 to 24 are square sizes and 25 to 30 are rectangular. Values 31 and above
            /// are the extension sizes, which need Set_DM_Rectangular(true).
            /// </summary>
            SquareSymbol_10x10   = 1,
            SquareSymbol_12x12   = 2,
            SquareSymbol_14x14   = 3,
            SquareSymbol_16x16   = 4,
            SquareSymbol_18x18   = 5,
            SquareSymbol_20x20   = 6,
            SquareSymbol_22x22   = 7,
            SquareSymbol_24x24   = 8,
            SquareSymbol_26x26   = 9,
            SquareSymbol_32x32   = 10,
            SquareSymbol_36x36   = 11,
            SquareSymbol_40x40   = 12,
            SquareSymbol_44x44   = 13,
            SquareSymbol_48x48   = 14,
            SquareSymbol_52x52   = 15,
            SquareSymbol_64x64   = 16,
            SquareSymbol_72x72   = 17,
            SquareSymbol_80x80   = 18,
            SquareSymbol_88x88   = 19,
            SquareSymbol_96x96   = 20,
            SquareSymbol_104x104 = 21,
            SquareSymbol_120x120 = 22,
            SquareSymbol_132x132 = 23,
            SquareSymbol_144x144 = 24,

            RectangularSymbol_8x18  = 25,
            RectangularSymbol_8x32  = 26,
            RectangularSymbol_12x26 = 27,
            RectangularSymbol_12x36 = 28,
            RectangularSymbol_16x36 = 29,
            RectangularSymbol_16x48 = 30,

            // For below symbols, please make sure call function BCSet_DM_Rectangular, 
            // and pass true as the value to it.

            RectangularExtensionSymbol_8x48   = 31,
            RectangularExtensionSymbol_8x64   = 32,
            RectangularExtensionSymbol_12x64  = 33,
            RectangularExtensionSymbol_16x64  = 34,
            RectangularExtensionSymbol_24x32  = 35,
            RectangularExtensionSymbol_24x36  = 36,
            RectangularExtensionSymbol_24x48  = 37,
            RectangularExtensionSymbol_24x64  = 38,
            RectangularExtensionSymbol_26x32  = 39,
            RectangularExtensionSymbol_26x40  = 40,
            RectangularExtensionSymbol_26x48  = 41,
            RectangularExtensionSymbol_26x64 = 42
        };

        /// <summary>
        /// Specified Aztec Sizes
        /// </summary>
        internal enum AztecSizes
        {
            /// <summary>
            /// Library can choose the proper size as needed.
            /// </summary>
            Default = 0,

            /// <summary>
            /// Values 1 to 4 are compact sizes, 5 to 33 full-range sizes, 34 to 36 the _Rd variants
            /// and 37 Rune. Default (0) lets the library choose.
            /// </summary>
            Compact_15x15 = 1,
            Compact_19x19 = 2,
            Compact_23x23 = 3,
            Compact_27x27 = 4,
            FullRange_31x31   = 5,
            FullRange_37x37   = 6,
            FullRange_41x41   = 7,
            FullRange_45x45   = 8,
            FullRange_49x49   = 9,
            FullRange_53x53   = 10,
            FullRange_57x57   = 11,
            FullRange_61x61   = 12,
            FullRange_67x67   = 13,
            FullRange_71x71   = 14,
            FullRange_75x75   = 15,
            FullRange_79x79   = 16,
            FullRange_83x83   = 17,
            FullRange_87x87   = 18,
            FullRange_91x91   = 19,
            FullRange_95x95   = 20,
            FullRange_101x101 = 21,
            FullRange_105x105 = 22,
            FullRange_109x109 = 23,
            FullRange_113x113 = 24,
            FullRange_117x117 = 25,
            FullRange_121x121 = 26,
            FullRange_125x125 = 27,
            FullRange_131x131 = 28,
            FullRange_135x135 = 29,
            FullRange_139x139 = 30,
            FullRange_143x143 = 31,
            FullRange_147x147 = 32,
            FullRange_151x151 = 33,
            FullRange_19x19_Rd = 34,
            FullRange_23x23_Rd = 35,
            FullRange_27x27_Rd = 36,
            Rune = 37,
        };

        // selection of an image format for generation of the barcode
        internal enum ImageType
        {
            /// <summary>
            /// Numbered implicitly from 0 and passed directly to BCSaveImageW. EpsDeprecated keeps
            /// its slot so that Gif and the later members keep their values.
            /// </summary>
            Bmp,
            Emf,
            EpsDeprecated,
            Gif,
            Jpg,
            Pcx,
            Png,
            Tif,
            Eps,
            // Below are same to above

            EpsVector = Eps,
        };

        // which measurement unit to use
        internal enum MUnit
        {
            /// <summary>
            /// Used both as an input unit for the size queries and as the unit reported by
            /// GetQuietZoneUnit.
            /// </summary>
            Default = 0,
            Pixel = 1,
            MM = 2,
            Mils = 3,
            Inch = 4,
            Modules = 5,
            Percent = 6
        };

        internal enum ProductID
        {
            /// <summary>
            /// -1 is outside the native product IDs and marks the absence of a product.
            /// </summary>
            Invalid = -1,
            Office1D = 2000,
            Office2D = 2001,
            Prod1D = 2022,
            Prod2D = 2023
        };

        /// <summary>
        /// Enumeration type to specify error correction level of a QR symbol.
        /// </summary>
        internal enum QRECLevel
        {
            /// <summary>
            /// Values 0 to 3, from least to most error correction.
            /// </summary>
            Low      = 0,
            Medium   = 1,
            Quartil  = 2,
            High     = 3
        };

        /// <summary>
        /// Enumeration type for type of barcode size mode.
        /// </summary>
        internal enum SizeMode
        {
            /// <summary>
            /// -1 lies below the three real modes, which run from 0 to 2.
            /// </summary>
            Default = -1,

            /// <summary>
            /// Use the bounding rectangle to determine the barcode dimensions.
            /// </summary>
            FitToBoundingRect = 0, 

            /// <summary>
            /// Use the default or the customized module width.
            /// </summary>
            CustomModuleWidth = 1,    

            /// <summary>
            /// Use the minimum width required to encode the input.
            /// </summary>
            MinimalModuleWidth  = 2
        }; 

        /// <summary>
        /// Callback to draw custom bar module. 
        /// </summary>
        /// <param name="customData">User defined parameter passed back via the callback function.</param>
        /// <param name="drawDC">Handle to device context to draw onto.</param>
        /// <param name="x">The horizontal coordinate of the upper-left corner of the bar.</param>
        /// <param name="y">The vertical coordinate of the upper-left corner of the bar.</param>
        /// <param name="width">The width of the bar.</param>
        /// <param name="height">The height of the bar.</param>
        /// <returns>0 if the function succeeds.</returns>
        internal delegate int DrawBarCallback(
            IntPtr customData,
            IntPtr drawDC,
            double x,
            double y,
            double width,
            double height);


        /// <summary>
        /// Callback to draw hexagon inside the Maxicode symbol. 
        /// </summary>
        /// <param name="customData">User defined parameter passed back via the callback function.</param>
        /// <param name="drawDC">Handle to device context to draw onto.</param>
        /// <param name="points_x">An array of the six x coordinates of the hexagon.</param>
        /// <param name="points_y">An array of the six y coordinates of the hexagon.</param>
        /// <returns>0 if the function succeeds.</returns>
        internal delegate int DrawHexagonCallback(
            IntPtr customData, 
            IntPtr drawDC, 
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
            double[] points_x,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)]
            double[] points_y);

        /// <summary>
        /// Callback to draw ring inside the Maxicode symbol. 
        /// </summary>
        /// <param name="customData">User defined parameter passed back via the callback function.</param>
        /// <param name="drawDC">Handle to device context to draw onto.</param>
        /// <param name="x">The horizontal coordinate of the center of the ring.</param>
        /// <param name="y">The vertical coordinate of the center of the ring.</param>
        /// <param name="rInner">The inner radius.</param>
        /// <param name="rOuter">The outer radius.</param>
        /// <returns>0 if the function succeeds.</returns>
        internal delegate int DrawRingCallback(
            IntPtr customData,
            IntPtr drawDC,
            double x,
            double y,
            double rInner,
            double rOuter);

        /// <summary>
        /// Callback to draw a single row of a barcode such as postal barcode.
        /// </summary>
        /// <param name="customData">User defined parameter passed back via the callback function.</param>
        /// <param name="barcode">Barcode internal data.</param>
        /// <param name="drawDC">Handle to device context to draw onto.</param>
        /// <param name="targetDC">Handle to device context represents the final drawing target.</param>
        /// <param name="x">The horizontal coordinate of the upper-left corner of the row.</param>
        /// <param name="y">The vertical coordinate of the upper-left corner of the row.</param>
        /// <param name="width">The width of the row.</param>
        /// <param name="height">The height of the row.</param>
        /// <returns>0 if the function succeeds.</returns>
        internal delegate int DrawRowCallback(
            IntPtr customData,
            IntPtr barcode,
            IntPtr drawDC,
            IntPtr targetDC,
            double x,
            double y,
            double width,
            double height);

        /// <summary>
        /// Callback to draw text that describes the barcode.
        /// </summary>
        /// <param name="customData">User defined parameter passed back via the callback function.</param>
        /// <param name="drawDC">Handle to device context to draw onto.</param>
        /// <param name="font">A structure that describes the logical attributes identifying the font.</param>
        /// <param name="x">Specifies the starting x-coordinate for the next output character.</param>
        /// <param name="y">Specifies the starting y-coordinate for the next output character.</param>
        /// <param name="alignment">Alignment mode.</param>
        /// <param name="text">A pointer to the character string to be drawn, with the length specified by numberOfCharacters.</param>
        /// <param name="numberOfCharacters">The number of characters in the character string.</param>
        /// <param name="drawArea">The area to be used for clipping, be filled, and/or to be used for opaquing.</param>
        /// <param name="textIndex">Indicates whether it is readable or data embedded text.</param>
        /// <returns>0 if the function succeeds.</returns>
        internal delegate int DrawTextCallback(
            IntPtr customData,
            IntPtr drawDC,
           IntPtr font,
           double x,
           double y,
           Align alignment,
           IntPtr text,
           int numberOfCharacters,
           ref TBarCode.RECTD drawArea,
           int textIndex);

        /// <summary>
        /// Rectangular area based on doubles, 
        /// for holding dimensions in millimeters
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct RECTD
        {
            /// <summary>
            /// The field order is part of the native layout.
            /// </summary>
            internal double left;
            internal double top;
            internal double right;
            internal double bottom;
        };

        #endregion Type definitions
        #region Native function definitions, imported from TBarCode DLL

        #region Functions for licensing

        // function to license the product at runtime, using a product ID
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCLicenseMeW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int LicenseMe_x64(
            [MarshalAs(UnmanagedType.LPWStr)] string lpszLicensee,
            LicenseKind eKindOfLicense,
            uint dwNoOfLicenses,
            [MarshalAs(UnmanagedType.LPWStr)] string lpszKey,
            ProductID eProductID);

        /// <summary>
        /// Same entry point as the x64 import with an identical signature. The pair differs only in
        /// the library file it binds to, and the same is true of every _x86 import below.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCLicenseMeW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int LicenseMe_x86(
            [MarshalAs(UnmanagedType.LPWStr)] string lpszLicensee,
            LicenseKind eKindOfLicense,
            uint dwNoOfLicenses,
            [MarshalAs(UnmanagedType.LPWStr)] string lpszKey,
            ProductID eProductID);

        #endregion


        #region Memory management

        // create an internal structure
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCAlloc")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Alloc_x64([Out] out IntPtr pBarCode);

        /// <summary>
        /// The handle is written by the library. It is only valid after a zero return, and it must
        /// eventually be passed to Free exactly once.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCAlloc")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Alloc_x86([Out] out IntPtr pBarCode);

        // destroy the internal structure
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCFree")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Free_x64(IntPtr pBarCode);

        /// <summary>
        /// After this call the handle must not be passed to any other function.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCFree")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Free_x86(IntPtr pBarCode);

        #endregion


        #region Barcode type

        // retrieve the current barcode type of the barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetBCType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern Type GetBCType_x64(IntPtr pBarCode);

        /// <summary>
        /// Getters return the value directly instead of an error code, so a failure cannot be seen
        /// at this level.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetBCType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern Type GetBCType_x86(IntPtr pBarCode);


        // set the barcode type
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetBCType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetBCType_x64(
            IntPtr pBarCode,
            Type type);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetBCType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetBCType_x86(
            IntPtr pBarCode,
            Type type);

        #endregion


        #region Check Digits

        // get the check digit method
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCDMethod")]
        [SuppressUnmanagedCodeSecurity]
        private static extern CheckDigitMethod GetCDMethod_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCDMethod")]
        [SuppressUnmanagedCodeSecurity]
        private static extern CheckDigitMethod GetCDMethod_x86(IntPtr pBarCode);


        // set the check digit method
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetCDMethod")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCDMethod_x64(
            IntPtr pBarCode,
            CheckDigitMethod method);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetCDMethod")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCDMethod_x86(
            IntPtr pBarCode,
            CheckDigitMethod method);


        // get a list of the check digits of the barcode with unicode characters
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCheckDigitsW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetCheckDigits_x64(
            IntPtr pBarCode,
            StringBuilder szCDText,
            int nSize);

        /// <summary>
        /// The return value is the number of characters written, and a negative value means
        /// failure. nSize must not exceed the capacity of the StringBuilder.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCheckDigitsW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetCheckDigits_x86(
            IntPtr pBarCode,
            StringBuilder szCDText,
            int nSize);


        // get a list of the check digits available for the given barcode type
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCDListByType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetCDListByType_x64(Type type);

        /// <summary>
        /// Returns a pointer to an int array owned by the library and terminated by -1.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCDListByType")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetCDListByType_x86(Type type);


        // calculate the check digits
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCCalcCD")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int CalcCD_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCCalcCD")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int CalcCD_x86(IntPtr pBarCode);

        #endregion


        #region Barcode creation and drawing

        // create the barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCCreate")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Create_x64(IntPtr pBarCode);

        /// <summary>
        /// Builds the graphical structures from the current type, data and settings. Draw, DrawCB
        /// and the size queries work on the result.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCCreate")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Create_x86(IntPtr pBarCode);


        // draw the barcode
        // the barcode size is determined by the passed rectangular region
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCDraw")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Draw_x64(
            IntPtr pBarCode,
            IntPtr hDC,
            ref UnsafeNativeMethods.RECT pRect);

        /// <summary>
        /// pRect is passed by reference as a pixel rectangle in the coordinates of hDC.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCDraw")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Draw_x86(
            IntPtr pBarCode,
            IntPtr hDC,
            ref UnsafeNativeMethods.RECT pRect);


        // save image to file
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSaveImageW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SaveImage_x64(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string lpszFileName,
            ImageType eImageType,
            int lXSize,
            int lYSize,
            double dXRes,
            double dYRes);

        /// <summary>
        /// The file name is passed as a null-terminated UTF-16 string. The Empty error code
        /// corresponds to a null name.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSaveImageW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SaveImage_x86(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string lpszFileName,
            ImageType eImageType,
            int lXSize,
            int lYSize,
            double dXRes,
            double dYRes);

        #endregion


        #region Text

        // get a text that describes information about the barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetTextW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetTextPtr_x64(IntPtr pBarCode);

        /// <summary>
        /// Returns a pointer into memory owned by the library. The wrapper copies the string right
        /// away and never frees the pointer.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetTextW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetTextPtr_x86(IntPtr pBarCode);


        // set the text (data) of the barcode
        // nLen specifies the number of characters, not bytes
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetTextW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetText_x64(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szText,
            int nLen); 

        /// <summary>
        /// nLen is a character count. For a UTF-16 string it equals string.Length, not the byte
        /// count, which is twice that.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetTextW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetText_x86(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szText,
            int nLen); 

        #endregion


        #region Encoding

        // check whether or not the current text is valid, but do not regenerate
        // barcode elements
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCCheck")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Check_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCCheck")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Check_x86(IntPtr pBarCode);


        // get the maximum allowed length of the barcode data
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetMaxLenOfData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetMaxLenOfData_x64(Type type); 

        /// <summary>
        /// Takes a barcode type rather than a handle, so it can be called before Alloc.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetMaxLenOfData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetMaxLenOfData_x86(Type type); 


        // Retrieve default data for the given barcode type.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetDefaultDataByTypeW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetDefaultDataByTypePtr_x64(Type type);

        /// <summary>
        /// Takes a type, not a handle, and returns memory owned by the library.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetDefaultDataByTypeW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetDefaultDataByTypePtr_x86(Type type);


        // Gets the current encoding mode for the barcode.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetEncodingMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern EncodingMode GetEncodingMode_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetEncodingMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern EncodingMode GetEncodingMode_x86(IntPtr pBarCode);


        // Set an encoding mode for the barcode.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetEncodingMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetEncodingMode_x64(
            IntPtr pBarCode,
            EncodingMode eMode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetEncodingMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetEncodingMode_x86(
            IntPtr pBarCode,
            EncodingMode eMode);


        // Indicates which code page is used when encoding
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCodePage")]
        [SuppressUnmanagedCodeSecurity]
        private static extern CodePage GetCodePage_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCodePage")]
        [SuppressUnmanagedCodeSecurity]
        private static extern CodePage GetCodePage_x86(IntPtr pBarCode);


        // Indicates which custom code page is used when the code page is set to Custom.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCodePageCustom")]
        [SuppressUnmanagedCodeSecurity]
        private static extern uint GetCodePageCustom_x64(IntPtr pBarCode);

        /// <summary>
        /// Only meaningful while GetCodePage returns Custom.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCodePageCustom")]
        [SuppressUnmanagedCodeSecurity]
        private static extern uint GetCodePageCustom_x86(IntPtr pBarCode);


        // Sets the new code page to use while the barcode contents is being encoded.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetCodePage")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCodePage_x64(
            IntPtr pBarCode,
            CodePage eCodePage);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetCodePage")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCodePage_x86(
            IntPtr pBarCode,
            CodePage eCodePage);


        // Sets the custom code page to use while the barcode contents is being encoded.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetCodePageCustom")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCodePageCustom_x64(
            IntPtr pBarCode,
            uint nCodePage);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetCodePageCustom")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetCodePageCustom_x86(
            IntPtr pBarCode,
            uint nCodePage);

        #endregion


        #region Drawing with callbacks

        // Draw a barcode with callback
        // Application should set the callbacks before calling
        // this function
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCDrawCB")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int DrawCB_x64(
            IntPtr pBarCode,
            IntPtr hDC,
            ref UnsafeNativeMethods.RECT pRect);

        /// <summary>
        /// Same parameters as BCDraw, but output goes through the callbacks set on the handle
        /// instead of direct drawing.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCDrawCB")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int DrawCB_x86(
            IntPtr pBarCode,
            IntPtr hDC,
            ref UnsafeNativeMethods.RECT pRect);


        // Gets the callback function for drawing a row.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFuncDrawRow")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawRowCallback GetFuncDrawRow_x64(IntPtr pBarCode); 

        /// <summary>
        /// Returns a delegate that the marshaller builds around the native function pointer.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFuncDrawRow")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawRowCallback GetFuncDrawRow_x86(IntPtr pBarCode); 


        // Sets the callback to be called to draw a row.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFuncDrawRow")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawRow_x64(
            IntPtr pBarCode,
            DrawRowCallback fn);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFuncDrawRow")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawRow_x86(
            IntPtr pBarCode,
            DrawRowCallback fn);


        // Gets the callback function for drawing the bar.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFuncDrawBar")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawBarCallback GetFuncDrawBar_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFuncDrawBar")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawBarCallback GetFuncDrawBar_x86(IntPtr pBarCode);


        // Sets the callback to be called to draw the bars.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFuncDrawBar")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawBar_x64(
            IntPtr pBarCode,
            DrawBarCallback fn);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFuncDrawBar")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawBar_x86(
            IntPtr pBarCode,
            DrawBarCallback fn);

        // Gets the callback function for drawing the text.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFuncDrawTextW")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawTextCallback GetFuncDrawText_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFuncDrawTextW")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawTextCallback GetFuncDrawText_x86(IntPtr pBarCode);


        /// <summary>
        /// The W entry point sets the Unicode text callback, whose text pointer refers to UTF-16
        /// characters.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFuncDrawTextW")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawText_x64(
            IntPtr pBarCode,
            DrawTextCallback fn);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFuncDrawTextW")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawText_x86(
            IntPtr pBarCode,
            DrawTextCallback fn);


        /// <summary>
        /// Unicode entry point, read back with PtrToStringAuto, which treats the pointer as UTF-16
        /// on Windows.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetMetaDataW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetMetaDataPtr_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetMetaDataW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetMetaDataPtr_x86(IntPtr pBarCode);

        // Gets the callback function for drawing the ring.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFuncDrawRing")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawRingCallback GetFuncDrawRing_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFuncDrawRing")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawRingCallback GetFuncDrawRing_x86(IntPtr pBarCode);


        // Sets the callback to be called to draw the ring.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFuncDrawRing")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawRing_x64(
            IntPtr pBarCode,
            DrawRingCallback fn);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFuncDrawRing")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawRing_x86(
            IntPtr pBarCode,
            DrawRingCallback fn);


        // Gets the callback function for drawing the hexagon.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFuncDrawHexagon")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawHexagonCallback GetFuncDrawHexagon_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFuncDrawHexagon")]
        [SuppressUnmanagedCodeSecurity]
        private static extern DrawHexagonCallback GetFuncDrawHexagon_x86(IntPtr pBarCode);


        // Sets the callback to be called to draw the hexagon.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFuncDrawHexagon")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawHexagon_x64(
            IntPtr pBarCode,
            DrawHexagonCallback fn);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFuncDrawHexagon")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFuncDrawHexagon_x86(
            IntPtr pBarCode,
            DrawHexagonCallback fn);



        /// <summary>
        /// Returns the same pointer passed to SetCBData. The library only stores the value and
        /// passes it back as customData.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCBData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetCBData_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCBData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetCBData_x86(IntPtr pBarCode);


        /// <summary>
        /// Unlike the other setters this returns void, so there is no error code to check.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetCBData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern void SetCBData_x64(
            IntPtr pBarCode,
            IntPtr pData);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetCBData")]
        [SuppressUnmanagedCodeSecurity]
        private static extern void SetCBData_x86(
            IntPtr pBarCode,
            IntPtr pData);


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetRatioW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetRatioPtr_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetRatioW",
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetRatioPtr_x86(IntPtr pBarCode);


        /// <summary>
        /// ANSI entry point. Its result must be read with PtrToStringAnsi, not PtrToStringAuto.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetRatioHint", CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetRatioHintPtr_x64(Type type);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetRatioHint", CharSet = CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetRatioHintPtr_x86(Type type);


        /// <summary>
        /// The rectangle is passed by reference, and its four sides are interpreted in eQZMUnit.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetQuietZone")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetQuietZone_x64(
            IntPtr pBarCode,
            ref RECTD prQuietZone,
            MUnit eQZMUnit); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetQuietZone")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetQuietZone_x86(
            IntPtr pBarCode,
            ref RECTD prQuietZone,
            MUnit eQZMUnit); 


        /// <summary>
        /// Returns a pointer to a RECTD inside the barcode structure, which is valid only while the
        /// handle lives.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetQuietZone")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetQuietZonePtr_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetQuietZone")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetQuietZonePtr_x86(IntPtr pBarCode); 

 
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetQuietZoneUnit")]
        [SuppressUnmanagedCodeSecurity]
        private static extern MUnit GetQuietZoneUnit_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetQuietZoneUnit")]
        [SuppressUnmanagedCodeSecurity]
        private static extern MUnit GetQuietZoneUnit_x86(IntPtr pBarCode); 


        #endregion


        #region Fonts


        /// <summary>
        /// Returns a pointer to a native LOGFONT inside the barcode structure. It is copied out by
        /// GetLogFont.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetLogFont")]
        [SuppressUnmanagedCodeSecurity]
      private static extern IntPtr GetLogFontPtr_x64(IntPtr pBarCode ); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetLogFont")]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetLogFontPtr_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFontNameW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
      private static extern IntPtr GetFontNamePtr_x64(IntPtr pBarCode ); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFontNameW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetFontNamePtr_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFontNameW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFontName_x64(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szName); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFontNameW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFontName_x86(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szName); 


        /// <summary>
        /// The unit of the height is defined by the native library. The wrapper passes the integer
        /// through unchanged.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetFontHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetFontHeight_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetFontHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetFontHeight_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetFontHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFontHeight_x64(
            IntPtr pBarCode,
            int nHeight);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetFontHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetFontHeight_x86(
            IntPtr pBarCode,
            int nHeight);


        /// <summary>
        /// A C# bool parameter is marshalled by default as a 4-byte Win32 BOOL (0 or 1). The same
        /// applies to every bool parameter and return value in this class.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetPrintText")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetPrintText_x64(
            IntPtr pBarCode,
            bool bReadable,
            bool bAbove);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetPrintText")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetPrintText_x86(
            IntPtr pBarCode,
            bool bReadable,
            bool bAbove);


        /// <summary>
        /// The 4-byte BOOL result is converted back to bool. Any nonzero value reads as true.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetTextAbove")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetTextAbove_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetTextAbove")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetTextAbove_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetPrintText")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetPrintText_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetPrintText")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetPrintText_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetTextDist")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetTextDist_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetTextDist")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetTextDist_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetTextDist")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetTextDist_x64(
            IntPtr pBarCode,
            int nTextDist);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetTextDist")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetTextDist_x86(
            IntPtr pBarCode,
            int nTextDist);


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetTextAlignment")]
        [SuppressUnmanagedCodeSecurity]
        private static extern Align GetTextAlignment_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetTextAlignment")]
        [SuppressUnmanagedCodeSecurity]
        private static extern Align GetTextAlignment_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetTextAlignment")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetTextAlignment_x64(
            IntPtr pBarCode,
            Align eAlign);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetTextAlignment")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetTextAlignment_x86(
            IntPtr pBarCode,
            Align eAlign);

        #endregion


        #region dimensions of barcode

        // get the number of rows for a 2d barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGet2D_XRows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Get2D_XRows_x64(IntPtr pBarCode); 

        /// <summary>
        /// Only meaningful for 2D symbologies.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGet2D_XRows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Get2D_XRows_x86(IntPtr pBarCode); 


        // get the number of columns for a 2d barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGet2D_XCols")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Get2D_XCols_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGet2D_XCols")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Get2D_XCols_x86(IntPtr pBarCode); 

        // get the number of modules of a barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCountModules")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetCountModules_x64(IntPtr pBarCode); 

        /// <summary>
        /// Returned as a double, so the module count need not be a whole number.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCountModules")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetCountModules_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetCountRows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetCountRows_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetCountRows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetCountRows_x86(IntPtr pBarCode); 

        // retrieve the effective width of a barcode module in the given measurement unit
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetModuleWidth")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetModuleWidth_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);

        /// <summary>
        /// pRect and hDC provide the drawing context from which the effective value is computed.
        /// The result is expressed in eUnit.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetModuleWidth")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetModuleWidth_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);


        // retrieve the effective width of the barcode in the given measurement unit
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetBarcodeWidth")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetBarcodeWidth_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetBarcodeWidth")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetBarcodeWidth_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);


        // retrieve the effective height of the barcode in the given measurement unit
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetBarcodeHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetBarcodeHeight_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetBarcodeHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetBarcodeHeight_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);


        // retrieve the effective size of the barcode in the given measurement unit
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetBarcodeSize")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetBarcodeSize_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit, 
            ref double pdWidth,
            ref double pdHeight);

        /// <summary>
        /// Writes both dimensions through the ref parameters and reports success with its return
        /// value, unlike the single-value getters.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetBarcodeSize")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetBarcodeSize_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit,
            ref double pdWidth,
            ref double pdHeight);


        // retrieve the height of the text area in the given measurement unit
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetTextAreaHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetTextAreaHeight_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetTextAreaHeight")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetTextAreaHeight_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            IntPtr hDC,
            MUnit eUnit);


        // retrieve the optimal bitmap size for the current barcode
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetOptimalBitmapSize")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetOptimalBitmapSize_x64(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            int nScaleX,
            int nScaleY); 

        /// <summary>
        /// pRect is filled in by the library, so the wrapper's caller reads the result from its ref
        /// argument.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetOptimalBitmapSize")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetOptimalBitmapSize_x86(
            IntPtr pBarCode,
            ref UnsafeNativeMethods.RECT pRect,
            int nScaleX,
            int nScaleY); 


        #endregion


        #region Module width


        /// <summary>
        /// Returns the module width as text. GetModWidthN returns it as a number.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetModWidthW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetModWidthPtr_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetModWidthW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr GetModWidthPtr_x86(IntPtr pBarCode);


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetModWidthW", 
            CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetModWidth_x64(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szModWidth); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetModWidthW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetModWidth_x86(
            IntPtr pBarCode,
            [MarshalAs(UnmanagedType.LPWStr)] string szModWidth); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetModWidthN")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetModWidth_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetModWidthN")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetModWidth_x86(IntPtr pBarCode); 


        /// <summary>
        /// The managed name is shared with the string overload and is told apart by the double
        /// parameter. EntryPoint selects the N function.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetModWidthN")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetModWidth_x64(
            IntPtr pBarCode,
            double moduleWidth);  

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetModWidthN")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetModWidth_x86(
            IntPtr pBarCode,
            double moduleWidth);  

        #endregion


        #region DPI and Dot size

        /// <summary>
        /// The 4-byte BOOL result becomes bool. It decides whether resolution comes from the device
        /// context or from SetDPI.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetIgnoreDpiFromDC")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetIgnoreDpiFromDC_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetIgnoreDpiFromDC")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetIgnoreDpiFromDC_x86(IntPtr pBarCode); 


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetIgnoreDpiFromDC")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetIgnoreDpiFromDC_x64(
            IntPtr pBarCode,
            bool bIgnore); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetIgnoreDpiFromDC")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetIgnoreDpiFromDC_x86(
            IntPtr pBarCode,
            bool bIgnore); 

        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetDPIHorz")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetDPIHorz_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetDPIHorz")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetDPIHorz_x86(IntPtr pBarCode);


        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetDPIVert")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetDPIVert_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetDPIVert")]
        [SuppressUnmanagedCodeSecurity]
        private static extern double GetDPIVert_x86(IntPtr pBarCode);


        /// <summary>
        /// Horizontal and vertical resolution are set together in one call.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetDPI")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetDPI_x64(
            IntPtr pBarCode,
            double dDPIHorz,
            double dDPIVert);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetDPI")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetDPI_x86(
            IntPtr pBarCode,
            double dDPIHorz,
            double dDPIVert);

        #endregion


        #region Size mode

        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetSizeMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern SizeMode GetSizeMode_x64(IntPtr pBarCode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetSizeMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern SizeMode GetSizeMode_x86(IntPtr pBarCode);


        /// <summary>
        /// Passes one of the SizeMode values, including Default (-1), unchanged.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSetSizeMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetSizeMode_x64(
            IntPtr pBarCode,
            SizeMode mode);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSetSizeMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int SetSizeMode_x86(
            IntPtr pBarCode,
            SizeMode mode);


        #endregion


        #region Error handling

        // retrieve a textual description for the given error code from the language library
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetErrorTextW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void GetErrorText_x64(
            int eCode,
            StringBuilder szText,
            int nSize);

        /// <summary>
        /// Works without a barcode handle, so it can describe failures that happen before a handle
        /// exists.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetErrorTextW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void GetErrorText_x86(
            int eCode,
            StringBuilder szText,
            int nSize);

        
        // retrieve a textual description for the given error code from the language library
        // this function also considers the barcode itself, which may return additional information
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetErrorTextExtW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void GetErrorTextExt_x64(
            IntPtr pBarCode,
            int eCode,
            StringBuilder szText,
            int nSize);

        /// <summary>
        /// Also takes the handle, so the library can add detail about the failed barcode.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetErrorTextExtW", CharSet = CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void GetErrorTextExt_x86(
            IntPtr pBarCode,
            int eCode,
            StringBuilder szText,
            int nSize);


        /// <summary>
        /// Meaningful after a data error from SetText or Check, to find the position that failed.
        /// </summary>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGetInvalidDataPos")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetInvalidDataPos_x64(IntPtr pBarCode); 

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGetInvalidDataPos")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int GetInvalidDataPos_x86(IntPtr pBarCode); 

        #endregion

        // Barcode specific functions

        #region Data Matrix (BCGetType = cbt_DataMatrix)

        // Sets the size of the DataMatrix symbol. 
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_DM_Size")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_DM_Size_x64(
            IntPtr pBarCode,
            DMSizes eSize);

        /// <summary>
        /// Extension sizes (31 and above) also require Set_DM_Rectangular(true).
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_DM_Size")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_DM_Size_x86(
            IntPtr pBarCode,
            DMSizes eSize);


        // Check whether the bar code is rectangular or not.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCGet_DM_Rectangular")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool Get_DM_Rectangular_x64(IntPtr pBarCode); 

        /// <summary>
        /// The 4-byte BOOL result becomes bool.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCGet_DM_Rectangular")]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool Get_DM_Rectangular_x86(IntPtr pBarCode); 


        // Sets whether to use rectangular bar codes while generating a DataMatrix symbol. 
        // For below symbols, please make sure pass true as the value to that function
        //    RectangularExtensionSymbol_8x48   
        //    RectangularExtensionSymbol_8x64   
        //    RectangularExtensionSymbol_12x64  
        //    RectangularExtensionSymbol_16x64  
        //    RectangularExtensionSymbol_24x32  
        //    RectangularExtensionSymbol_24x36  
        //    RectangularExtensionSymbol_24x48  
        //    RectangularExtensionSymbol_24x64  
        //    RectangularExtensionSymbol_26x32  
        //    RectangularExtensionSymbol_26x40  
        //    RectangularExtensionSymbol_26x48  
        //    RectangularExtensionSymbol_26x64 
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_DM_Rectangular")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_DM_Rectangular_x64(
            IntPtr pBarCode,
            bool bRect);

        /// <summary>
        /// Extension sizes require true here.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_DM_Rectangular")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_DM_Rectangular_x86(
            IntPtr pBarCode,
            bool bRect);


        #endregion
        #region QR Code(BCGetType = cbt_QRCode)

        // set the error correction level
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_QR_ECLevel")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_QR_ECLevel_x64(
            IntPtr pBarCode,
            QRECLevel eECLevel); 

        /// <summary>
        /// The value is one of QRECLevel's 0 to 3.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_QR_ECLevel")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_QR_ECLevel_x86(
            IntPtr pBarCode,
            QRECLevel eECLevel);

        #endregion
        #region PDF417 (BCGetType = cbt_PDF417, cbt_PDF417Trunc, cbt_MicroPDF417)

        // set the PDF417 error level
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_PDF417_ECLevel")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_ECLevel_x64(
            IntPtr pBarCode,
            int nLevel);

        /// <summary>
        /// The level is passed as a raw integer. Any range check happens in the library and shows
        /// up as a nonzero return.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_PDF417_ECLevel")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_ECLevel_x86(
            IntPtr pBarCode,
            int nLevel);


        // set the PDF417 or MicroPDF417 rows setting
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_PDF417_Rows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_Rows_x64(
            IntPtr pBarCode,
            int nRows);

        /// <summary>
        /// Rows and columns are passed as raw integers, like the error level.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_PDF417_Rows")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_Rows_x86(
            IntPtr pBarCode,
            int nRows);


        // set the PDF417 or MicroPDF417 column (codewords per row) setting
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_PDF417_Columns")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_Columns_x64(
            IntPtr pBarCode,
            int nColumns);

        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_PDF417_Columns")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_PDF417_Columns_x86(
            IntPtr pBarCode,
            int nColumns);

        #endregion
        #region Aztec (BCGetType = cbt_Aztec)

        /// <summary>
        /// Set the error correction by factor passed
        /// </summary>
        /// <param name="pBarCode">The pointer to the barcode object</param>
        /// <param name="nErrorCorrection">The error correction factor.</param>
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_Aztec_ErrorCorrection")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_ErrorCorrection_x64(
            IntPtr pBarCode,
            int nErrorCorrection);

        /// <summary>
        /// The factor is passed as a raw integer. A rejected value comes back as a nonzero return.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_Aztec_ErrorCorrection")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_ErrorCorrection_x86(
            IntPtr pBarCode,
            int nErrorCorrection);



        // Sets the size of the Aztec symbol. 
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_Aztec_Size")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_Size_x64(
            IntPtr pBarCode,
            AztecSizes eSize);

        /// <summary>
        /// One of the AztecSizes values.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_Aztec_Size")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_Size_x86(
            IntPtr pBarCode,
            AztecSizes eSize);


        // Sets whether to enforce binary encoding of passed data while generating a Aztec symbol. 
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_Aztec_EnforceBinaryEncoding")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_EnforceBinaryEncoding_x64(
            IntPtr pBarCode,
            bool bEnforceBinary);

        /// <summary>
        /// The 4-byte BOOL is passed as 0 or 1.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_Aztec_EnforceBinaryEncoding")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_EnforceBinaryEncoding_x86(
            IntPtr pBarCode,
            bool bEnforceBinary);


        // Sets whether to generate a Rune symbol.
        [DllImport(TBarCodeDllNameX64, EntryPoint = "BCSet_Aztec_RuneMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_RuneMode_x64(
            IntPtr pBarCode,
            bool bRuneMode);

        /// <summary>
        /// Rune mode corresponds to the AztecSizes.Rune size.
        /// </summary>
        [DllImport(TBarCodeDllNameX86, EntryPoint = "BCSet_Aztec_RuneMode")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int Set_Aztec_RuneMode_x86(
            IntPtr pBarCode,
            bool bRuneMode);

        #endregion
        #endregion


        #region Methods accessing TBarcode DLL native C API
           
       // function to defer from a .Net application to the TBarCode DLL to license the product at runtime,
        // using a product ID, i.e. based on which library to initialise
       internal static void LicenseMe(
           string lpszLicensee,
           LicenseKind eKindOfLicense,
           uint dwNoOfLicenses,
           string lpszKey,
           ProductID eProductID)
       {
           // Each wrapper chooses the import by process bitness, then turns a nonzero native
           // return into an exception. Zero is the only success value, matching ErrorCode.OK.
           int ret = isX64
                   ? LicenseMe_x64(lpszLicensee, eKindOfLicense, dwNoOfLicenses, lpszKey, eProductID)
                   : LicenseMe_x86(lpszLicensee, eKindOfLicense, dwNoOfLicenses, lpszKey, eProductID);
           // Any nonzero value is treated as an error, including values not listed in ErrorCode.
           if (ret != 0)
           {
               // No barcode handle exists for licensing, so the handle-free GetErrorText is used.
               // -1 marks the exception as having no data position.
               throw new TBarCodeException(GetErrorText(ret), ret, -1);
           }
       }


       #region Methods for allocating/freeing memory

       // function to defer from a .Net application to the TBarCode DLL to create an internal structure
       // irrespective of the barcode type
       internal static void Alloc(out IntPtr pBarCode)
       {
           // pBarCode is assigned by the native call on both paths, so the out parameter is always
           // set before any check.
           int ret = isX64
                   ? Alloc_x64(out pBarCode)
                   : Alloc_x86(out pBarCode);
           // A nonzero return means the handle must not be used or freed.
           if (ret != 0)
           {
               // There is no valid handle yet, so the message comes from the handle-free lookup.
               throw new TBarCodeException(GetErrorText(ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to destroy the internal structure 
       internal static void Free(IntPtr pBarCode)
       {
           // The handle must come from Alloc and must not be freed twice.
           int ret = isX64
                   ? Free_x64(pBarCode)
                   : Free_x86(pBarCode);
           if (ret != 0)
           {
               // The handle-free lookup is used because the handle is being released and may no
               // longer be valid to query.
               throw new TBarCodeException(GetErrorText(ret), ret, -1);
           }
       }                                     
                                             
       #endregion

       #region Methods for barcode type

       // function to defer from a .Net application to the TBarCode DLL to retrieve the current barcode type
       // of the barcode
       internal static Type GetBCType(IntPtr pBarCode)
       {
           // Getters return the native value with no error check. An invalid handle is not
           // detected here.
           if (isX64)
           {
               return GetBCType_x64(pBarCode);
           }

           return GetBCType_x86(pBarCode);            
       }


       // function to defer from a .Net application to the TBarCode DLL to set the barcode type
       internal static void SetBCType(IntPtr pBarCode, Type type)
       {
           // The type usually needs to be set before the data, check digits and type-specific
           // options, because they depend on it.
           int ret = isX64
                   ? SetBCType_x64(pBarCode, type)
                   : SetBCType_x86(pBarCode, type);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorText(ret), ret, -1);
           }
       }

       #endregion

       #region Methods for check digit

       // function to defer from a .Net application to the TBarCode DLL to get the current check digit set for
       // the barcode
       internal static CheckDigitMethod GetCDMethod(IntPtr pBarCode)
       {
           if (isX64)
           {
               return GetCDMethod_x64(pBarCode);
           }

           return GetCDMethod_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the current check digit set for
       // the barcode
       internal static void SetCDMethod(IntPtr pBarCode, CheckDigitMethod method)
       {
           // The method should be one of the entries GetCDListByType returns for the current type.
           // Other values surface as a nonzero return.
           int ret = isX64
               ? SetCDMethod_x64(pBarCode, method)
               : SetCDMethod_x86(pBarCode, method);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorText(ret), ret, -1);
           }
           
       }


       // function to defer from a .Net application to the TBarCode DLL to get the current (generated) check digit(s)
       // of the barcode as a string
       internal static long GetCheckDigits(IntPtr pBarCode, out string cdText)
       {
           // 4096 characters of capacity, matching the nSize passed below. The two numbers must
           // change together.
           StringBuilder cdTextBuilder = new StringBuilder(4096);
           if (isX64)
           {
               // The return value is used as the number of valid characters in the buffer.
               long ret = GetCheckDigits_x64(pBarCode, cdTextBuilder, 4096);
               // A negative return yields an empty string. Otherwise the first ret characters are
               // kept; for example, ret = 2 keeps the first two characters.
               cdText = ret > -1 ? cdTextBuilder.ToString(0, (int)ret) : String.Empty;
               return ret;
           }
           else
           {
               // Same handling as the x64 path.
               long ret = GetCheckDigits_x86(pBarCode, cdTextBuilder, 4096);
               cdText = ret > -1 ? cdTextBuilder.ToString(0, (int)ret) : String.Empty;
               return ret;
           }
           
       }


       // function to defer from a .Net application to the TBarCode DLL to get the list of available check digits
       // that could be used with the given barcode type
       internal static CheckDigitMethod[] GetCDListByType(Type type)
       {
           // Collects the raw ints before converting them, because the number of entries is known
           // only after the -1 terminator is found.
           List<Int32> l = new List<Int32>();

           // The array is owned by the library and is only read here, never freed.
           IntPtr vArr = isX64
               ? GetCDListByType_x64(type)
               : GetCDListByType_x86(type);
           int i = 0;
           // The loop has no upper bound. It ends only at the -1 terminator, so the native array
           // must always contain one.
           for (i = 0; ; ++i)
           {
               // Elements are 4-byte ints at offsets 0, 4, 8 and so on. The third entry, for
               // example, is read at byte offset 8.
               int nCurrent = Marshal.ReadInt32(vArr, i*sizeof (int));
               // -1 ends the list. If it is the first element, the result is an empty array.
               if (-1 == nCurrent)
               {
                   break;
               }
               l.Add(nCurrent);
           }

           // Each int is cast straight to CheckDigitMethod, so the enum's implicit numbering must
           // match the library's.
           CheckDigitMethod[] arr = new CheckDigitMethod[l.Count];
           for (i = 0; i < l.Count; i++)
           {
               arr[i] = (CheckDigitMethod) l[i];
           }

           return arr;
       }


       // function to defer from a .Net application to the TBarCode DLL to calculate the check digit(s) of the barcode
       // according to the previously selected check digit method and the data that was
       // passed in via the BCSetText function
       internal static void CalcCD(IntPtr pBarCode)
       {
           // Works on the data set through SetText and the method set through SetCDMethod, so both
           // must be set first.
           int ret = isX64
               ? CalcCD_x64(pBarCode)
               : CalcCD_x86(pBarCode);
           if (ret != 0)
           {
               // From here on, failures use GetErrorTextExt with the handle, because a barcode
               // exists and can add detail.
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for generating and drawing

       // function to defer from a .Net application to the TBarCode DLL to build the internal data structures that
       // hold all the graphical informations for the barcode
       internal static void Create(IntPtr pBarCode)
       {
           // Must run after the type, data and options are set. Later changes to those settings
           // are not reflected until Create runs again.
           int ret = isX64
               ? Create_x64(pBarCode)
               : Create_x86(pBarCode);

           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to draw the barcode to a device context
       // within the given rectangular area
       internal static void Draw(
           IntPtr pBarCode,
           IntPtr hDC,
           ref UnsafeNativeMethods.RECT pRect)
       {
           // pRect is passed by reference, so the caller's rectangle is the one the library
           // receives.
           int ret = isX64
                   ? Draw_x64(pBarCode, hDC, ref pRect)
                   : Draw_x86(pBarCode, hDC, ref pRect);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to generate a 
       // image from the barcode
       internal static void SaveImage(
           IntPtr pBarCode,
           string lpszFileName,
           ImageType eImageType,
           int lXSize,
           int lYSize,
           double dXRes,
           double dYRes)
       {
           // lXSize and lYSize are image dimensions, and dXRes and dYRes are resolutions.
           int ret = isX64
                   ? SaveImage_x64(pBarCode, lpszFileName, eImageType, lXSize, lYSize, dXRes, dYRes)
                   : SaveImage_x86(pBarCode, lpszFileName, eImageType, lXSize, lYSize, dXRes, dYRes);

           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for retrieving and setting the text to accompany the generated barcode

       // function to defer from a .Net application to the TBarCode DLL to retrieve the text of
       // the barcode
       internal static string GetText(IntPtr pBarCode) 
       {
           // The native string is copied into a managed string. PtrToStringAuto reads UTF-16 on
           // Windows, which matches the W entry point.
           return Marshal.PtrToStringAuto(isX64
               ? GetTextPtr_x64(pBarCode)
               : GetTextPtr_x86(pBarCode));
       }


       // function to defer from a .Net application to the TBarCode DLL to set the text of the
       // barcode.
       internal static void SetText(IntPtr pBarCode, string szText, int nLen)
       {
           // The string and its character count are passed separately, so nLen must agree with
           // szText.
           int ret = isX64
                   ? SetText_x64(pBarCode, szText, nLen)
                   : SetText_x86(pBarCode, szText, nLen);
           if (ret != 0)
           {
               // Only data errors carry a real position. GetInvalidDataPos is queried right after
               // the failure, while the library still holds it.
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, GetInvalidDataPos(pBarCode));
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to check the text of the
       // barcode, without generating it.
       internal static void Check(IntPtr pBarCode)
       {
           int ret = isX64
                   ? Check_x64(pBarCode)
                   : Check_x86(pBarCode);
           if (ret != 0)
           {
               // Check validates the current text without rebuilding the barcode. A failure
               // reports the invalid position in the same way as SetText.
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, GetInvalidDataPos(pBarCode));
           }
       }

       #endregion

       #region Methods for encoding

       // function to defer from a .Net application to the TBarCode DLL to retrieve the maximum allowed length of
       // the barcode string
       internal static int GetMaxLenOfData(Type type)
       {
           // Takes a type, not a handle, so limits can be queried before data is set.
           return isX64
                  ? GetMaxLenOfData_x64(type)
                  : GetMaxLenOfData_x86(type);
       }
       
       
       // function to defer from a .Net application to the TBarCode DLL to Retrieve default data for the given barcode type.
       internal static string GetDefaultDataByType(Type type)
       {
           // The default data is copied out of memory owned by the library.
           return Marshal.PtrToStringAuto(isX64
               ? GetDefaultDataByTypePtr_x64(type)
               : GetDefaultDataByTypePtr_x86(type));
       } 


       // function to defer from a .Net application to the TBarCode DLL to retrieve the current encoding mode
       // for the barcode.
       internal static EncodingMode GetEncodingMode(IntPtr pBarCode)
       {
           if (isX64)
           {
               return GetEncodingMode_x64(pBarCode);
           }

           return GetEncodingMode_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the current encoding mode for the barcode.
       internal static void SetEncodingMode(IntPtr pBarCode, EncodingMode eMode)
       {
           int ret = isX64
               ? SetEncodingMode_x64(pBarCode, eMode)
               : SetEncodingMode_x86(pBarCode, eMode);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to indicate which code page is 
       // used when encoding
       internal static CodePage GetCodePage(IntPtr pBarCode)
       {
           if (isX64)
           {
               return GetCodePage_x64(pBarCode);
           }

           return GetCodePage_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to indicate which custom code page
       // is used when the code page is set to Custom.
       internal static uint GetCodePageCustom(IntPtr pBarCode)
       {
           if (isX64)
           {
               return GetCodePageCustom_x64(pBarCode);
           }

           return GetCodePageCustom_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the current code page to be used when
       // data is encoded.
       internal static void SetCodePage(IntPtr pBarCode, CodePage eCodePage)
       {
           int ret = isX64
               ? SetCodePage_x64(pBarCode, eCodePage)
               : SetCodePage_x86(pBarCode, eCodePage);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to set the custom code page to be
       // used while the barcode is being encoded. 
       internal static void SetCodePageCustom(IntPtr pBarCode, UInt32 nCodePage)
       {
           // Only takes effect while the code page is Custom.
           int ret = isX64
               ? SetCodePageCustom_x64(pBarCode, nCodePage)
               : SetCodePageCustom_x86(pBarCode, nCodePage);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }
       #endregion

       #region Methods for doing callback from a .Net application

       // function to defer from a .Net application to the TBarCode DLL to draw a barcode with callback.
       // Application should set the callbacks before calling
       // this function
       internal static void DrawCB(
           IntPtr pBarCode,
           IntPtr hDC,
           ref UnsafeNativeMethods.RECT pRect)
       {
           // Output goes through the callbacks set on the handle, so they must be registered
           // first, for example with SetFuncDrawBar.
           int ret = isX64
                   ? DrawCB_x64(pBarCode, hDC, ref pRect)
                   : DrawCB_x86(pBarCode, hDC, ref pRect);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to get the callback function for drawing a row
       internal static DrawRowCallback GetFuncDrawRow(IntPtr pBarCode)
       {
           // The marshaller wraps the native pointer in a delegate. The result is not necessarily
           // the same object passed to SetFuncDrawRow.
           return isX64
                  ? GetFuncDrawRow_x64(pBarCode)
                  : GetFuncDrawRow_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the callback to be called to draw
       // a row
       internal static void SetFuncDrawRow(IntPtr pBarCode, DrawRowCallback fn)
       {
           // The library keeps only a function pointer. The caller must keep fn referenced for as
           // long as the handle may draw with it.
           int ret = isX64
               ? SetFuncDrawRow_x64(pBarCode, fn)
               : SetFuncDrawRow_x86(pBarCode, fn);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to get the callback function for drawing
       // the bar
       internal static DrawBarCallback GetFuncDrawBar(IntPtr pBarCode)
       {
           return isX64
                  ? GetFuncDrawBar_x64(pBarCode)
                  : GetFuncDrawBar_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the callback to be called to draw
       // the bars
       internal static void SetFuncDrawBar(IntPtr pBarCode, DrawBarCallback fn)
       {
           // The same lifetime rule applies: fn must stay referenced while the library can call
           // it.
           int ret = isX64
               ? SetFuncDrawBar_x64(pBarCode, fn)
               : SetFuncDrawBar_x86(pBarCode, fn);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to get the callback to be called to
       // draw the text.                 
       internal static DrawTextCallback GetFuncDrawText(IntPtr pBarCode)
       {
           return isX64
                  ? GetFuncDrawText_x64(pBarCode)
                  : GetFuncDrawText_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the callback to be called to draw
       // the text.                 
       internal static void SetFuncDrawText(IntPtr pBarCode, DrawTextCallback fn)
       {
           // The same lifetime rule applies to the text callback.
           int ret = isX64
               ? SetFuncDrawText_x64(pBarCode, fn)
               : SetFuncDrawText_x86(pBarCode, fn);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to retrieve the meta data
       internal static string GetMetaData(IntPtr pBarCode)
       {
           return Marshal.PtrToStringAuto(isX64
               ? GetMetaDataPtr_x64(pBarCode)
               : GetMetaDataPtr_x86(pBarCode));
       }


       // function to defer from a .Net application to the TBarCode DLL to get the callback function for drawing the
       // ring.
       internal static DrawRingCallback GetFuncDrawRing(IntPtr pBarCode)
       {
           return isX64
               ? GetFuncDrawRing_x64(pBarCode)
                : GetFuncDrawRing_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the callback to be called to draw
       // the Maxicode ring.
       internal static void SetFuncDrawRing(IntPtr pBarCode, DrawRingCallback fn)
       {
           // Used only for Maxicode. The same lifetime rule applies.
           int ret = isX64
               ? SetFuncDrawRing_x64(pBarCode, fn)
               : SetFuncDrawRing_x86(pBarCode, fn);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to get the callback function for drawing
       // the hexagon.
       internal static DrawHexagonCallback GetFuncDrawHexagon(IntPtr pBarCode)
       {
           return isX64
               ? GetFuncDrawHexagon_x64(pBarCode)
               : GetFuncDrawHexagon_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set the callback to be called to
       // draw the Maxicode hexagon.
       internal static void SetFuncDrawHexagon(IntPtr pBarCode, DrawHexagonCallback fn)
       {
           // Used only for Maxicode. The same lifetime rule applies.
           int ret = isX64
               ? SetFuncDrawHexagon_x64(pBarCode, fn)
               : SetFuncDrawHexagon_x86(pBarCode, fn);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to retrieve additional data that was set with
       // BCSetCBData
       internal static IntPtr GetCBData(IntPtr pBarCode)
       {
           // Returns the pointer stored by SetCBData unchanged.
           return isX64
                  ? GetCBData_x64(pBarCode)
                  : GetCBData_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to set additional data, which would
       // be passed back with each callback
       internal static void SetCBData(IntPtr pBarCode, IntPtr pData)
       {
           // The native setter returns nothing, so there is no failure path and no exception.
           if (isX64)
           {
               SetCBData_x64(pBarCode, pData);
           }
           else
           {
               // pData is stored and passed back as customData on each callback. The library does
               // not read it.
               SetCBData_x86(pBarCode, pData);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // get a string representing the bar to space ratios
       internal static string GetRatio(IntPtr pBarCode) 
       {
           // Copies the UTF-16 ratio string returned by the W entry point.
           return Marshal.PtrToStringAuto(isX64 
            ? GetRatioPtr_x64(pBarCode) 
            : GetRatioPtr_x86(pBarCode));
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve a string describing the allowed bar to space ratios
       internal static string GetRatioHint(Type type)
       {
           // Must stay PtrToStringAnsi, because BCGetRatioHint is imported as an ANSI function.
           // Reading it as UTF-16 would pair bytes into the wrong characters.
           return Marshal.PtrToStringAnsi(isX64
               ? GetRatioHintPtr_x64(type)
               : GetRatioHintPtr_x86(type));
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the quiet zone
       internal static void SetQuietZone(
           IntPtr pBarCode,
           ref RECTD prQuietZone,
           MUnit eQZMUnit)
       {
           // The four sides are interpreted in eQZMUnit, for example MUnit.MM for millimeters.
           int ret = isX64
               ? SetQuietZone_x64(pBarCode, ref prQuietZone, eQZMUnit)
               : SetQuietZone_x86(pBarCode, ref prQuietZone, eQZMUnit);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the quiet zone rectangle structure
       internal static RECTD GetQuietZone(IntPtr pBarCode)
       {
           // PtrToStructure copies the 32-byte RECTD out of native memory. The returned struct is
           // independent of the handle's later changes.
           return
               (RECTD)
               Marshal.PtrToStructure(isX64
                                      ? GetQuietZonePtr_x64(pBarCode)
                                      : GetQuietZonePtr_x86(pBarCode), typeof (RECTD));      
       }
       

       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the quiet zone measurement unit
       internal static MUnit GetQuietZoneUnit(IntPtr pBarCode)
       {
           // Gives the unit in which the sides returned by GetQuietZone are expressed.
           if (isX64)
           {
               return GetQuietZoneUnit_x64(pBarCode);    
           }

           return GetQuietZoneUnit_x86(pBarCode);
       }

       #endregion

       #region Methods for font handling

       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the logical font structure
       internal static UnsafeNativeMethods.LOGFONT GetLogFont(IntPtr pBarCode)
       {
           // Copies the native LOGFONT into a managed struct. The layout of
           // UnsafeNativeMethods.LOGFONT must match the native structure.
           return 
               (UnsafeNativeMethods.LOGFONT)
               Marshal.PtrToStructure(isX64 
               ? GetLogFontPtr_x64(pBarCode) 
               : GetLogFontPtr_x86(pBarCode), 
               typeof (UnsafeNativeMethods.LOGFONT));

       }

       
       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the current font that is used to print the text
       internal static string GetFontName(IntPtr pBarCode)
       {
           // Copies the UTF-16 font name.
           return Marshal.PtrToStringAuto(isX64
               ? GetFontNamePtr_x64(pBarCode)
               : GetFontNamePtr_x86(pBarCode));
       }

       
       // function to defer from a .Net application to the TBarCode DLL to 
       // set the current font that is used to print the text
       internal static void SetFontName(IntPtr pBarCode, string szName)
       {
           int ret = isX64
               ? SetFontName_x64(pBarCode, szName)
               : SetFontName_x86(pBarCode, szName);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the current font size that will be used to print out the text
       internal static int GetFontHeight(IntPtr pBarCode)
       {
           // Returned unchanged, in the library's unit.
           return isX64
                  ? GetFontHeight_x64(pBarCode)
                  : GetFontHeight_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the font size that will be used to print out the text
       internal static void SetFontHeight(IntPtr pBarCode, int nHeight)
       {
           int ret = isX64
               ? SetFontHeight_x64(pBarCode, nHeight)
               : SetFontHeight_x86(pBarCode, nHeight);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // control the printing of the human readable text
       internal static void SetPrintText(IntPtr pBarCode, bool bReadable, bool bAbove)
       {
           // Both flags are set together. bAbove matters only when bReadable is true.
           int ret = isX64
               ? SetPrintText_x64(pBarCode, bReadable, bAbove)
               : SetPrintText_x86(pBarCode, bReadable, bAbove);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // determine whether the text will be printed above the barcode
       internal static bool GetTextAbove(IntPtr pBarCode)
       {
           return
               isX64
               ? GetTextAbove_x64(pBarCode)
               : GetTextAbove_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // determine whether the text will be printed or not
       internal static bool GetPrintText(IntPtr pBarCode)
       {
           return 
               isX64
               ? GetPrintText_x64(pBarCode)
               : GetPrintText_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // determine the distance between the text and the barcode
       internal static int GetTextDist(IntPtr pBarCode)
       {
           return
               isX64
               ? GetTextDist_x64(pBarCode)
               : GetTextDist_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the distance between the text and the barcode
       internal static void SetTextDist(IntPtr pBarCode, int nTextDist)
       {
           int ret = isX64
               ? SetTextDist_x64(pBarCode, nTextDist)
               : SetTextDist_x86(pBarCode, nTextDist);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the text alignment. Whether it shall be left, center, or right aligned
       internal static Align GetTextAlignment(IntPtr pBarCode)
       {
           return
               isX64
               ? GetTextAlignment_x64(pBarCode)
               : GetTextAlignment_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the text alignment. Whether it shall be left, center, or right aligned
       internal static void SetTextAlignment(IntPtr pBarCode, Align eAlign)
       {
           int ret = isX64
               ? SetTextAlignment_x64(pBarCode, eAlign)
               : SetTextAlignment_x86(pBarCode, eAlign);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }       

       #endregion

       #region Methods for size and dimensions

       // function to defer from a .Net application to the TBarCode DLL to
       // get the number of rows for a 2d barcode
       internal static int Get2D_XRows(IntPtr pBarCode)
       {
           // Only meaningful for 2D symbologies.
           return 
               isX64
               ? Get2D_XRows_x64(pBarCode)
               : Get2D_XRows_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to
       // get the number of columns for a 2d barcode
       internal static int Get2D_XCols(IntPtr pBarCode)
       {
           return
               isX64
               ? Get2D_XCols_x64(pBarCode)
               : Get2D_XCols_x86(pBarCode);
       }


       // get the number of modules of a barcode 
       internal static double GetCountModules(IntPtr pBarCode)
       {
           // A double, as returned by the library.
           return
               isX64
               ? GetCountModules_x64(pBarCode)
               : GetCountModules_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the number of rows of the barcode
       internal static int GetCountRows(IntPtr pBarCode)
       {
           return
               isX64
               ? GetCountRows_x64(pBarCode)
               : GetCountRows_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the effective width of a barcode module in the given measurement unit
       internal static double GetModuleWidth(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit)
       {
           // The result depends on both pRect and hDC, because the library computes it for that
           // drawing context.
           return
               isX64
               ? GetModuleWidth_x64(pBarCode, ref pRect, hDC, eUnit)
               : GetModuleWidth_x86(pBarCode, ref pRect, hDC, eUnit);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the effective width of the barcode in the given measurement unit
       internal static double GetBarcodeWidth(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit)
       {
           return
               isX64
               ? GetBarcodeWidth_x64(pBarCode, ref pRect, hDC, eUnit)
               : GetBarcodeWidth_x86(pBarCode, ref pRect, hDC, eUnit);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the effective height of the barcode in the given measurement unit
       internal static double GetBarcodeHeight(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit)
       {
           return
               isX64
               ? GetBarcodeHeight_x64(pBarCode, ref pRect, hDC, eUnit)
               : GetBarcodeHeight_x86(pBarCode, ref pRect, hDC, eUnit);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the effective size of the barcode in the given measurement unit
       internal static void GetBarcodeSize(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit,
           ref double pdWidth,
           ref double pdHeight)
       {
           // On success, pdWidth and pdHeight hold the size in eUnit. On failure an exception is
           // thrown, and the values must not be used.
           int ret = isX64
               ? GetBarcodeSize_x64(pBarCode, ref pRect, hDC, eUnit, ref pdWidth, ref pdHeight)
               : GetBarcodeSize_x86(pBarCode, ref pRect, hDC, eUnit, ref pdWidth, ref pdHeight);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the height of the text area in the given measurement unit
       internal static double GetTextAreaHeight(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           IntPtr hDC,
           MUnit eUnit)
       {
           return
               isX64
               ? GetTextAreaHeight_x64(pBarCode, ref pRect, hDC, eUnit)
               : GetTextAreaHeight_x86(pBarCode, ref pRect, hDC, eUnit);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the optimal bitmap size for the current barcode
       internal static void GetOptimalBitmapSize(
           IntPtr pBarCode,
           ref UnsafeNativeMethods.RECT pRect,
           int nScaleX,
           int nScaleY)
       {
           // On success, pRect holds the computed size and the caller reads it from its ref
           // argument.
           int ret = isX64
               ? GetOptimalBitmapSize_x64(pBarCode, ref pRect, nScaleX, nScaleY)
               : GetOptimalBitmapSize_x86(pBarCode, ref pRect, nScaleX, nScaleY);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for the module width

       // function to defer from a .Net application to the TBarCode DLL to 
       // return the module width of a barcode as string
       internal static string GetModWidthString(IntPtr pBarCode)
       {
           // Text form of the module width. It is copied from memory owned by the library.
           return Marshal.PtrToStringAuto(isX64
                   ? GetModWidthPtr_x64(pBarCode)
                   : GetModWidthPtr_x86(pBarCode));
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the module width of a barcode as string
       internal static void SetModWidth(IntPtr pBarCode, string szModWidth)
       {
           // String overload. Resolves to the BCSetModWidthW import because the argument is a
           // string.
           int ret = isX64
                   ? SetModWidth_x64(pBarCode, szModWidth)
                   : SetModWidth_x86(pBarCode, szModWidth);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // return the module width of a barcode as number
       internal static double GetModWidth(IntPtr pBarCode)
       {
           return isX64 
               ? GetModWidth_x64(pBarCode)
               : GetModWidth_x86(pBarCode); 
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the module width of a barcode as number
       internal static void SetModWidth(IntPtr pBarCode, double moduleWidth)
       {
           // Numeric overload. Resolves to the BCSetModWidthN import because the argument is a
           // double.
           int ret = isX64
                   ? SetModWidth_x64(pBarCode, moduleWidth)
                   : SetModWidth_x86(pBarCode, moduleWidth);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for the DPI and Dot sizes

       // function to defer from a .Net application to the TBarCode DLL to 
       // determine whether the resolutions (dpi) are taken from the device context
       // or from the values that have been passed in via the set function       
       internal static bool GetIgnoreDpiFromDC(IntPtr pBarCode)
       {
           return isX64
               ? GetIgnoreDpiFromDC_x64(pBarCode)
               : GetIgnoreDpiFromDC_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set whether the resolutions (dpi) of the device context are ignored
       internal static void SetIgnoreDpiFromDC(IntPtr pBarCode, bool bIgnore)
       {
           // Decides whether SetDPI values or the device-context resolution is used.
           int ret = isX64
                   ? SetIgnoreDpiFromDC_x64(pBarCode, bIgnore)
                   : SetIgnoreDpiFromDC_x86(pBarCode, bIgnore);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the horizontal resolution (dpi)
       internal static double GetDPIHorz(IntPtr pBarCode)
       {
           return
               isX64
               ? GetDPIHorz_x64(pBarCode)
               : GetDPIHorz_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the vertical resolution (dpi)
       internal static double GetDPIVert(IntPtr pBarCode)
       {
           return
               isX64
               ? GetDPIVert_x64(pBarCode)
               : GetDPIVert_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the horizontal and vertical resolutions (dpi)
       internal static void SetDPI(IntPtr pBarCode, double dDPIHorz, double dDPIVert)
       {
           // Both axes are set in one call, for example 300 and 300 for a square 300 dpi output.
           int ret = isX64
               ? SetDPI_x64(pBarCode, dDPIHorz, dDPIVert)
               : SetDPI_x86(pBarCode, dDPIHorz, dDPIVert);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for Size Mode

       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the current mode used to compute output scale of the barcode.
       internal static SizeMode GetSizeMode(IntPtr pBarCode)
       {
           return isX64
               ? GetSizeMode_x64(pBarCode)
               : GetSizeMode_x86(pBarCode);
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the mode used to compute output scale of the barcode.
       internal static void SetSizeMode(IntPtr pBarCode, SizeMode mode)
       {
           // Passes any SizeMode, including Default (-1), unchanged.
           int ret = isX64
               ? SetSizeMode_x64(pBarCode, mode)
               : SetSizeMode_x86(pBarCode, mode);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods for Error handling
       
       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve a textual description for the given error code from the language library
       internal static string GetErrorText(int eCode)
       {
           // 4096 characters of capacity, matching the nSize argument below. The two must stay
           // equal, or the library could write past the buffer.
           StringBuilder sb = new StringBuilder(4096);
           if (isX64)
           {
               GetErrorText_x64(eCode, sb, 4096);
           }
           else
           {
               GetErrorText_x86(eCode, sb, 4096);
           }

           // The library writes a null-terminated string. ToString returns the characters before
           // the terminator.
           return sb.ToString();
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve a textual description for the given error code from the language library
       // this function also considers the barcode itself, which may return additional information
       internal static string GetErrorTextExt(IntPtr pBarCode, int eCode)
       {
           // Same buffer size rule as GetErrorText: capacity and nSize stay equal at 4096.
           StringBuilder sb = new StringBuilder(4096);

           if (isX64)
           {
               GetErrorTextExt_x64(pBarCode, eCode, sb, 4096);
           }
           else
           {
               GetErrorTextExt_x86(pBarCode, eCode, sb, 4096);
           }

           // The text may include detail specific to this barcode, beyond the generic message.
           return sb.ToString();
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // retrieve the position of the invalid data
       internal static int GetInvalidDataPos(IntPtr pBarCode)
       {
           // Returned unchanged. It is meaningful only after a data error.
           return
               isX64
               ? GetInvalidDataPos_x64(pBarCode)
               : GetInvalidDataPos_x86(pBarCode);
       }

       #endregion

       #region Methods specific to Data Matrix (BCGetType = cbt_DataMatrix)

       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets the size of the DataMatrix symbol. 
       internal static void Set_DM_Size(IntPtr pBarCode, DMSizes eSize)
       {
           // Applies only while the type is DataMatrix. Extension sizes need
           // Set_DM_Rectangular(true) as well.
           int ret = isX64
               ? Set_DM_Size_x64(pBarCode, eSize)
               : Set_DM_Size_x86(pBarCode, eSize);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       // function to defer from a .Net application to the TBarCode DLL to 
       // Check whether the bar code is rectangular or not.
       internal static bool Get_DM_Rectangular(IntPtr pBarCode)
       {
           return
               isX64
               ? Get_DM_Rectangular_x64(pBarCode)
               : Get_DM_Rectangular_x86(pBarCode);
       }

       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets whether to use rectangular bar codes while generating a DataMatrix symbol. 
       // For below symbols, please make sure pass true as the value to that function
       //    RectangularExtensionSymbol_8x48   
       //    RectangularExtensionSymbol_8x64   
       //    RectangularExtensionSymbol_12x64  
       //    RectangularExtensionSymbol_16x64  
       //    RectangularExtensionSymbol_24x32  
       //    RectangularExtensionSymbol_24x36  
       //    RectangularExtensionSymbol_24x48  
       //    RectangularExtensionSymbol_24x64  
       //    RectangularExtensionSymbol_26x32  
       //    RectangularExtensionSymbol_26x40  
       //    RectangularExtensionSymbol_26x48  
       //    RectangularExtensionSymbol_26x64 
       internal static void Set_DM_Rectangular(
           IntPtr pBarCode,
           bool bRect)
       {
           // bRect is marshalled as a 4-byte BOOL.
           int ret = isX64
               ? Set_DM_Rectangular_x64(pBarCode, bRect)
               : Set_DM_Rectangular_x86(pBarCode, bRect);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion
       #region Methods specific to QR Code (BCGetType = cbt_QRCode)

       // function to defer from a .Net application to the TBarCode DLL to 
       // set the error correction level
       internal static void Set_QR_ECLevel(IntPtr pBarCode, QRECLevel eECLevel)
       {
           // Applies to QR code types.
           int ret = isX64
               ? Set_QR_ECLevel_x64(pBarCode, eECLevel)
               : Set_QR_ECLevel_x86(pBarCode, eECLevel);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion

       #region Methods specific to PDF417 (BCGetType = cbt_PDF417, cbt_PDF417Trunc, cbt_MicroPDF417)

       // function to defer from a .Net application to the TBarCode DLL to 
       // set the PDF417 error level.
       internal static void Set_PDF417_ECLevel(IntPtr pBarCode, int nLevel)
       {
           // The level is passed as a raw integer. Range checking is left to the library, which
           // reports it through ret.
           int ret = isX64
               ? Set_PDF417_ECLevel_x64(pBarCode, nLevel)
               : Set_PDF417_ECLevel_x86(pBarCode, nLevel);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the PDF417 or MicroPDF417 rows setting.
       internal static void Set_PDF417_Rows(IntPtr pBarCode, int nRows)
       {
           int ret = isX64
               ? Set_PDF417_Rows_x64(pBarCode, nRows)
               : Set_PDF417_Rows_x86(pBarCode, nRows);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // set the PDF417 or MicroPDF417 column (codewords per row) setting. 
       internal static void Set_PDF417_Columns(IntPtr pBarCode, int nColumns)
       {
           int ret = isX64
               ? Set_PDF417_Columns_x64(pBarCode, nColumns)
               : Set_PDF417_Columns_x86(pBarCode, nColumns);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion
       #region Methods specific to Aztec (BCGetType = cbt_Aztec)

       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets the error correction by factor passed       
       internal static void Set_Aztec_ErrorCorrection(IntPtr pBarCode, int nErrorCorrection)
       {
           // The factor is passed as a raw integer. Range checking is left to the library, which
           // reports it through ret.
           int ret = isX64
               ? Set_Aztec_ErrorCorrection_x64(pBarCode, nErrorCorrection)
               : Set_Aztec_ErrorCorrection_x86(pBarCode, nErrorCorrection);

           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       
       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets the size of the Aztec symbol.        
       internal static void Set_Aztec_Size(IntPtr pBarCode, AztecSizes eSize)
       {
           int ret = isX64
               ? Set_Aztec_Size_x64(pBarCode, eSize)
               : Set_Aztec_Size_x86(pBarCode, eSize);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets whether to enforce binary encoding of passed data while generating a Aztec symbol. 
       internal static void Set_Aztec_EnforceBinaryEncoding(IntPtr pBarCode, bool bEnforceBinary)
       {
           int ret = isX64
               ? Set_Aztec_EnforceBinaryEncoding_x64(pBarCode, bEnforceBinary)
               : Set_Aztec_EnforceBinaryEncoding_x86(pBarCode, bEnforceBinary);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }


       // function to defer from a .Net application to the TBarCode DLL to 
       // Sets whether to generate a Rune symbol.
       internal static void Set_Aztec_RuneMode(IntPtr pBarCode, bool bRuneMode)
       {
           int ret = isX64
               ? Set_Aztec_RuneMode_x64(pBarCode, bRuneMode)
               : Set_Aztec_RuneMode_x86(pBarCode, bRuneMode);
           if (ret != 0)
           {
               throw new TBarCodeException(GetErrorTextExt(pBarCode, ret), ret, -1);
           }
       }

       #endregion
       #endregion

       // Non Native Methods

       #region Measurement unit conversions

       /// <summary>
       /// Converts meters to points.
       /// </summary>
       internal static double ConvertMetersToPoints(double meters)
       {
           // 39.37007874015748 inches per meter times 72 points per inch. For example, 1 m gives
           // about 2834.65 points.
           return meters * 39.37007874015748 * 72;
       }

       /// <summary>
       /// Converts millimeters to points.
       /// </summary>
       internal static double ConvertMillimetersToPoints(double millimeters)
       {
           // 0.03937007874015748 inches per millimeter times 72 points per inch. For example, 25.4
           // mm gives exactly 72 points, and 1 mm about 2.8346 points.
           return millimeters * 0.03937007874015748 * 72;
       }

       #endregion
    }
}
