/*
 * Holds STL export settings for scripts and moves them to and from the application's user
 * settings. GetCurrent starts from the constructor defaults, then overwrites every exposed
 * property from UserSettings.Default.FileSettings.Stl, converting enums with GetExternalType.
 * WriteToUserSettings does the reverse with GetInternalType. Edits to the object returned by
 * GetCurrent reach the shared settings only when WriteToUserSettings is called.
 */
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class STLExportOptions
    {
        /// <summary>
        /// Tessellation limits and defaults. The constructor takes its starting values from the
        /// Default constants in this group.
        /// </summary>
        internal const double MinimumAngle = 0.05;
        internal const double MaximumAngle = 30.0;
        internal const double DefaultAngle = 20.0;
        internal const double MinimumDeviation = 0.00003;
        internal const double MaximumDeviation = 0.002;
        internal const double DefaultDeviation = 0.00075;
        internal const ExportFormatType DefaultExportFormatType = ExportFormatType.Binary;
        internal const int DefaultAspectRation = -3;
        internal const double DefaultMaxEdgeLength = 0.0;
        internal const bool DefaultUserSystemGraphics = false;
        internal const StlResolutionType DefaultResolutionType = StlResolutionType.Medium;
        internal const StlOutputOption DefaultOutputOptions = StlOutputOption.FilePerDesign;

        /// <summary>
        /// Null means units are not overridden. GetCurrent yields null whenever OverrideUnits is
        /// off, and WriteToUserSettings clears OverrideUnits for null.
        /// </summary>
        [LocalizedParameter("ExportStlUnits", "ScriptExportStlUnits")]
        public LengthUnits? ExportStlUnits { get; set; }

        /// <summary>
        /// Stored in settings as the boolean IsBinary: Binary writes true and any other value
        /// writes false, which GetCurrent reads back as Normal.
        /// </summary>
        [LocalizedParameter("ExportFormat", "ScriptExportFormat")]
        public ExportFormatType ExportFormat { get; set; }

        [LocalizedParameter("OutputOption", "ScriptOutputOption")]
        public StlOutputOption OutputOption { get; set; }

        [LocalizedParameter("UseSystemGraphics", "ScriptUseSystemGraphics")]
        public bool UseSystemGraphics { get; set; }

        [LocalizedParameter("ResolutionType", "ScriptResolutionType")]
        public StlResolutionType ResolutionType { get; set; }

        [ValueParameter("ResolutionAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptResolutionAngle")]
        public double ResolutionAngle { get; set; }

        [ValueParameter("ResolutionDeviation", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptResolutionDeviation")]
        public double ResolutionDeviation { get; set; }

        [IntValidation("ResolutionAspectRatio", int.MinValue, int.MaxValue, true, "ScriptResolutionAspectRatio")]
        public int ResolutionAspectRatio { get; set; }

        [ValueParameter("ResolutionMaxEdgeLength", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptResolutionMaxEdgeLength")]
        public double ResolutionMaxEdgeLength { get; set; }
 
        /// <summary>
        /// ExportStlUnits is not assigned, so it stays null and a fresh instance asks for no unit
        /// override.
        /// </summary>
        public STLExportOptions()
        {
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
        /// NewUnits is read only when OverrideUnits is true. For example, OverrideUnits false with
        /// NewUnits set to some unit still gives ExportStlUnits null.
        /// </summary>
        public static STLExportOptions GetCurrent()
        {
            var stlOptions = new STLExportOptions()
            {
                ExportFormat = UserSettings.Default.FileSettings.Stl.IsBinary ? ExportFormatType.Binary : ExportFormatType.Normal,
                OutputOption = UserSettings.Default.FileSettings.Stl.OutputOption.GetExternalType(),
                UseSystemGraphics = UserSettings.Default.FileSettings.Stl.UseSystemGraphics,
                ResolutionType = UserSettings.Default.FileSettings.Stl.ResolutionType.GetExternalType(),
                ResolutionAngle = UserSettings.Default.FileSettings.Stl.Angle,
                ResolutionAspectRatio = UserSettings.Default.FileSettings.Stl.AspectRatio,
                ResolutionMaxEdgeLength = UserSettings.Default.FileSettings.Stl.MaxEdgeLength,
                ResolutionDeviation = UserSettings.Default.FileSettings.Stl.Deviation,
                ExportStlUnits = UserSettings.Default.FileSettings.Stl.OverrideUnits ? UserSettings.Default.FileSettings.Stl.NewUnits.GetExternalType() : (LengthUnits?)null
            };
            return stlOptions;
        }

        public void WriteToUserSettings()
        {
            // With no unit value, NewUnits is left as it was and only the override flag is turned
            // off.
            if (ExportStlUnits.HasValue)
            {
                UserSettings.Default.FileSettings.Stl.OverrideUnits = true;
                UserSettings.Default.FileSettings.Stl.NewUnits = ExportStlUnits.Value.GetInternalType();
            }
            else
                UserSettings.Default.FileSettings.Stl.OverrideUnits = false;
            UserSettings.Default.FileSettings.Stl.IsBinary = ExportFormat == ExportFormatType.Binary;
            // Enum values go through GetInternalType, the counterpart of the GetExternalType calls
            // in GetCurrent, so a value read and written back unchanged round-trips.
            UserSettings.Default.FileSettings.Stl.OutputOption = OutputOption.GetInternalType();
            UserSettings.Default.FileSettings.Stl.UseSystemGraphics = UseSystemGraphics;
            UserSettings.Default.FileSettings.Stl.ResolutionType = ResolutionType.GetInternalType();
            // The resolution values are written as plain numbers, with no clamping to the minimum
            // and maximum constants above.
            UserSettings.Default.FileSettings.Stl.Angle = ResolutionAngle;
            UserSettings.Default.FileSettings.Stl.AspectRatio = ResolutionAspectRatio;
            UserSettings.Default.FileSettings.Stl.MaxEdgeLength = ResolutionMaxEdgeLength;
            UserSettings.Default.FileSettings.Stl.Deviation = ResolutionDeviation;
        }
    }
}
