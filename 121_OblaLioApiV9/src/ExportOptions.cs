using System;
using System.ComponentModel;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents the options for exporting files
    /// </summary>
    public class ExportOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// Gets or sets whether bodies are cleaned up as they are exported
        /// </summary>
        [DefaultValue(false)]
        public bool CleanUpBodies { get; set; }

        /// <summary>
        /// Gets or sets whether object names are exported
        /// </summary>
        [DefaultValue(false)]
        public bool ExportNames { get; set; }

        /// <summary>
        /// Creates a new <see cref="ExportOptions"/> object with default values
        /// </summary>
        public static ExportOptions Create()
        {
            return ApplicationStatic.Instance.CreateExportOptions();
        }

        internal ExportOptions()
        {
            this.SetDefaults();
        }
        internal ExportOptions(UserSettings settings)
        {
            this.CleanUpBodies = CleanUpBodiesSetting.GetValue(settings);
            this.ExportNames = ExportNamesSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            CleanUpBodiesSetting.SetValue(settings, this.CleanUpBodies);
            ExportNamesSetting.SetValue(settings, this.ExportNames);
        }

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new ExportOptions(settings);
        }
        void IOptions.Apply(UserSettings settings)
        {
            this.Apply(settings);
        }

        private static class CleanUpBodiesSetting
        {
            internal const string Name = "FileSettings.ExportProcessing.ImproveDataOnExport";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ExportProcessing.ImproveDataOnExport;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ExportProcessing.ImproveDataOnExport = value;
            }
        }
        private static class ExportNamesSetting
        {
            internal const string Name = "FileSettings.ExportProcessing.ExportObjectNames";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ExportProcessing.ExportObjectNames;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ExportProcessing.ExportObjectNames = value;
            }
        }
    }
}
