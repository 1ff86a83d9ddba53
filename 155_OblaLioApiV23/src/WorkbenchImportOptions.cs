using System.ComponentModel;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The workbench (simulation) import settings of <see cref="ImportOptions"/>, read from and
    /// written to the user settings' workbench settings as V19's are. Holds the settings this
    /// version's callers read.
    /// </summary>
    public class WorkbenchImportOptions : RemoteObject
    {
        /// <summary>
        /// Whether connected beams are merged into one body when sent to the workbench.
        /// </summary>
        [DefaultValue(true)]
        public bool MergeBeams { get; set; }

        internal WorkbenchImportOptions()
        {
            MergeBeams = true;
        }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal WorkbenchImportOptions(UserSettings settings)
        {
            MergeBeams = settings.FileSettings.WorkbenchSettings.MergeBeams;
        }

        internal void Apply(UserSettings settings)
        {
            settings.FileSettings.WorkbenchSettings.MergeBeams = MergeBeams;
        }
    }
}
