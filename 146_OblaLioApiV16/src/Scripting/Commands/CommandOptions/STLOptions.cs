/*
 * Converts STL import and export settings between the scripting enums and the application's
 * internal enums, and holds those settings as option objects. StlImportExportOptionsHelper maps
 * each enum pair member by member in both directions and throws ArgumentOutOfRangeException for
 * any value it does not list. STLImportOptions and STLExportOptions start from fixed defaults;
 * GetCurrent reads UserSettings.Default through the external mappings, and WriteToUserSettings
 * writes back through the internal ones, so reading and then writing leaves every mapped setting
 * as it was.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using System;
    using Numeric;
    using SCUserInterface = OblaLio;

    /// <summary>
    /// Helpers class for DocumentImportOptions and DocumentExportOptions
    /// </summary>
    public static class StlImportExportOptionsHelper
    {
        /// <summary>
        /// Each of the nine LengthUnits members maps to the LengthType of the same name, with
        /// FeetAndInch as a unit of its own; an integer cast to LengthUnits that matches no member
        /// throws ArgumentOutOfRangeException carrying the parameter name and the value.
        /// </summary>
        internal static LengthType GetInternalType(this LengthUnits type)
        {
            switch (type)
            {
                case LengthUnits.Inches: return LengthType.Inches;
                case LengthUnits.Feet: return LengthType.Feet;
                case LengthUnits.FeetAndInch: return LengthType.FeetAndInch;
                case LengthUnits.MM: return LengthType.MM;
                case LengthUnits.CM: return LengthType.CM;
                case LengthUnits.M: return LengthType.M;
                case LengthUnits.uM: return LengthType.uM;
                case LengthUnits.nM: return LengthType.nM;
                case LengthUnits.Mils: return LengthType.Mils;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of the mapping above, so converting MM to LengthType and back yields MM; C#
        /// picks among the GetInternalType and GetExternalType overloads by the enum type of the
        /// receiver.
        /// </summary>
        internal static LengthUnits GetExternalType(this LengthType type)
        {
            switch (type)
            {
                case LengthType.Inches: return LengthUnits.Inches;
                case LengthType.Feet: return LengthUnits.Feet;
                case LengthType.FeetAndInch: return LengthUnits.FeetAndInch;
                case LengthType.MM: return LengthUnits.MM;
                case LengthType.CM: return LengthUnits.CM;
                case LengthType.M: return LengthUnits.M;
                case LengthType.uM: return LengthUnits.uM;
                case LengthType.nM: return LengthUnits.nM;
                case LengthType.Mils: return LengthUnits.Mils;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Same-name mapping for the five resolution levels, System through Custom; an unlisted
        /// value throws.
        /// </summary>
        internal static SCUserInterface.StlResolutionType GetInternalType(
            this StlResolutionType type)
        {
            switch (type)
            {
                case StlResolutionType.System: return SCUserInterface.StlResolutionType.System;
                case StlResolutionType.Coarse: return SCUserInterface.StlResolutionType.Coarse;
                case StlResolutionType.Medium: return SCUserInterface.StlResolutionType.Medium;
                case StlResolutionType.Fine: return SCUserInterface.StlResolutionType.Fine;
                case StlResolutionType.Custom: return SCUserInterface.StlResolutionType.Custom;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of the resolution mapping; export GetCurrent calls it, so an internal resolution
        /// value outside the five listed makes GetCurrent throw instead of returning options.
        /// </summary>
        internal static StlResolutionType GetExternalType(
            this SCUserInterface.StlResolutionType type)
        {
            switch (type)
            {
                case SCUserInterface.StlResolutionType.System: return StlResolutionType.System;
                case SCUserInterface.StlResolutionType.Coarse: return StlResolutionType.Coarse;
                case SCUserInterface.StlResolutionType.Medium: return StlResolutionType.Medium;
                case SCUserInterface.StlResolutionType.Fine: return StlResolutionType.Fine;
                case SCUserInterface.StlResolutionType.Custom: return StlResolutionType.Custom;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Maps the three output choices, one file per design, per component or per body; any other
        /// value throws.
        /// </summary>
        internal static SCUserInterface.StlOutputOption GetInternalType(
            this StlOutputOption type)
        {
            switch (type)
            {
                case StlOutputOption.FilePerDesign:
                    return SCUserInterface.StlOutputOption.FilePerDesign;
                case StlOutputOption.FilePerComponent:
                    return SCUserInterface.StlOutputOption.FilePerComponent;
                case StlOutputOption.FilePerBody:
                    return SCUserInterface.StlOutputOption.FilePerBody;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of the output mapping, used by export GetCurrent.
        /// </summary>
        internal static StlOutputOption GetExternalType(
            this SCUserInterface.StlOutputOption type)
        {
            switch (type)
            {
                case SCUserInterface.StlOutputOption.FilePerDesign: return
                StlOutputOption.FilePerDesign;
                case SCUserInterface.StlOutputOption.FilePerComponent: return
                StlOutputOption.FilePerComponent;
                case SCUserInterface.StlOutputOption.FilePerBody:
                    return StlOutputOption.FilePerBody;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// STLInputOptions and StlInputOptions are separate enums whose names differ only in letter
        /// case; this method goes from the former to the latter, and the one below goes back.
        /// </summary>
        internal static StlInputOptions GetExternalType(this STLInputOptions type)
        {
            switch (type)
            {
                case STLInputOptions.ConnectedMesh: return StlInputOptions.ConnectedMesh;
                case STLInputOptions.GraphicsOnly: return StlInputOptions.GraphicsOnly;
                case STLInputOptions.Solid: return StlInputOptions.Solid;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// ConnectedMesh, GraphicsOnly and Solid map to the internal members of the same names;
        /// anything else throws.
        /// </summary>
        internal static STLInputOptions GetInternalType(this StlInputOptions type)
        {
            switch (type)
            {
                case StlInputOptions.ConnectedMesh: return STLInputOptions.ConnectedMesh;
                case StlInputOptions.GraphicsOnly: return STLInputOptions.GraphicsOnly;
                case StlInputOptions.Solid: return STLInputOptions.Solid;
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }

    /// <summary>
    /// Options for DocumentImportOptions
    /// </summary>
    public class STLImportOptions
    {
        /// <summary>
        /// These constants equal the values the constructor assigns, ConnectedMesh import and no
        /// face merging, though the constructor writes the literal values instead of reading these
        /// constants.
        /// </summary>
        internal const bool DefaultMergeFaces = false;
        internal const StlInputOptions DefaultImportOptions = StlInputOptions.ConnectedMesh;

        /// <inheritdoc cref="SCUserInterface.UserSettings.ImportStlUnits"/>
        public LengthUnits? ImportStlUnits { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.ImportType"/>
        public StlInputOptions ImportType { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.MergeFaces"/>
        public bool MergeFaces { get; set; }

        /// <summary>
        /// Create an instance of STLImportOptions
        /// </summary>
        public STLImportOptions()
        {
            // Null units mean this options object carries no unit; GetCurrent and
            // WriteToUserSettings pass a null through unchanged instead of mapping it.
            ImportStlUnits = null;
            ImportType = StlInputOptions.ConnectedMesh;
            MergeFaces = false;
        }

        /// <summary>
        /// Create STLImportOptions and populate with current user settings
        /// </summary>
        public static STLImportOptions GetCurrent()
        {
            // The object initializer runs after the constructor, so all three defaults are
            // replaced by the current user settings; a null ImportStlUnits stays null, and a value
            // goes through GetExternalType, for example LengthType.CM becomes LengthUnits.CM.
            var result = new STLImportOptions
            {
                ImportStlUnits = SCUserInterface.UserSettings.Default.ImportStlUnits == null
                    ? null
                    : (LengthUnits?)SCUserInterface.UserSettings.Default.ImportStlUnits
                        .Value.GetExternalType(),
                ImportType = SCUserInterface.UserSettings.Default.FileSettings.Stl.ImportType
                    .GetExternalType(),
                MergeFaces = SCUserInterface.UserSettings.Default.FileSettings.Stl.MergeFaces
            };
            return result;
        }

        /// <summary>
        /// Writes StlImportOptions to user settings
        /// </summary>
        public void WriteToUserSettings()
        {
            // Writes units, then import type, then the merge flag; if the import type mapping
            // throws, the units have already been changed and the merge flag has not.
            SCUserInterface.UserSettings.Default.ImportStlUnits = ImportStlUnits == null
                ? null
                : (LengthType?)ImportStlUnits.Value.GetInternalType();
            SCUserInterface.UserSettings.Default.FileSettings.Stl.ImportType = ImportType
                .GetInternalType();
            SCUserInterface.UserSettings.Default.FileSettings.Stl.MergeFaces = MergeFaces;
        }
    }

    /// <summary>
    /// Options for DocumentExportOptions
    /// </summary>
    public class STLExportOptions
    {
        /// <summary>
        /// Angle and deviation bounds with their defaults: 20 lies between 0.05 and 30, and 0.00075
        /// between 0.00003 and 0.002; the properties accept any double, so a value outside these
        /// bounds is stored as given.
        /// </summary>
        internal const double MinimumAngle = 0.05;
        internal const double MaximumAngle = 30d;
        internal const double DefaultAngle = 20d;
        internal const double MinimumDeviation = 0.00003;
        internal const double MaximumDeviation = 0.002;
        internal const double DefaultDeviation = 0.00075;
        internal const ExportFormatType DefaultExportFormatType = ExportFormatType.Binary;
        /// <summary>
        /// The aspect ratio default is a negative int and the maximum edge length default is zero;
        /// both are stored and written to settings as they are.
        /// </summary>
        internal const int DefaultAspectRation = -3;
        internal const double DefaultMaxEdgeLength = 0d;
        internal const bool DefaultUserSystemGraphics = false;
        internal const StlResolutionType DefaultResolutionType =
            StlResolutionType.Medium;
        internal const StlOutputOption DefaultOutputOptions =
        StlOutputOption.FilePerDesign;

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.IsBinary"/>
        public ExportFormatType ExportFormat { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.OutputOption"/>
        public StlOutputOption OutputOption { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.UseSystemGraphics"/>
        public bool UseSystemGraphics { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.ResolutionType"/>
        public StlResolutionType ResolutionType { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.Angle"/>
        public double ResolutionAngle { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.Deviation"/>
        public double ResolutionDeviation { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.AspectRatio"/>
        public int ResolutionAspectRatio { get; set; }

        /// <inheritdoc cref="SCUserInterface.StlFileSettings.MaxEdgeLength"/>
        public double ResolutionMaxEdgeLength { get; set; }

        /// <summary>
        /// Create an instance of STLExportOptions
        /// </summary>
        public STLExportOptions()
        {
            // Every property gets its constant default here, so a new instance means binary
            // format, one file per design, medium resolution, no system graphics, angle 20 and
            // deviation 0.00075.
            ResolutionDeviation = DefaultDeviation;
            ResolutionAngle = DefaultAngle;
            ExportFormat = DefaultExportFormatType;
            ResolutionAspectRatio = DefaultAspectRation;
            ResolutionMaxEdgeLength = DefaultMaxEdgeLength;
            UseSystemGraphics = DefaultUserSystemGraphics;
            ResolutionType = DefaultResolutionType;
            OutputOption = DefaultOutputOptions;
        }

        /// <summary>
        /// Create STLExportOptions and populate with current user settings
        /// </summary>
        public static STLExportOptions GetCurrent()
        {
            // The initializer overwrites all eight constructor defaults from the STL file
            // settings; the boolean IsBinary becomes Binary when true and Text when false, and the
            // two enum settings pass through GetExternalType.
            var result = new STLExportOptions()
                {
                    ExportFormat = SCUserInterface.UserSettings.Default.FileSettings.Stl.IsBinary
                        ? ExportFormatType.Binary
                        : ExportFormatType.Text,
                    OutputOption = SCUserInterface.UserSettings.Default.FileSettings.Stl.OutputOption
                        .GetExternalType(),
                    UseSystemGraphics =
                    SCUserInterface.UserSettings.Default.FileSettings.Stl.UseSystemGraphics,
                    ResolutionType = SCUserInterface
                        .UserSettings.Default.FileSettings.Stl.ResolutionType
                        .GetExternalType(),
                    ResolutionAngle = SCUserInterface.UserSettings.Default.FileSettings.Stl.Angle,
                    ResolutionAspectRatio =
                        SCUserInterface.UserSettings.Default.FileSettings.Stl.AspectRatio,
                    ResolutionMaxEdgeLength =
                        SCUserInterface.UserSettings.Default.FileSettings.Stl.MaxEdgeLength,
                    ResolutionDeviation =
                        SCUserInterface.UserSettings.Default.FileSettings.Stl.Deviation,
                };
            return result;
        }

        /// <summary>
        /// Writes StlExportOptions to user settings
        /// </summary>
        public void WriteToUserSettings()
        {
            // ExportFormat is stored as a boolean that is true only for Binary, so any other
            // ExportFormatType value is saved as false and reads back through GetCurrent as Text;
            // the two enum writes can throw, leaving the settings written before them already
            // changed.
            SCUserInterface.UserSettings.Default.FileSettings.Stl.IsBinary
                = ExportFormat == ExportFormatType.Binary;
            SCUserInterface.UserSettings.Default.FileSettings.Stl.OutputOption
                = OutputOption.GetInternalType();
            SCUserInterface.UserSettings.Default.FileSettings.Stl.UseSystemGraphics
                = UseSystemGraphics;
            SCUserInterface.UserSettings.Default.FileSettings.Stl.ResolutionType
                = ResolutionType.GetInternalType();
            SCUserInterface.UserSettings.Default.FileSettings.Stl.Angle = ResolutionAngle;
            SCUserInterface.UserSettings.Default.FileSettings.Stl.AspectRatio
                = ResolutionAspectRatio;
            SCUserInterface.UserSettings.Default.FileSettings.Stl.MaxEdgeLength
                = ResolutionMaxEdgeLength;
            SCUserInterface.UserSettings.Default.FileSettings.Stl.Deviation
                = ResolutionDeviation;
        }
    }
}
