/*
 * Translates between the scripting enums for length units, STL resolution, STL output grouping and
 * STL input mode and their OblaLio counterparts, with one extension method per direction. Every
 * method matches members by name in a switch, so the two sides' numeric values are free to differ.
 * Every method throws ArgumentOutOfRangeException, carrying the parameter name and the value, for
 * any input it does not list. The methods share two overloaded names, GetInternalType and
 * GetExternalType, and the compiler picks one by the receiver's type.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The class is public but each method is internal, so the conversions are callable only inside
    /// this assembly or one it grants internal access to.
    /// </summary>
    public static class StlImportExportOptionsHelper
    {
        /// <summary>
        /// Used by WorkbenchSettings.ToInternal for its length unit; each of the nine listed units
        /// maps to the LengthType of the same name, and the reverse method lists the same nine, so
        /// a round trip returns the starting unit.
        /// </summary>
        internal static OblaLio.Numeric.LengthType GetInternalType(this LengthUnits type)
        {
            switch (type)
            {
                case LengthUnits.Inches:
                    return OblaLio.Numeric.LengthType.Inches;
                case LengthUnits.Feet:
                    return OblaLio.Numeric.LengthType.Feet;
                case LengthUnits.FeetAndInch:
                    return OblaLio.Numeric.LengthType.FeetAndInch;
                case LengthUnits.MM:
                    return OblaLio.Numeric.LengthType.MM;
                case LengthUnits.CM:
                    return OblaLio.Numeric.LengthType.CM;
                case LengthUnits.M:
                    return OblaLio.Numeric.LengthType.M;
                case LengthUnits.uM:
                    return OblaLio.Numeric.LengthType.uM;
                case LengthUnits.nM:
                    return OblaLio.Numeric.LengthType.nM;
                // LengthUnits.Mils pairs with the lower-case LengthType.mils; the case label links
                // them explicitly, so the different spelling does not matter.
                case LengthUnits.Mils:
                    return OblaLio.Numeric.LengthType.mils;
                // An unlisted unit throws rather than falling back to a default, which also makes
                // WorkbenchSettings.ToInternal throw before it returns anything.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        /// <summary>
        /// Called by WorkbenchSettingsHelper.GetInternal; a LengthType with no case here makes that
        /// conversion throw, so OblaLio settings in an unlisted unit cannot be read into a
        /// scripting WorkbenchSettings.
        /// </summary>
        internal static LengthUnits GetExternalType(this OblaLio.Numeric.LengthType type)
        {
            switch (type)
            {
                case OblaLio.Numeric.LengthType.Inches:
                    return LengthUnits.Inches;
                case OblaLio.Numeric.LengthType.Feet:
                    return LengthUnits.Feet;
                case OblaLio.Numeric.LengthType.FeetAndInch:
                    return LengthUnits.FeetAndInch;
                case OblaLio.Numeric.LengthType.MM:
                    return LengthUnits.MM;
                case OblaLio.Numeric.LengthType.CM:
                    return LengthUnits.CM;
                case OblaLio.Numeric.LengthType.M:
                    return LengthUnits.M;
                case OblaLio.Numeric.LengthType.uM:
                    return LengthUnits.uM;
                case OblaLio.Numeric.LengthType.nM:
                    return LengthUnits.nM;
                case OblaLio.Numeric.LengthType.mils:
                    return LengthUnits.Mils;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        /// <summary>
        /// Five resolution levels, System, Coarse, Medium, Fine and Custom, map one to one, and
        /// GetExternalType below lists the same five in reverse.
        /// </summary>
        internal static OblaLio.StlResolutionType GetInternalType(this StlResolutionType type)
        {
            switch (type)
            {
                case StlResolutionType.System:
                    return OblaLio.StlResolutionType.System;
                case StlResolutionType.Coarse:
                    return OblaLio.StlResolutionType.Coarse;
                case StlResolutionType.Medium:
                    return OblaLio.StlResolutionType.Medium;
                case StlResolutionType.Fine:
                    return OblaLio.StlResolutionType.Fine;
                case StlResolutionType.Custom:
                    return OblaLio.StlResolutionType.Custom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        internal static StlResolutionType GetExternalType(this OblaLio.StlResolutionType type)
        {
            switch (type)
            {
                case OblaLio.StlResolutionType.System:
                    return StlResolutionType.System;
                case OblaLio.StlResolutionType.Coarse:
                    return StlResolutionType.Coarse;
                case OblaLio.StlResolutionType.Medium:
                    return StlResolutionType.Medium;
                case OblaLio.StlResolutionType.Fine:
                    return StlResolutionType.Fine;
                case OblaLio.StlResolutionType.Custom:
                    return StlResolutionType.Custom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        /// <summary>
        /// Three output groupings map one to one in both directions; FilePerDesign,
        /// FilePerComponent and FilePerBody each have a case in this method and in its reverse.
        /// </summary>
        internal static OblaLio.StlOutputOption GetInternalType(this StlOutputOption type)
        {
            switch (type)
            {
                case StlOutputOption.FilePerDesign:
                    return OblaLio.StlOutputOption.FilePerDesign;
                case StlOutputOption.FilePerComponent:
                    return OblaLio.StlOutputOption.FilePerComponent;
                case StlOutputOption.FilePerBody:
                    return OblaLio.StlOutputOption.FilePerBody;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        internal static StlOutputOption GetExternalType(this OblaLio.StlOutputOption type)
        {
            switch (type)
            {
                case OblaLio.StlOutputOption.FilePerDesign:
                    return StlOutputOption.FilePerDesign;
                case OblaLio.StlOutputOption.FilePerComponent:
                    return StlOutputOption.FilePerComponent;
                case OblaLio.StlOutputOption.FilePerBody:
                    return StlOutputOption.FilePerBody;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        /// <summary>
        /// This pair is written external-first, and the OblaLio type is named STLInputOptions with
        /// capitals; the three input modes map one to one either way.
        /// </summary>
        internal static StlInputOptions GetExternalType(this OblaLio.STLInputOptions type)
        {
            switch (type)
            {
                case OblaLio.STLInputOptions.ConnectedMesh:
                    return StlInputOptions.ConnectedMesh;
                case OblaLio.STLInputOptions.GraphicsOnly:
                    return StlInputOptions.GraphicsOnly;
                case OblaLio.STLInputOptions.Solid:
                    return StlInputOptions.Solid;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
        
        internal static OblaLio.STLInputOptions GetInternalType(this StlInputOptions type)
        {
            switch (type)
            {
                case StlInputOptions.ConnectedMesh:
                    return OblaLio.STLInputOptions.ConnectedMesh;
                case StlInputOptions.GraphicsOnly:
                    return OblaLio.STLInputOptions.GraphicsOnly;
                case StlInputOptions.Solid:
                    return OblaLio.STLInputOptions.Solid;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
