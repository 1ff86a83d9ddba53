using System;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Puts options in force for the span of a using block (as V23's): the settings they replace
    /// are captured first and restored on Dispose; null options change nothing.
    /// </summary>
    internal class ApplyOptions : IDisposable
    {
        readonly IOptions oldOptions;
        readonly bool wasSuppressed;

        public ApplyOptions(IOptions options)
        {
            if (options == null)
            {
                oldOptions = null;
                return;
            }

            // Change notifications are suppressed while the options are swapped in.
            wasSuppressed = WatchSettingsProperty.IsSuppressed;
            WatchSettingsProperty.IsSuppressed = true;
            oldOptions = options.Capture(UserSettings.Default);

            options.Apply(UserSettings.Default);
        }

        public void Dispose()
        {
            if (oldOptions != null)
            {
                oldOptions.Apply(UserSettings.Default);
                WatchSettingsProperty.IsSuppressed = wasSuppressed;
            }
        }
    }
}
