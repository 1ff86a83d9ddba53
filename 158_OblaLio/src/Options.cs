using System.Configuration;

namespace OblaLio
{
    /// <summary>
    /// The program's debug options, kept in the user-scoped section of the program's settings file like
    /// <see cref="UserSettings"/>; the debug options page binds to <see cref="Default"/>.
    /// </summary>
    public sealed class Options : ApplicationSettingsBase
    {
        private static readonly Options defaultInstance = (Options)Synchronized(new Options());

        public static Options Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Loads documents in recovery mode: their parts load in the foreground, one after the other.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EnableRecoveryModeWhenLoadingDocument
        {
            get { return (bool)this["EnableRecoveryModeWhenLoadingDocument"]; }
            set { this["EnableRecoveryModeWhenLoadingDocument"] = value; }
        }

        /// <summary>
        /// How JT Open files are imported, a JTOpenImportMethod value (numbered from 1; 1 is Native).
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int DebugJTOpenImportMethod
        {
            get { return (int)this["DebugJTOpenImportMethod"]; }
            set { this["DebugJTOpenImportMethod"] = value; }
        }

        /// <summary>
        /// Replays journals for show: with the animations and without the journal's sleep between steps.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool JournalCosmeticReplay
        {
            get { return (bool)this["JournalCosmeticReplay"]; }
            set { this["JournalCosmeticReplay"] = value; }
        }
    }
}
