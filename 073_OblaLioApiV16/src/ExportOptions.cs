using System.ComponentModel;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The export settings the V16 scripting's document save applies while it saves (through
    /// ApplyOptions), read from and written to the user settings (as V17's).
    /// </summary>
    public class ExportOptions : IOptions
    {
        /// <summary>
        /// Backed by the ImproveDataOnExport setting.
        /// </summary>
        [DefaultValue(false)]
        public bool CleanUpBodies { get; set; }

        [DefaultValue(false)]
        public bool ExportNames { get; set; }

        /// <summary>
        /// New options hold the defaults, not the current user settings.
        /// </summary>
        public static ExportOptions Create()
        {
            return new ExportOptions();
        }

        internal ExportOptions()
        {
        }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal ExportOptions(UserSettings settings)
        {
            CleanUpBodies = settings.FileSettings.ExportProcessing.ImproveDataOnExport;
            ExportNames = settings.FileSettings.ExportProcessing.ExportObjectNames;
        }

        internal void Apply(UserSettings settings)
        {
            settings.FileSettings.ExportProcessing.ImproveDataOnExport = CleanUpBodies;
            settings.FileSettings.ExportProcessing.ExportObjectNames = ExportNames;
        }

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new ExportOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }
    }
}
