/*
 * Exposes two read-only, user-scoped stitching settings through one shared Default instance:
 * whether tolerant stitching is on (default false) and its tolerance (default 0.0001).
 */
using System.Configuration;

namespace SyreNor
{
    [SettingsGroupName("Analysis.Properties.Settings")]
    internal class AnalysisSettings : ApplicationSettingsBase
    {
        public static AnalysisSettings Default { get; private set; }

        static AnalysisSettings()
        {
            // Synchronized wraps the instance so that Default can be read from several threads.
            Default = ((AnalysisSettings)(SettingsBase.Synchronized(new AnalysisSettings())));
        }

        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool UseTolerantStitching
        {
            get
            {
                return ((bool)(this["UseTolerantStitching"]));
            }
        }
        [UserScopedSetting()]
        [DefaultSettingValue("0.0001")]
        public double StitchingTolerance
        {
            get
            {
                return ((double)(this["StitchingTolerance"]));
            }
        }
    }
}
