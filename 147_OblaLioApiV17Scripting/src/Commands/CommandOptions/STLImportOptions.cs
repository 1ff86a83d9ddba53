/*
 * Converts between the scripting-side length unit, STL resolution, STL output and STL input enums
 * and their internal OblaLio counterparts, and loads or saves STL import settings through
 * UserSettings.Default. Each helper method is a name-for-name switch that throws
 * ArgumentOutOfRangeException for any value it has no case for. STLImportOptions.GetCurrent reads
 * the stored units, import type and merge flag and converts them outward. WriteToUserSettings
 * converts the same three values inward and stores them. The two methods therefore form a round
 * trip for every mapped value, and a null unit stays null in both directions.
 */
using System;
using System.Diagnostics;

using OblaLio.Numeric;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions {

    /// <summary>
    /// The class is public but all its members are internal, so code outside the assembly can see
    /// the type but cannot call any of its conversions. The overloads share two names,
    /// GetInternalType and GetExternalType, and the argument's enum type selects which switch runs.
    /// </summary>
    public static class StlImportExportOptionsHelper {

        /// <summary>
        /// Maps scripting LengthUnits to Numeric LengthType by meaning, including where the short
        /// names differ from the long ones. MM becomes Millimeters, CM becomes Centimeters, M
        /// becomes Meters, uM becomes Micrometers and nM becomes Nanometers.
        /// </summary>
        internal static LengthType GetInternalType(this OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits type) {
            switch (type) {
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Inches:
                    return LengthType.Inches;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Feet:
                    return LengthType.Feet;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.FeetAndInch:
                    return LengthType.FeetAndInch;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.MM:
                    return LengthType.Millimeters;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.CM:
                    return LengthType.Centimeters;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.M:
                    return LengthType.Meters;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.uM:
                    return LengthType.Micrometers;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.nM:
                    return LengthType.Nanometers;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Mils:
                    return LengthType.Mils;
                // A value outside the nine cases throws, passing the parameter name and the
                // offending value. An integer cast to LengthUnits therefore fails here rather than
                // picking a unit.
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Inverse of the method above. Any LengthType other than the nine listed throws, and
        /// GetCurrent lets that exception escape if such a unit is stored in the settings.
        /// </summary>
        internal static OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits GetExternalType(this LengthType type) {
            switch (type) {
                case LengthType.Inches:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Inches;
                case LengthType.Feet:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Feet;
                case LengthType.FeetAndInch:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.FeetAndInch;
                case LengthType.Millimeters:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.MM;
                case LengthType.Centimeters:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.CM;
                case LengthType.Meters:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.M;
                case LengthType.Micrometers:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.uM;
                case LengthType.Nanometers:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.nM;
                case LengthType.Mils:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.LengthUnits.Mils;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Resolution types use identical member names on both sides. The OblaLio. prefix is needed
        /// on the internal enum because an unqualified StlResolutionType inside this namespace
        /// resolves to the scripting enum declared here.
        /// </summary>
        internal static OblaLio.StlResolutionType GetInternalType(this OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType type) {
            switch (type) {
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.System:
                    return OblaLio.StlResolutionType.System;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Coarse:
                    return OblaLio.StlResolutionType.Coarse;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Medium:
                    return OblaLio.StlResolutionType.Medium;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Fine:
                    return OblaLio.StlResolutionType.Fine;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Custom:
                    return OblaLio.StlResolutionType.Custom;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType GetExternalType(this OblaLio.StlResolutionType type) {
            switch (type) {
                case OblaLio.StlResolutionType.System:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.System;
                case OblaLio.StlResolutionType.Coarse:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Coarse;
                case OblaLio.StlResolutionType.Medium:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Medium;
                case OblaLio.StlResolutionType.Fine:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Fine;
                case OblaLio.StlResolutionType.Custom:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlResolutionType.Custom;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Maps the three output options. Like every converter in this class, it throws on an
        /// unlisted value instead of choosing a default.
        /// </summary>
        internal static OblaLio.StlOutputOption GetInternalType(this OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption type) {
            switch (type) {
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerDesign:
                    return OblaLio.StlOutputOption.FilePerDesign;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerComponent:
                    return OblaLio.StlOutputOption.FilePerComponent;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerBody:
                    return OblaLio.StlOutputOption.FilePerBody;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption GetExternalType(this OblaLio.StlOutputOption type) {
            switch (type) {
                case OblaLio.StlOutputOption.FilePerDesign:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerDesign;
                case OblaLio.StlOutputOption.FilePerComponent:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerComponent;
                case OblaLio.StlOutputOption.FilePerBody:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlOutputOption.FilePerBody;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Watch the casing: STLInputOptions is the internal enum and StlInputOptions is the
        /// scripting one. This overload converts internal to external, even though its parameter
        /// type is the all-caps name.
        /// </summary>
        internal static OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions GetExternalType(this STLInputOptions type) {
            switch (type) {
                case STLInputOptions.ConnectedMesh:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.ConnectedMesh;
                case STLInputOptions.GraphicsOnly:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.GraphicsOnly;
                case STLInputOptions.Solid:
                    return OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.Solid;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// WriteToUserSettings uses this to turn ImportType back into the stored type. An
        /// ImportType holding an unlisted value throws here.
        /// </summary>
        internal static STLInputOptions GetInternalType(this OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions type) {
            switch (type) {
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.ConnectedMesh:
                    return STLInputOptions.ConnectedMesh;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.GraphicsOnly:
                    return STLInputOptions.GraphicsOnly;
                case OblaLio.Api.V17.Scripting.Commands.CommandOptions.StlInputOptions.Solid:
                    return STLInputOptions.Solid;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }

    /// <summary>
    /// Holds three STL import settings: optional units, the import type and the merge-faces flag.
    /// The constructor gives a new instance fixed defaults, while GetCurrent fills one from
    /// UserSettings.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class STLImportOptions {

        /// <summary>
        /// Because these are const, their values are fixed at compile time, unlike the reassignable
        /// static defaults in the facet option classes.
        /// </summary>
        internal const bool DefaultMergeFaces = false;
        internal const StlInputOptions DefaultImportOptions = StlInputOptions.ConnectedMesh;

        /// <summary>
        /// Gets or sets what the units should be when importing Stl files.
        /// </summary>
        public LengthUnits? ImportStlUnits { get; set; }

        /// <summary>
        /// Gets or sets whether STLs should be imported as graphics only, as an interactive mesh, or as a solid or surface body.
        /// </summary>
        public StlInputOptions ImportType { get; set; }

        /// <summary>
        /// Gets or sets whether to stitch and merge mess into non-tri facets (should only be utilized if the STL data is composed of tri primitives).
        /// </summary>
        public bool MergeFaces { get; set; }

        /// <summary>
        /// Create default Stl Import Options.
        /// </summary>
        public STLImportOptions() {
            // Null is a distinct state. GetCurrent and WriteToUserSettings both keep it as null
            // instead of converting it, so it never reaches GetInternalType.
            ImportStlUnits = null;
            ImportType = DefaultImportOptions;
            MergeFaces = DefaultMergeFaces;
        }

        /// <summary>
        /// Gets the Stl Import Options saved in UserSettings.
        /// </summary>
        public static STLImportOptions GetCurrent() {
            // Starts from a default instance, but all three properties are overwritten below. The
            // returned values therefore come entirely from UserSettings.
            STLImportOptions returnOptions = new STLImportOptions();
            // The HasValue check carries a missing stored unit through as null. Reading .Value on
            // an empty nullable would throw InvalidOperationException.
            if (!UserSettings.Default.ImportStlUnits.HasValue) {
                returnOptions.ImportStlUnits = null;
            } else {
                returnOptions.ImportStlUnits = UserSettings.Default.ImportStlUnits.Value.GetExternalType();
            }
            // Converts the internal STLInputOptions outward. An unmapped stored value makes
            // GetCurrent throw ArgumentOutOfRangeException.
            returnOptions.ImportType = UserSettings.Default.FileSettings.Stl.ImportType.GetExternalType();
            returnOptions.MergeFaces = UserSettings.Default.FileSettings.Stl.MergeFaces;
            return returnOptions;
        }

        /// <summary>
        /// Writes import options to UserSettings.
        /// </summary>
        public void WriteToUserSettings() {
            // Mirrors GetCurrent: a null unit clears the stored setting instead of being
            // converted.
            if (!ImportStlUnits.HasValue) {
                UserSettings.Default.ImportStlUnits = null;
            } else {
                UserSettings.Default.ImportStlUnits = ImportStlUnits.Value.GetInternalType();
            }
            // The three settings are written one at a time. If this conversion throws, the units
            // setting above has already been changed and stays changed.
            UserSettings.Default.FileSettings.Stl.ImportType = ImportType.GetInternalType();
            UserSettings.Default.FileSettings.Stl.MergeFaces = MergeFaces;
        }
    }
}
