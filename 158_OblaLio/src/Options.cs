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
    }
}
