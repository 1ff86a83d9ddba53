/*
 * Converts between two GD&T enums and the single text character for each symbol, and sorts the
 * geometric characteristic symbols into categories. GDTSymbolUnicode values are treated as
 * character codes and turned into one-character strings. GeometricCharacteristicSymbol values
 * reach those characters by matching the GDTSymbolUnicode member of the same name. Both mappings
 * and the five category tests cover the same fourteen characteristic names, and any other value
 * falls through to a default result.
 */
using System;

namespace OblaLio
{
    /// <summary>
    /// Helper methods to manage ASME GD GDTSymbolUnicode.
    /// </summary>
    public static class GDTSymbolUnicodeHelper
    {
        /// <summary>
        /// The enum value is read as an integer and cast to one UTF-16 char, so it must fit in 16
        /// bits; in an unchecked context higher bits are dropped.
        /// </summary>
        public static string GetGDTString(GDTSymbolUnicode symbol)
        {
            return ((char)(int)symbol).ToString();
        }

        /// <summary>
        /// Linear, case-sensitive search over every member name produced by ToString. A null or
        /// unknown name returns false with codeOut left at STRAIGHTNESS, so callers must check the
        /// result rather than the out value.
        /// </summary>
        public static bool GetGDTSymbolUnicode(string name, out GDTSymbolUnicode codeOut)
        {
            codeOut = GDTSymbolUnicode.STRAIGHTNESS;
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
        /// Each of the fourteen cases casts the same-named GDTSymbolUnicode member straight to
        /// char; any other value returns an empty string.
        /// </summary>
        public static string GetGDTString(GeometricCharacteristicSymbol symbol)
        {
            var result = string.Empty;
            switch(symbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    result = ((char)GDTSymbolUnicode.STRAIGHTNESS).ToString();
                    break;
                case GeometricCharacteristicSymbol.FLATNESS:
                    result = ((char)GDTSymbolUnicode.FLATNESS).ToString();
                    break;
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    result = ((char)GDTSymbolUnicode.CIRCULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    result = ((char)GDTSymbolUnicode.CYLINDRICITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    result = ((char)GDTSymbolUnicode.PROFILE_OF_A_LINE).ToString();
                    break;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                    result = ((char)GDTSymbolUnicode.PROFILE_OF_A_SURFACE).ToString();
                    break;
                case GeometricCharacteristicSymbol.ANGULARITY:
                    result = ((char)GDTSymbolUnicode.ANGULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PERPENDICULARITY:
                    result = ((char)GDTSymbolUnicode.PERPENDICULARITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.PARALLELISM:
                    result = ((char)GDTSymbolUnicode.PARALLELISM).ToString();
                    break;
                case GeometricCharacteristicSymbol.POSITION:
                    result = ((char)GDTSymbolUnicode.POSITION).ToString();
                    break;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    result = ((char)GDTSymbolUnicode.CONCENTRICITY).ToString();
                    break;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    result = ((char)GDTSymbolUnicode.SYMMETRY).ToString();
                    break;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    result = ((char)GDTSymbolUnicode.CIRCULAR_RUNOUT).ToString();
                    break;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                    result = ((char)GDTSymbolUnicode.TOTAL_RUNOUT).ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse of the mapping above for the same fourteen names; any other GDTSymbolUnicode
        /// member returns false. symbol is preset to STRAIGHTNESS because an out parameter must be
        /// assigned on every path, so a false result must not be read as straightness.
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
            }

            return false;
        }
    }

    /// <summary>
    /// Extensions to the public ASME GD&T symbols
    /// </summary>
    public static class GeometricCharacteristicSymbolExtensions
    {
        /// <summary>
        /// Form group: four symbols. The five tests split the fourteen named symbols with no
        /// overlap, so each named symbol passes exactly one test and any other value passes none.
        /// </summary>
        public static bool IsForm(this GeometricCharacteristicSymbol symbol)
        {
            if (symbol == GeometricCharacteristicSymbol.STRAIGHTNESS ||
                symbol == GeometricCharacteristicSymbol.FLATNESS ||
                symbol == GeometricCharacteristicSymbol.CIRCULARITY ||
                symbol == GeometricCharacteristicSymbol.CYLINDRICITY)
                return true;
            return false;
        }

        /// <summary>
        /// Profile group: the line and surface profiles.
        /// </summary>
        public static bool IsProfile(this GeometricCharacteristicSymbol symbol)
        {
            if (symbol == GeometricCharacteristicSymbol.PROFILE_OF_A_LINE ||
                symbol == GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE)
                return true;
            return false;
        }

        /// <summary>
        /// Orientation group: three symbols.
        /// </summary>
        public static bool IsOrientation(this GeometricCharacteristicSymbol symbol)
        {
            if (symbol == GeometricCharacteristicSymbol.ANGULARITY ||
                symbol == GeometricCharacteristicSymbol.PERPENDICULARITY ||
                symbol == GeometricCharacteristicSymbol.PARALLELISM)
                return true;
            return false;
        }

        /// <summary>
        /// Location group: position, concentricity and symmetry.
        /// </summary>
        public static bool IsLocation(this GeometricCharacteristicSymbol symbol)
        {
            if (symbol == GeometricCharacteristicSymbol.POSITION ||
                symbol == GeometricCharacteristicSymbol.CONCENTRICITY ||
                symbol == GeometricCharacteristicSymbol.SYMMETRY)
                return true;
            return false;
        }

        /// <summary>
        /// Runout group: circular and total runout.
        /// </summary>
        public static bool IsRunout(this GeometricCharacteristicSymbol symbol)
        {
            if (symbol == GeometricCharacteristicSymbol.CIRCULAR_RUNOUT ||
                symbol == GeometricCharacteristicSymbol.TOTAL_RUNOUT)
                return true;
            return false;
        }
    }
}
