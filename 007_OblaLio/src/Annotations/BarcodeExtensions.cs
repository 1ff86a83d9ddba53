/*
 * Turns barcode settings held as enum values into text for display. A set of Name extension
 * methods maps barcode types, check digit methods, DataMatrix and Aztec symbol sizes, QR Code and
 * PDF417 error correction levels and code pages to strings read from the Resources class.
 * ValidCharacters gives a short description of which input characters a barcode type accepts.
 * Every method is one stateless switch, so the methods can be called in any order and do not
 * depend on one another. A value with no case of its own, including an integer cast to the enum
 * that matches no member, falls to a default branch that returns a fallback string. Nothing here
 * checks, encodes or renders barcode data; the results are only labels and hints.
 */
using System;
using System.Text;
using OblaLio.Properties;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Static class of extension methods, so callers write value.Name() or type.ValidCharacters()
    /// on the enum value itself. Every Name overload takes a different enum type, which is how the
    /// compiler picks the right one.
    /// </summary>
    public static class BarcodeExtensions
    {
        /// <summary>
        /// Returns the display name of a barcode type by looking up one resource string per listed
        /// member. Only 23 members have a case here, while ValidCharacters handles many more, so
        /// most members fall through to the none text. For example, BarcodeType.Code128A returns
        /// BarcodeTypeCode128A, but plain BarcodeType.Code128 has no case and returns
        /// BarcodeTypeNone. A new member that needs its own name must get a case and a matching
        /// resource entry.
        /// </summary>
        public static string Name(this BarcodeType type)
        {
            switch (type)
            {
                case BarcodeType.Code11:
                    return Resources.BarcodeTypeCode11;
                case BarcodeType.Code2OF5:
                    return Resources.BarcodeTypeCode2OF5;
                case BarcodeType.Code2OF5IL:
                    return Resources.BarcodeTypeCode2OF5IL;
                case BarcodeType.Code3OF9:
                    return Resources.BarcodeTypeCode3OF9;
                case BarcodeType.CodaBar2:
                    return Resources.BarcodeTypeCodaBar2;
                case BarcodeType.Code9OF3:
                    return Resources.BarcodeTypeCode9OF3;
                case BarcodeType.Code128A:
                    return Resources.BarcodeTypeCode128A;
                case BarcodeType.Code128B:
                    return Resources.BarcodeTypeCode128B;
                case BarcodeType.Code128C:
                    return Resources.BarcodeTypeCode128C;
                case BarcodeType.EAN8:
                    return Resources.BarcodeTypeEAN8;
                case BarcodeType.EAN13:
                    return Resources.BarcodeTypeEAN13;
                case BarcodeType.EAN14:
                    return Resources.BarcodeTypeEAN14;
                case BarcodeType.EAN128:
                    return Resources.BarcodeTypeEAN128;
                case BarcodeType.UPCA:
                    return Resources.BarcodeTypeUPCA;
                case BarcodeType.UPCE:
                    return Resources.BarcodeTypeUPCE;
                case BarcodeType.ISBN13:
                    return Resources.BarcodeTypeISBN13;
                case BarcodeType.ISMN:
                    return Resources.BarcodeTypeISMN;
                case BarcodeType.ISSN:
                    return Resources.BarcodeTypeISSN;
                case BarcodeType.LOGMARS:
                    return Resources.BarcodeTypeLOGMARS;
                case BarcodeType.VIN:
                    return Resources.BarcodeTypeVIN;
                case BarcodeType.DataMatrix:
                    return Resources.BarcodeTypeDataMatrix;
                case BarcodeType.PDF417:
                    return Resources.BarcodeTypePDF417;
                case BarcodeType.QRCode:
                    return Resources.BarcodeTypeQRCode;
                case BarcodeType.Aztec:
                    return Resources.BarcodeTypeAztec;
                // Reached for every member not listed above, such as Code128, EAN8P2, UPC12 or the
                // postal types, and for any integer cast to BarcodeType that matches no member.
                // The caller gets the same text in all these cases, so it cannot tell them apart
                // from an explicit "no type".
                default:
                    return Resources.BarcodeTypeNone;
            }
        }

        /// <summary>
        /// Returns the display name of a check digit method, with one resource string per listed
        /// member. Any value with no case, including an undefined cast integer, gets the fallback
        /// text from the default branch at the end.
        /// </summary>
        public static string Name(this CheckDigitMethod checkDigitMethod)
        {
            switch (checkDigitMethod)
            {
                case CheckDigitMethod.Standard: return Resources.BarcodeCheckDigitMethodStandard;
                case CheckDigitMethod.Mod10: return Resources.BarcodeCheckDigitMethodMod10;
                case CheckDigitMethod.Mod43: return Resources.BarcodeCheckDigitMethodMod43;
                case CheckDigitMethod.Mod47_2: return Resources.BarcodeCheckDigitMethodMod47_2;
                case CheckDigitMethod.DPLeit: return Resources.BarcodeCheckDigitMethodDPLeit;
                case CheckDigitMethod.DPIdent: return Resources.BarcodeCheckDigitMethodDPIdent;
                case CheckDigitMethod.Code11_1: return Resources.BarcodeCheckDigitMethodCode11_1;
                case CheckDigitMethod.Code11_2: return Resources.BarcodeCheckDigitMethodCode11_2;
                case CheckDigitMethod.USPSPostnet: return Resources.BarcodeCheckDigitMethodUSPSPostnet;
                case CheckDigitMethod.MSI_1: return Resources.BarcodeCheckDigitMethodMSI_1;
                case CheckDigitMethod.MSI_2: return Resources.BarcodeCheckDigitMethodMSI_2;
                case CheckDigitMethod.Plessey: return Resources.BarcodeCheckDigitMethodPlessey;
                case CheckDigitMethod.EAN8: return Resources.BarcodeCheckDigitMethodEAN8;
                case CheckDigitMethod.EAN13: return Resources.BarcodeCheckDigitMethodEAN13;
                case CheckDigitMethod.UPCA: return Resources.BarcodeCheckDigitMethodUPCA;
                case CheckDigitMethod.UPCE: return Resources.BarcodeCheckDigitMethodUPCE;
                case CheckDigitMethod.EAN128: return Resources.BarcodeCheckDigitMethodEAN128;
                case CheckDigitMethod.Code128: return Resources.BarcodeCheckDigitMethodCode128;
                case CheckDigitMethod.RM4SCC: return Resources.BarcodeCheckDigitMethodRM4SCC;
                case CheckDigitMethod.PZN: return Resources.BarcodeCheckDigitMethodPZN;
                case CheckDigitMethod.Mod11W7: return Resources.BarcodeCheckDigitMethodMod11W7;
                case CheckDigitMethod.EAN14: return Resources.BarcodeCheckDigitMethodEAN14;
                case CheckDigitMethod.Mod10Kor: return Resources.BarcodeCheckDigitMethodMod10Kor;
                case CheckDigitMethod.Mod10Pla: return Resources.BarcodeCheckDigitMethodMod10Pla;
                case CheckDigitMethod.Mod10ItlPst25: return Resources.BarcodeCheckDigitMethodMod10ItlPst25;
                case CheckDigitMethod.Mod36: return Resources.BarcodeCheckDigitMethodMod36;
                case CheckDigitMethod.Mod16: return Resources.BarcodeCheckDigitMethodMod16;
                case CheckDigitMethod.Mod10Luhn: return Resources.BarcodeCheckDigitMethodMod10Luhn;
                case CheckDigitMethod.VIN: return Resources.BarcodeCheckDigitMethodVIN;
                case CheckDigitMethod.Mod10LuhnRev: return Resources.BarcodeCheckDigitMethodMod10LuhnRev;
                case CheckDigitMethod.Mod23PPSN: return Resources.BarcodeCheckDigitMethodMod23PPSN;
                case CheckDigitMethod.Mod10IMPackage: return Resources.BarcodeCheckDigitMethodMod10IMPackage;
                case CheckDigitMethod.Mod11W10: return Resources.BarcodeCheckDigitMethodMod11W10;
                // The resource read for SwedishPostal is the one named BarcodeCheckDigitMethodUPU.
                // Editing that resource entry therefore changes the text shown for this member.
                case CheckDigitMethod.SwedishPostal: return Resources.BarcodeCheckDigitMethodUPU;
                case CheckDigitMethod.Mod11W9: return Resources.BarcodeCheckDigitMethodMod11W9;
                case CheckDigitMethod.Mod37WP2: return Resources.BarcodeCheckDigitMethodMod37WP2;
                // Reads the resource under the name exactly as spelled here. If that resource
                // entry is renamed, this line must change with it, or the project will not
                // compile.
                default: return Resources.BacrodeCheckDigitMethodNone;
            }
        }

        /// <summary>
        /// Returns the display name of a DataMatrix symbol size. The cases fall into three groups:
        /// square sizes from 10x10 to 144x144, the standard rectangular sizes, and the rectangular
        /// extension sizes. For example, RectangularExtensionSymbol_24x48 returns
        /// BarcodeDataMatrixSizeRectangularExtensionSymbol_24x48. Any other value returns
        /// BarcodeDataMatrixSizeDefault.
        /// </summary>
        public static string Name(this DataMatrixSize size)
        {
            switch (size)
            {
                // Square Symbols   
                case DataMatrixSize.SquareSymbol_10x10: return Resources.BarcodeDataMatrixSizeSquareSymbol_10x10;
                case DataMatrixSize.SquareSymbol_12x12: return Resources.BarcodeDataMatrixSizeSquareSymbol_12x12;
                case DataMatrixSize.SquareSymbol_14x14: return Resources.BarcodeDataMatrixSizeSquareSymbol_14x14;
                case DataMatrixSize.SquareSymbol_16x16: return Resources.BarcodeDataMatrixSizeSquareSymbol_16x16;
                case DataMatrixSize.SquareSymbol_18x18: return Resources.BarcodeDataMatrixSizeSquareSymbol_18x18;
                case DataMatrixSize.SquareSymbol_20x20: return Resources.BarcodeDataMatrixSizeSquareSymbol_20x20;
                case DataMatrixSize.SquareSymbol_22x22: return Resources.BarcodeDataMatrixSizeSquareSymbol_22x22;
                case DataMatrixSize.SquareSymbol_24x24: return Resources.BarcodeDataMatrixSizeSquareSymbol_24x24;
                case DataMatrixSize.SquareSymbol_26x26: return Resources.BarcodeDataMatrixSizeSquareSymbol_26x26;
                case DataMatrixSize.SquareSymbol_32x32: return Resources.BarcodeDataMatrixSizeSquareSymbol_32x32;
                case DataMatrixSize.SquareSymbol_36x36: return Resources.BarcodeDataMatrixSizeSquareSymbol_36x36;
                case DataMatrixSize.SquareSymbol_40x40: return Resources.BarcodeDataMatrixSizeSquareSymbol_40x40;
                case DataMatrixSize.SquareSymbol_44x44: return Resources.BarcodeDataMatrixSizeSquareSymbol_44x44;
                case DataMatrixSize.SquareSymbol_48x48: return Resources.BarcodeDataMatrixSizeSquareSymbol_48x48;
                case DataMatrixSize.SquareSymbol_52x52: return Resources.BarcodeDataMatrixSizeSquareSymbol_52x52;
                case DataMatrixSize.SquareSymbol_64x64: return Resources.BarcodeDataMatrixSizeSquareSymbol_64x64;
                case DataMatrixSize.SquareSymbol_72x72: return Resources.BarcodeDataMatrixSizeSquareSymbol_72x72;
                case DataMatrixSize.SquareSymbol_80x80: return Resources.BarcodeDataMatrixSizeSquareSymbol_80x80;
                case DataMatrixSize.SquareSymbol_88x88: return Resources.BarcodeDataMatrixSizeSquareSymbol_88x88;
                case DataMatrixSize.SquareSymbol_96x96: return Resources.BarcodeDataMatrixSizeSquareSymbol_96x96;
                case DataMatrixSize.SquareSymbol_104x104: return Resources.BarcodeDataMatrixSizeSquareSymbol_104x104;
                case DataMatrixSize.SquareSymbol_120x120: return Resources.BarcodeDataMatrixSizeSquareSymbol_120x120;
                case DataMatrixSize.SquareSymbol_132x132: return Resources.BarcodeDataMatrixSizeSquareSymbol_132x132;
                case DataMatrixSize.SquareSymbol_144x144: return Resources.BarcodeDataMatrixSizeSquareSymbol_144x144;
                // Rectangular Symbols, Standard Extension
                case DataMatrixSize.RectangularSymbol_8x18: return Resources.BarcodeDataMatrixSizeRectangularSymbol_8x18;
                case DataMatrixSize.RectangularSymbol_8x32: return Resources.BarcodeDataMatrixSizeRectangularSymbol_8x32;
                case DataMatrixSize.RectangularSymbol_12x26: return Resources.BarcodeDataMatrixSizeRectangularSymbol_12x26;
                case DataMatrixSize.RectangularSymbol_12x36: return Resources.BarcodeDataMatrixSizeRectangularSymbol_12x36;
                case DataMatrixSize.RectangularSymbol_16x36: return Resources.BarcodeDataMatrixSizeRectangularSymbol_16x36;
                case DataMatrixSize.RectangularSymbol_16x48: return Resources.BarcodeDataMatrixSizeRectangularSymbol_16x48;
                // Rectangular Symbols, Rectangular Extension
                case DataMatrixSize.RectangularExtensionSymbol_8x48: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_8x48;
                case DataMatrixSize.RectangularExtensionSymbol_8x64: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_8x64;
                case DataMatrixSize.RectangularExtensionSymbol_12x64: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_12x64;
                case DataMatrixSize.RectangularExtensionSymbol_16x64: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_16x64;
                case DataMatrixSize.RectangularExtensionSymbol_24x32: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_24x32;
                case DataMatrixSize.RectangularExtensionSymbol_24x36: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_24x36;
                case DataMatrixSize.RectangularExtensionSymbol_24x48: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_24x48;
                case DataMatrixSize.RectangularExtensionSymbol_24x64: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_24x64;
                case DataMatrixSize.RectangularExtensionSymbol_26x32: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_26x32;
                case DataMatrixSize.RectangularExtensionSymbol_26x40: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_26x40;
                case DataMatrixSize.RectangularExtensionSymbol_26x48: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_26x48;
                case DataMatrixSize.RectangularExtensionSymbol_26x64: return Resources.BarcodeDataMatrixSizeRectangularExtensionSymbol_26x64;
                // Reached by any DataMatrixSize member without a case above, including one meant
                // to select the size automatically if the enum has one, and by undefined cast
                // integers.
                default: return Resources.BarcodeDataMatrixSizeDefault;
            }
        }

        /// <summary>
        /// Returns the display name of an Aztec symbol size. The cases cover four square compact
        /// sizes, the full-range square sizes from 31x31 to 151x151, three members marked _Rd and
        /// the single Rune value. Everything else returns BarcodeAztecSizeDefault.
        /// </summary>
        public static string Name(this AztecSize size)
        {
            switch (size)
            {
                // Square Compact     
                case AztecSize.Compact_15x15: return Resources.BarcodeAztecSizeCompact_15x15;
                case AztecSize.Compact_19x19: return Resources.BarcodeAztecSizeCompact_19x19;
                case AztecSize.Compact_23x23: return Resources.BarcodeAztecSizeCompact_23x23;
                case AztecSize.Compact_27x27: return Resources.BarcodeAztecSizeCompact_27x27;
                // Square Full-Range           
                case AztecSize.FullRange_31x31: return Resources.BarcodeAztecSizeFullRange_31x31;
                case AztecSize.FullRange_37x37: return Resources.BarcodeAztecSizeFullRange_37x37;
                case AztecSize.FullRange_41x41: return Resources.BarcodeAztecSizeFullRange_41x41;
                case AztecSize.FullRange_45x45: return Resources.BarcodeAztecSizeFullRange_45x45;
                case AztecSize.FullRange_49x49: return Resources.BarcodeAztecSizeFullRange_49x49;
                case AztecSize.FullRange_53x53: return Resources.BarcodeAztecSizeFullRange_53x53;
                case AztecSize.FullRange_57x57: return Resources.BarcodeAztecSizeFullRange_57x57;
                case AztecSize.FullRange_61x61: return Resources.BarcodeAztecSizeFullRange_61x61;
                case AztecSize.FullRange_67x67: return Resources.BarcodeAztecSizeFullRange_67x67;
                case AztecSize.FullRange_71x71: return Resources.BarcodeAztecSizeFullRange_71x71;
                case AztecSize.FullRange_75x75: return Resources.BarcodeAztecSizeFullRange_75x75;
                case AztecSize.FullRange_79x79: return Resources.BarcodeAztecSizeFullRange_79x79;
                case AztecSize.FullRange_83x83: return Resources.BarcodeAztecSizeFullRange_83x83;
                case AztecSize.FullRange_87x87: return Resources.BarcodeAztecSizeFullRange_87x87;
                case AztecSize.FullRange_91x91: return Resources.BarcodeAztecSizeFullRange_91x91;
                case AztecSize.FullRange_95x95: return Resources.BarcodeAztecSizeFullRange_95x95;
                case AztecSize.FullRange_101x101: return Resources.BarcodeAztecSizeFullRange_101x101;
                case AztecSize.FullRange_105x105: return Resources.BarcodeAztecSizeFullRange_105x105;
                case AztecSize.FullRange_109x109: return Resources.BarcodeAztecSizeFullRange_109x109;
                case AztecSize.FullRange_113x113: return Resources.BarcodeAztecSizeFullRange_113x113;
                case AztecSize.FullRange_117x117: return Resources.BarcodeAztecSizeFullRange_117x117;
                case AztecSize.FullRange_121x121: return Resources.BarcodeAztecSizeFullRange_121x121;
                case AztecSize.FullRange_125x125: return Resources.BarcodeAztecSizeFullRange_125x125;
                case AztecSize.FullRange_131x131: return Resources.BarcodeAztecSizeFullRange_131x131;
                case AztecSize.FullRange_135x135: return Resources.BarcodeAztecSizeFullRange_135x135;
                case AztecSize.FullRange_139x139: return Resources.BarcodeAztecSizeFullRange_139x139;
                case AztecSize.FullRange_143x143: return Resources.BarcodeAztecSizeFullRange_143x143;
                case AztecSize.FullRange_147x147: return Resources.BarcodeAztecSizeFullRange_147x147;
                case AztecSize.FullRange_151x151: return Resources.BarcodeAztecSizeFullRange_151x151;
                // Rectangular Compact       
                case AztecSize.FullRange_19x19_Rd: return Resources.BarcodeAztecSizeFullRange_19x19_Rd;
                // The _Rd members share the 19, 23 and 27 dimensions of the compact group but are
                // separate enum members. Each has its own resource string, so editing a Compact_
                // text does not change these.
                case AztecSize.FullRange_23x23_Rd: return Resources.BarcodeAztecSizeFullRange_23x23_Rd;
                case AztecSize.FullRange_27x27_Rd: return Resources.BarcodeAztecSizeFullRange_27x27_Rd;
                // Rune                      
                case AztecSize.Rune: return Resources.BarcodeAztecSizeRune;
                // Catches every AztecSize value without a case above, including undefined cast
                // integers.
                default: return Resources.BarcodeAztecSizeDefault;
            }
        }

        /// <summary>
        /// Returns the display name of a QR Code error correction level. There are four named
        /// levels; the enum member for the third is spelled Quartil, and its resource name follows
        /// that spelling.
        /// </summary>
        public static string Name(this QRCodeErrorCorrectionLevel ecLevel)
        {
            switch(ecLevel)
            {
                case QRCodeErrorCorrectionLevel.Low: return Resources.BarcodeQRCodeErrorCorrectionLevelLow;
                case QRCodeErrorCorrectionLevel.Medium: return Resources.BarcodeQRCodeErrorCorrectionLevelMedium;
                case QRCodeErrorCorrectionLevel.Quartil: return Resources.BarcodeQRCodeErrorCorrectionLevelQuartil;
                case QRCodeErrorCorrectionLevel.High: return Resources.BarcodeQRCodeErrorCorrectionLevelHigh;
                // Unlike the other Name overloads, the fallback here is not a separate default
                // text. An unknown level, such as an integer cast to the enum beyond the four
                // members, is shown with the same Medium text as QRCodeErrorCorrectionLevel.Medium
                // itself.
                default: return Resources.BarcodeQRCodeErrorCorrectionLevelMedium;
            }
        }

        /// <summary>
        /// Returns the display name of a PDF417 error correction level. Level0 through Level8 each
        /// map to their own resource string, nine in all.
        /// </summary>
        public static string Name(this PDF417ErrorCorrectionLevel ecLevel)
        {
            switch (ecLevel)
            {
                case PDF417ErrorCorrectionLevel.Level0: return Resources.BarcodePDF417ErrorCorrectionLevelLevel0;
                case PDF417ErrorCorrectionLevel.Level1: return Resources.BarcodePDF417ErrorCorrectionLevelLevel1;
                case PDF417ErrorCorrectionLevel.Level2: return Resources.BarcodePDF417ErrorCorrectionLevelLevel2;
                case PDF417ErrorCorrectionLevel.Level3: return Resources.BarcodePDF417ErrorCorrectionLevelLevel3;
                case PDF417ErrorCorrectionLevel.Level4: return Resources.BarcodePDF417ErrorCorrectionLevelLevel4;
                case PDF417ErrorCorrectionLevel.Level5: return Resources.BarcodePDF417ErrorCorrectionLevelLevel5;
                case PDF417ErrorCorrectionLevel.Level6: return Resources.BarcodePDF417ErrorCorrectionLevelLevel6;
                case PDF417ErrorCorrectionLevel.Level7: return Resources.BarcodePDF417ErrorCorrectionLevelLevel7;
                case PDF417ErrorCorrectionLevel.Level8: return Resources.BarcodePDF417ErrorCorrectionLevelLevel8;
                // Any value outside Level0 to Level8 returns
                // BarcodePDF417ErrorCorrectionLevelDefault, so the caller gets a distinct text
                // rather than a guessed level.
                default: return Resources.BarcodePDF417ErrorCorrectionLevelDefault;
            }
        }

        /// <summary>
        /// Returns the display name of a barcode code page. Only the name text comes from here;
        /// which character encoding a member actually selects is not decided in this method.
        /// </summary>
        public static string Name(this BarcodeCodePage codePage)
        {
            switch (codePage)
            {
                case BarcodeCodePage.ANSI: return Resources.BarcodeCodePageANSI;
                case BarcodeCodePage.Windows1252: return Resources.BarcodeCodePageWindows1252;
                case BarcodeCodePage.Latin_I: return Resources.BarcodeCodePageLatin_I;
                case BarcodeCodePage.ASCIIExt_437: return Resources.BarcodeCodePageASCIIExt_437;
                case BarcodeCodePage.UTF8: return Resources.BarcodeCodePageUTF8;
                case BarcodeCodePage.Korean: return Resources.BarcodeCodePageKorean;
                case BarcodeCodePage.Japanese_Shift_JIS: return Resources.BarcodeCodePageJapanese_Shift_JIS;
                case BarcodeCodePage.Simplified_Chinese: return Resources.BarcodeCodePageSimplified_Chinese;
                case BarcodeCodePage.Traditional_Chinese_Big5: return Resources.BarcodeCodePageTraditional_Chinese_Big5;
                case BarcodeCodePage.ANSI_Cyrillic: return Resources.BarcodeCodePageANSI_Cyrillic;
                case BarcodeCodePage.KOI8_R: return Resources.BarcodeCodePageKOI8_R;
                // Code pages without a case, and undefined cast integers, return
                // BarcodeCodePageDefault.
                default: return Resources.BarcodeCodePageDefault;
            }
        }

        /// <summary>
        /// Builds a human-readable description of the characters a barcode type accepts, for
        /// showing to a user; it does not validate input. Plain sets are written as quoted
        /// literals, with ".." for a range, so Code11 yields "0".."9", "-". Broader sets come from
        /// resource strings, and some answers mix both. Types without a case return an empty
        /// string.
        /// </summary>
        public static string ValidCharacters(this BarcodeType type)
        {
            switch (type)
            {
                // Numeric only
                case BarcodeType.Code2OF5:
                // Each case in this group falls through to one shared return, so adding a
                // digits-only type only needs one more case line placed anywhere in the group.
                case BarcodeType.Code2OF5IL:
                case BarcodeType.Code2OF5IATA:
                case BarcodeType.Code2OF5M:
                case BarcodeType.Code2OF5DL:
                case BarcodeType.Code2OF5IND:
                case BarcodeType.EAN8:
                case BarcodeType.EAN8P2:
                case BarcodeType.EAN8P5:
                case BarcodeType.EAN13:
                case BarcodeType.EAN13P2:
                case BarcodeType.EAN13P5:
                case BarcodeType.UPC12:
                case BarcodeType.DPLeit:
                case BarcodeType.DPIdent:
                case BarcodeType.ISBN13P5:
                case BarcodeType.ISMN:
                case BarcodeType.ISSN:
                case BarcodeType.ISSNP2:
                case BarcodeType.Flattermarken:
                case BarcodeType.GS1DataBar:
                case BarcodeType.GS1DataBarLtd:
                case BarcodeType.UPCA:
                case BarcodeType.UPCAP2:
                case BarcodeType.UPCAP5:
                case BarcodeType.UPCE:
                case BarcodeType.UPCEP2:
                case BarcodeType.UPCEP5:
                case BarcodeType.USPSPostNet5:
                case BarcodeType.USPSPostNet6:
                case BarcodeType.USPSPostNet9:
                case BarcodeType.USPSPostNet10:
                case BarcodeType.USPSPostNet11:
                case BarcodeType.USPSPostNet12:
                case BarcodeType.MSI:
                case BarcodeType.SSCC18:
                case BarcodeType.NVE18:
                case BarcodeType.JapanesePostal:
                case BarcodeType.KoreanPostalAuth:
                case BarcodeType.GS1DataBarTrunc:
                case BarcodeType.GS1DataBarStacked:
                case BarcodeType.GS1DataBarStackedOmni:
                case BarcodeType.Planet12:
                case BarcodeType.Planet14:
                case BarcodeType.USPSIntelligentMail:
                case BarcodeType.Telepen:
                case BarcodeType.ITF14:
                case BarcodeType.Code32:
                case BarcodeType.ItalianPostal2Of5:
                case BarcodeType.ItalianPostal3Of9:
                case BarcodeType.PZN7:
                case BarcodeType.Pharma2:
                case BarcodeType.CEPNet:
                case BarcodeType.AusPostCustom:
                case BarcodeType.AusPostCustom2:
                case BarcodeType.AusPostCustom3:
                case BarcodeType.AusPostReplyPaid:
                case BarcodeType.AusPostRouting:
                case BarcodeType.AusPostRedirect:
                case BarcodeType.ISBN13:
                case BarcodeType.PZN8:
                    // The text returned is the quoted range "0".."9", meaning digits only. It is
                    // the same for every type in the group, including the postal, pharmacy and GS1
                    // DataBar types listed above.
                    return "\"0\"..\"9\"";

                case BarcodeType.Code11:
                    // Code11 accepts the digits plus the hyphen, giving the text "0".."9", "-".
                    return "\"0\"..\"9\", \"-\"";

                case BarcodeType.CodaBar2: // NW7
                    // The set is the ten digits, the six punctuation marks - $ : / . + and the
                    // letters A, B, C and D, each quoted separately.
                    return "\"0\"..\"9\", \"-\", \"$\", \":\", \"/\", \".\", \"+\", \"A\", \"B\", \"C\", \"D\"";

                case BarcodeType.Code3OF9:
                case BarcodeType.HIBCLic3OF9:
                case BarcodeType.HIBCPas3OF9:
                    // Both HIBC Code 3 of 9 variants share the Code3OF9 text: digits, capital
                    // letters, seven symbols and a quoted space.
                    return "\"0\"..\"9\", \"A\"..\"Z\", \"-\", \".\", \" \", \"*\", \"$\", \"/\", \"+\", \"%\"";

                // This is the same set as Code3OF9 in a separate list, so keep the two in step when editing
                // either one.
                case BarcodeType.LOGMARS:
                    return "\"0\"..\"9\", \"A\"..\"Z\", \"-\", \".\", \" \", \"*\", \"$\", \"/\", \"+\", \"%\"";

                // ASCII range 0 to 127
                case BarcodeType.Code128:
                case BarcodeType.Code3OF9A:
                case BarcodeType.TelepenAlpha:
                case BarcodeType.UCC128:
                case BarcodeType.Code128A:
                case BarcodeType.Code128B:
                case BarcodeType.Code128C:
                case BarcodeType.EAN14:
                case BarcodeType.GS1DataBarExpStacked:
                case BarcodeType.EAN128:
                case BarcodeType.Code9OF3A:
                case BarcodeType.GS1_128:
                case BarcodeType.DPD:
                case BarcodeType.HIBCLic128:
                case BarcodeType.HIBCPas128:
                    // The whole 7-bit ASCII range is described by one resource string rather than
                    // a literal. EAN14 and the GS1-128 family are placed here, not in the
                    // digits-only group, so they report the full ASCII range.
                    return Resources.BarcodeValidCharactersAllASCIICharactersFrom0To127;

                case BarcodeType.Code9OF3:
                    // Code9OF3 lists the same symbols as Code3OF9, but the space is written by the
                    // BarcodeValidCharactersSpace resource text instead of a quoted blank. As a
                    // result, part of this answer follows whatever Resources supplies.
                    return "\"0\"..\"9\", \"A\"..\"Z\", \"-\", \".\", " + Resources.BarcodeValidCharactersSpace + " , \"$\", \"/\", \"+\", \"%\"";
                case BarcodeType.GS1DataBarExp:
                    // GS1DataBarExp has its own ISO 646 resource text. It is kept apart from
                    // GS1DataBarExpStacked, which is in the ASCII 0 to 127 group above.
                    return Resources.BarcodeValidCharactersISO646;
                case BarcodeType.Plessey:
                case BarcodeType.RM4SCC:
                case BarcodeType.PlesseyBidir:
                case BarcodeType.KIX:
                    // These four types accept digits and capital letters only, with no symbols or
                    // spaces: "0".."9", "A".."Z".
                    return "\"0\"..\"9\", \"A\"..\"Z\"";

                case BarcodeType.Pharma1:
                    // The digit range is followed by a space and then the
                    // BarcodeValidCharactersGenericEncoding resource text, so the full answer
                    // depends on that resource.
                    return "\"0\"..\"9\" " + Resources.BarcodeValidCharactersGenericEncoding;
                case BarcodeType.PDF417:
                case BarcodeType.PDF417Trunc:
                case BarcodeType.MAXICODE:
                case BarcodeType.DataMatrix:
                case BarcodeType.MicroPDF417:
                case BarcodeType.Aztec:
                case BarcodeType.HIBCLicDataMatrix:
                case BarcodeType.HIBCPasDataMatrix:
                case BarcodeType.HIBCLicQRCode:
                case BarcodeType.HIBCPasQRCode:
                case BarcodeType.HIBCLicPDF417:
                case BarcodeType.HIBCPasPDF417:
                case BarcodeType.HIBCLicMPDF417:
                case BarcodeType.HIBCPasMPDF417:
                    // The two-dimensional and stacked types here, with their HIBC variants, share
                    // one resource text for ASCII or byte input. The QR Code types are kept apart
                    // because their text also covers Kanji.
                    return Resources.BarcodeValidCharactersASCIIOrBytes;
                case BarcodeType.QRCode:
                case BarcodeType.QRCode2005:
                case BarcodeType.MicroQRCode:
                    // QR Code, QR Code 2005 and Micro QR Code use a separate resource that adds
                    // Kanji to the ASCII or byte description.
                    return Resources.BarcodeValidCharactersASCIIOrBytesOrKanji;
                case BarcodeType.VIN:
                    // The text is built from parts. The digit and letter ranges come first, then
                    // the BarcodeValidCharactersWithout resource text, then the three excluded
                    // letters. The result reads "0".."9", "A".."Z", followed by that resource text
                    // and "I", "O", "Q".
                    return "\"0\"..\"9\", \"A\"..\"Z\" " + Resources.BarcodeValidCharactersWithout + " \"I\", \"O\", \"Q\"";

                case BarcodeType.CODABLOCK_F:
                case BarcodeType.HIBCLicCODABLOCK_F:
                case BarcodeType.HIBCPasCODABLOCK_F:
                    // This answer is a fixed literal and is not read from Resources, so it stays
                    // the same whatever the resource strings contain.
                    return "ASCII 0-127 + ISO 8859-1";
                case BarcodeType.DAFT:
                    // DAFT accepts only these four capital letters, each listed on its own.
                    return "\"D\", \"A\", \"F\", \"T\"";
                default:
                    // Every type without a case above gets an empty string, so a caller that shows
                    // this text should be ready for a blank result.
                    return string.Empty;
            }
        }
    }
}
