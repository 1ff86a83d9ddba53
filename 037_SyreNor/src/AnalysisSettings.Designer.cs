using System.Configuration;

namespace SyreNor
{
    [System.Configuration.SettingsGroupNameAttribute("Analysis.Properties.Settings")]
    internal class AnalysisSettings : ApplicationSettingsBase
    {
        static AnalysisSettings()
        {
            Default = (AnalysisSettings)Synchronized(new AnalysisSettings());
        }

        public static AnalysisSettings Default { get; private set; }

        [DefaultSettingValue("false")]
        [UserScopedSetting()]
        public bool UseTolerantStitching
        {
            get
            {
                return ((bool)(this["UseTolerantStitching"]));
            }
        }

        [DefaultSettingValue("0.0001")]
        [UserScopedSetting()]
        public double StitchingTolerance
        {
            get
            {
                return ((double)(this["StitchingTolerance"]));
            }
        }
    }
}
