namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used when exporting the STL file.
    /// </summary>
    public class STLExportOptions
    {
        /// <summary>
        /// Minimum angle for resolution.
        /// </summary>
        internal const double MinimumAngle = (0.05);
        /// <summary>
        /// Maximum angle for resolution.
        /// </summary>
        internal const double MaximumAngle = 30;
        /// <summary>
        /// Default angle for resolution.
        /// </summary>
        internal const double DefaultAngle = 20;
        /// <summary>
        /// Minimum Deviation for resolution (in meters).
        /// </summary>
        internal const double MinimumDeviation = (0.030 * 0.001);
        /// <summary>
        /// Maximum Deviation for resolution (in meters).
        /// </summary>
        internal const double MaximumDeviation = (2 * 0.001);
        /// <summary>
        /// Default Deviation for resolution (in meters).
        /// </summary>
        internal const double DefaultDeviation = (.75 * 0.001);
        /// <summary>
        /// Default stl format (binary/ascii).
        /// </summary>
        internal const ExportFormatType DefaultExportFormatType = ExportFormatType.Binary;
        /// <summary>
        /// Default Aspect Ratio for stl.
        /// </summary>
        internal const int DefaultAspectRation = -1 * 3;
        /// <summary>
        /// Default MaxEdgeLength for stl, 0 being no-op.
        /// </summary>
        internal const double DefaultMaxEdgeLength = 0;
        /// <summary>
        /// Use system graphics to export stl, false by default.
        /// </summary>
        internal const bool DefaultUserSystemGraphics = false;
        /// <summary>
        /// Default StlResolutionType(High/Low/Custom/Medium)
        /// </summary>
        internal const StlResolutionType DefaultResolutionType = StlResolutionType.Medium;
        /// <summary>
        /// Defines where to export the STL data.
        /// </summary>
        internal const StlOutputOption DefaultOutputOptions = StlOutputOption.FilePerDesign;
        /// <summary>
        /// Exposes the units for the STL file.
        /// </summary>
        public LengthUnits? ExportStlUnits { get; set; }
        /// <summary>
        /// Exposes the file format of the STL file.
        /// </summary>
        public ExportFormatType ExportFormat { get; set; }
        /// <summary>
        /// Exposes the output file option for the STL file.
        /// </summary>
        public StlOutputOption OutputOption { get; set; }
        /// <summary>
        /// Exposes the graphics system the STL file.
        /// </summary>
        public bool UseSystemGraphics { get; set; }
        /// <summary>
        /// Exposes the resolution type of the STL file.
        /// </summary>
        public StlResolutionType ResolutionType { get; set; }
        /// <summary>
        /// Exposes the resolution angle of the STL file.
        /// </summary>
        public double ResolutionAngle { get; set; }
        /// <summary>
        /// Exposes the resolution deviation of the STL file.
        /// </summary>
        public double ResolutionDeviation { get; set; }
        /// <summary>
        /// Exposes the resolution aspect ratio of the STL file.
        /// </summary>
        public int ResolutionAspectRatio { get; set; }
        /// <summary>
        /// Exposes the resolution max edge length of the STL file.
        /// </summary>
        public double ResolutionMaxEdgeLength { get; set; }

        /// <summary>
        /// Constructor for STLExportOptions
        /// </summary>
        public STLExportOptions()
        {
            // Defaults apply only to new instances; GetCurrent overwrites every one except
            // ExportStlUnits, which stays null here. Deviation is in meters, so 0.75 * 0.001 =
            // 0.00075 m, inside the 0.00003 to 0.002 range.
            ResolutionDeviation = DefaultDeviation;
            ResolutionAngle = DefaultAngle;
            ExportFormat = DefaultExportFormatType;
            // DefaultAspectRation is -1 * 3 = -3.
            ResolutionAspectRatio = DefaultAspectRation;
            // A max edge length of 0 leaves edge length unconstrained, per the constant's own
            // note.
            ResolutionMaxEdgeLength = DefaultMaxEdgeLength;
            UseSystemGraphics = DefaultUserSystemGraphics;
            ResolutionType = DefaultResolutionType;
            OutputOption = DefaultOutputOptions;
        }

       
        /// <summary>
        /// Gets the current STLExportOptions from user settings.
        /// </summary>
        public static STLExportOptions GetCurrent()
        {
            // Each setting is read straight from user preferences with no clamping to the
            // Minimum/Maximum constants, so stored out-of-range angle or deviation values pass
            // through unchanged.
            var options = new STLExportOptions
            {
                ExportFormat = OblaLio.UserSettings.Default.FileSettings.Stl.IsBinary? ExportFormatType.Binary: ExportFormatType.Ascii,
                OutputOption = StlImportExportOptionsHelper.GetExternalType(OblaLio.UserSettings.Default.FileSettings.Stl.OutputOption),
                UseSystemGraphics = OblaLio.UserSettings.Default.FileSettings.Stl.UseSystemGraphics,
                ResolutionType = StlImportExportOptionsHelper.GetExternalType(OblaLio.UserSettings.Default.FileSettings.Stl.ResolutionType),
                ResolutionAngle = OblaLio.UserSettings.Default.FileSettings.Stl.Angle,
                ResolutionAspectRatio = OblaLio.UserSettings.Default.FileSettings.Stl.AspectRatio,
                ResolutionMaxEdgeLength = OblaLio.UserSettings.Default.FileSettings.Stl.MaxEdgeLength,
                ResolutionDeviation = OblaLio.UserSettings.Default.FileSettings.Stl.Deviation
            };
            // Units are only set when OverrideUnits is on; otherwise they stay null, which means
            // the file is written without a unit override.
            options.ExportStlUnits = OblaLio.UserSettings.Default.FileSettings.Stl.OverrideUnits
                ? StlImportExportOptionsHelper.GetExternalType(OblaLio.UserSettings.Default.FileSettings.Stl.NewUnits)
                : (LengthUnits?) null;
            return options;
        }

        /// <summary>
        /// Writes current options to the user settings for every Export STL run.
        /// </summary>
        public void WriteToUserSettings()
        {
            // Null ExportStlUnits clears OverrideUnits but leaves the stored NewUnits as it was,
            // so a later GetCurrent with the flag back on will see the old units.
            if (ExportStlUnits.HasValue)
            {
                OblaLio.UserSettings.Default.FileSettings.Stl.OverrideUnits = true;
                OblaLio.UserSettings.Default.FileSettings.Stl.NewUnits =
                    StlImportExportOptionsHelper.GetInternalType(ExportStlUnits.Value);
            }
            else
            {
                OblaLio.UserSettings.Default.FileSettings.Stl.OverrideUnits = false;
            }
            // Only Binary sets IsBinary; any other format value is saved as ASCII.
            OblaLio.UserSettings.Default.FileSettings.Stl.IsBinary = ExportFormat == ExportFormatType.Binary;
            OblaLio.UserSettings.Default.FileSettings.Stl.OutputOption = StlImportExportOptionsHelper.GetInternalType(OutputOption);
            OblaLio.UserSettings.Default.FileSettings.Stl.UseSystemGraphics = UseSystemGraphics;
            // The enum helpers throw or map per their own rules; an unmapped ResolutionType or
            // OutputOption would fail here after the earlier settings are already written.
            OblaLio.UserSettings.Default.FileSettings.Stl.ResolutionType =
                StlImportExportOptionsHelper.GetInternalType(ResolutionType);
            OblaLio.UserSettings.Default.FileSettings.Stl.Angle = ResolutionAngle;
            OblaLio.UserSettings.Default.FileSettings.Stl.AspectRatio = ResolutionAspectRatio;
            OblaLio.UserSettings.Default.FileSettings.Stl.MaxEdgeLength = ResolutionMaxEdgeLength;
            // Values are written one at a time with no rollback, so an exception part way through
            // leaves the preferences partly updated.
            OblaLio.UserSettings.Default.FileSettings.Stl.Deviation = ResolutionDeviation;
        }
    }
}
