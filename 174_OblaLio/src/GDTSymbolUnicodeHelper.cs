/*
 * Maps GD&T symbol codes to the one-character strings that display them, and converts between two
 * enums. GDTSymbolUnicode values are character codes, while GeometricCharacteristicSymbol lists
 * only the fourteen geometric characteristics with sequential values. The two enums share member
 * names but not values, so conversion goes through explicit switches rather than casts. A failed
 * lookup reports false and leaves STRAIGHTNESS as a placeholder output. Extension methods sort the
 * characteristic symbols into form, profile, orientation, location and runout groups.
 */
using System;

namespace OblaLio
{
#region GDT
    public static class GDTSymbolUnicodeHelper
    {
        /// <summary>
        /// Every member value is below 65536, so the cast to char keeps the full code and the
        /// result is always a one-character string.
        /// </summary>
        public static string GetGDTString(GDTSymbolUnicode symbol)
        {
            char c = (char)(int)symbol;
            return c.ToString();
        }

        /// <summary>
        /// Matches the exact, case-sensitive member name, so "FLATNESS" succeeds while "flatness"
        /// returns false. On a miss, codeOut still holds STRAIGHTNESS, so callers must test the
        /// return value rather than the output.
        /// </summary>
        public static bool GetGDTSymbolUnicode(string name, out GDTSymbolUnicode codeOut)
        {
            codeOut = GDTSymbolUnicode.STRAIGHTNESS;
            // Each enum value is turned back into its name for the comparison, and the first match
            // ends the scan; member names are unique, so the visiting order does not change the
            // result.
            foreach (GDTSymbolUnicode code in Enum.GetValues(typeof(GDTSymbolUnicode)))
            {
                if (name == code.ToString())
                {
                    codeOut = code;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Covers all fourteen characteristic members, each giving the character of the same-named
        /// GDTSymbolUnicode member. A value outside the enum, such as one cast from an integer,
        /// falls to the default arm and gives an empty string.
        /// </summary>
        public static string GetGDTString(GeometricCharacteristicSymbol symbol)
        {
            string retVal = string.Empty;
            switch (symbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    retVal = ((char)GDTSymbolUnicode.STRAIGHTNESS).ToString();
                    break;
                case GeometricCharacteristicSymbol.FLATNESS:
                    retVal = ((char)GDTSymbolUnicode.FLATNESS).ToString();
                    break;
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    retVal = ((char)GDTSymbolUnicode.CIRCULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    retVal = ((char)GDTSymbolUnicode.CYLINDRICITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    retVal = ((char)GDTSymbolUnicode.PROFILE_OF_A_LINE).ToString();
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                    retVal = ((char)GDTSymbolUnicode.PROFILE_OF_A_SURFACE).ToString();
                    break;
                case GeometricCharacteristicSymbol.ANGULARITY:
                    retVal = ((char)GDTSymbolUnicode.ANGULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PERPENDICULARITY:
                    retVal = ((char)GDTSymbolUnicode.PERPENDICULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PARALLELISM:
                    retVal = ((char)GDTSymbolUnicode.PARALLELISM).ToString();
                    break;
                case GeometricCharacteristicSymbol.POSITION:
                    retVal = ((char)GDTSymbolUnicode.POSITION).ToString();
                    break;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    retVal = ((char)GDTSymbolUnicode.CONCENTRICITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    retVal = ((char)GDTSymbolUnicode.SYMMETRY).ToString();
                    break;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    retVal = ((char)GDTSymbolUnicode.CIRCULAR_RUNOUT).ToString();
                    break;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                    retVal = ((char)GDTSymbolUnicode.TOTAL_RUNOUT).ToString();
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Inverse of the switch above, for the fourteen characteristic codes only. Modifier codes
        /// such as DIAMETER or FREE_STATE return false with STRAIGHTNESS as the output.
        /// </summary>
        public static bool TryGetGeometricCharacteristicSymbol(GDTSymbolUnicode unicode, out GeometricCharacteristicSymbol symbol)
        {
            symbol = GeometricCharacteristicSymbol.STRAIGHTNESS;

            switch (unicode)
            {
                case GDTSymbolUnicode.STRAIGHTNESS:
                    symbol = GeometricCharacteristicSymbol.STRAIGHTNESS;
                    return true;
                case GDTSymbolUnicode.FLATNESS:
                    symbol = GeometricCharacteristicSymbol.FLATNESS;
                    return true;
                case GDTSymbolUnicode.CIRCULARITY:
                    symbol = GeometricCharacteristicSymbol.CIRCULARITY;
                    return true;
                case GDTSymbolUnicode.CYLINDRICITY:
                    symbol = GeometricCharacteristicSymbol.CYLINDRICITY;
                    return true;
                case GDTSymbolUnicode.PROFILE_OF_A_LINE:
                    symbol = GeometricCharacteristicSymbol.PROFILE_OF_A_LINE;
                    return true;
                case GDTSymbolUnicode.PROFILE_OF_A_SURFACE:
                    symbol = GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
                    return true;
                case GDTSymbolUnicode.ANGULARITY:
                    symbol = GeometricCharacteristicSymbol.ANGULARITY;
                    return true;
                case GDTSymbolUnicode.PERPENDICULARITY:
                    symbol = GeometricCharacteristicSymbol.PERPENDICULARITY;
                    return true;
                case GDTSymbolUnicode.PARALLELISM:
                    symbol = GeometricCharacteristicSymbol.PARALLELISM;
                    return true;
                case GDTSymbolUnicode.POSITION:
                    symbol = GeometricCharacteristicSymbol.POSITION;
                    return true;
                case GDTSymbolUnicode.CONCENTRICITY:
                    symbol = GeometricCharacteristicSymbol.CONCENTRICITY;
                    return true;
                case GDTSymbolUnicode.SYMMETRY:
                    symbol = GeometricCharacteristicSymbol.SYMMETRY;
                    return true;
                case GDTSymbolUnicode.CIRCULAR_RUNOUT:
                    symbol = GeometricCharacteristicSymbol.CIRCULAR_RUNOUT;
                    return true;
                case GDTSymbolUnicode.TOTAL_RUNOUT:
                    symbol = GeometricCharacteristicSymbol.TOTAL_RUNOUT;
                    return true;
                default:
                    break;
            }
            return false;
        }
    }

    /// <summary>
    /// Values are the character codes that GetGDTString emits. The first fourteen members have
    /// same-named counterparts in GeometricCharacteristicSymbol; the rest are modifiers and
    /// annotations with no counterpart and are rejected by TryGetGeometricCharacteristicSymbol.
    /// Values are all distinct but are not declared in numeric order.
    /// </summary>
    public enum GDTSymbolUnicode
    {
        STRAIGHTNESS = 61537,
        FLATNESS = 61538,
        CIRCULARITY = 61540,
        CYLINDRICITY = 61541,
        PROFILE_OF_A_LINE = 61543,
        PROFILE_OF_A_SURFACE = 61544,
        ANGULARITY = 61545,
        PERPENDICULARITY = 61546,
        PARALLELISM = 61547,
        POSITION = 61550,
        CONCENTRICITY = 61551,
        SYMMETRY = 61553,
        CIRCULAR_RUNOUT = 61557,
        TOTAL_RUNOUT = 61558,
        AT_MAXIMUM_MATERIAL_CONDITION = 61549,
        AT_LEAST_MATERIAL_CONDITION = 61548,
        PROJECTED_TOLERANCE_ZONE = 61552,
        FREE_STATE = 61542,
        TANGENT_PLANE = 61556,
        DIAMETER = 61559,
        RADIUS = 82,
        STATISTICAL_TOLERANCE = 61501,
        BETWEEN = 61481,
        CONICAL_TAPER = 61504,
        SLOPE = 61475,
        COUNTERBORE = 61476,
        COUNTERSINK = 61477,
        DEPTH = 61534,
        SQUARE = 61478,
        NUMBER_OF_PLACES = 88,
        PLUS = 43,
        MINUS = 45,
        PLUS_MINUS = 177,
        DEGREE = 176,
        UNILATERAL = 61662,
        REGARDLESS_OF_FEATURE_SIZE = 61663,
        SLOPE_UP_RIGHT = 61684,
        SLOPE_UP_SYMMETRIC = 61685,
        ARC_LENGTH = 61688,
        TRANSLATION = 61951,
        SPOTFACE = 61952,
        INDEPENDENCY = 61953,
        CONTINUOUS_FEATURE = 61954,
        MEDIAN_FEATURE = 61955,
        ENVELOP_REQUIREMENT = 61956,
        FROM_TO = 61957,
        RECIPROCITY = 61958
    }
#endregion GDT

#region GeometricCharacteristicSymbol
    /// <summary>
    /// Each of the fourteen characteristics satisfies exactly one of these predicates: four are
    /// form, two profile, three orientation, three location and two runout.
    /// </summary>
    public static class GeometricCharacteristicSymbolExtensions
    {
        public static bool IsForm(this GeometricCharacteristicSymbol symbol)
        {
            return symbol == GeometricCharacteristicSymbol.STRAIGHTNESS ||
                   symbol == GeometricCharacteristicSymbol.FLATNESS ||
                   symbol == GeometricCharacteristicSymbol.CIRCULARITY ||
                   symbol == GeometricCharacteristicSymbol.CYLINDRICITY;
        }
        public static bool IsProfile(this GeometricCharacteristicSymbol symbol)
        {
            return symbol == GeometricCharacteristicSymbol.PROFILE_OF_A_LINE ||
                   symbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE;
        }
        public static bool IsOrientation(this GeometricCharacteristicSymbol symbol)
        {
            return symbol == GeometricCharacteristicSymbol.ANGULARITY ||
                   symbol == GeometricCharacteristicSymbol.PERPENDICULARITY ||
                   symbol == GeometricCharacteristicSymbol.PARALLELISM;
        }
        public static bool IsLocation(this GeometricCharacteristicSymbol symbol)
        {
            return symbol == GeometricCharacteristicSymbol.POSITION ||
                   symbol == GeometricCharacteristicSymbol.CONCENTRICITY ||
                   symbol == GeometricCharacteristicSymbol.SYMMETRY;
        }
        public static bool IsRunout(this GeometricCharacteristicSymbol symbol)
        {
            return symbol == GeometricCharacteristicSymbol.CIRCULAR_RUNOUT ||
                   symbol == GeometricCharacteristicSymbol.TOTAL_RUNOUT;
        }
    }

    /// <summary>
    /// Members take the implicit values 0 through 13, in the same order as the first fourteen
    /// GDTSymbolUnicode members. A direct cast between the two enums would therefore give wrong
    /// codes, so conversion has to go through the helper switches.
    /// </summary>
    public enum GeometricCharacteristicSymbol
    {
        STRAIGHTNESS,
        FLATNESS,
        CIRCULARITY,
        CYLINDRICITY,
        PROFILE_OF_A_LINE,
        PROFILE_OF_A_SURFACE,
        ANGULARITY,
        PERPENDICULARITY,
        PARALLELISM,
        POSITION,
        CONCENTRICITY,
        SYMMETRY,
        CIRCULAR_RUNOUT,
        TOTAL_RUNOUT
    }
#endregion GeometricCharacteristicSymbol
}
