using System;

namespace OblaLio.Api.V23
{
    internal class ApplyOptions : IDisposable
    {
        readonly IOptions oldOptions;
        readonly bool wasSuppressed;

        /// <summary>
        /// With null options nothing is captured or applied.
        /// </summary>
        public ApplyOptions(IOptions options)
        {
            if (options == null)
            {
                oldOptions = null;
                return;
            }

            // capture the old options
            wasSuppressed = WatchSettingsProperty.IsSuppressed;
            // Change notifications are suppressed while the options are swapped in, so script
            // handlers do not fire for test setup.
            WatchSettingsProperty.IsSuppressed = true;
            // The current settings are captured before Apply overwrites them, so Dispose can
            // restore them.
            oldOptions = options.Capture(UserSettings.Default);

            // and apply the current options
            options.Apply(UserSettings.Default);
        }

        #region IDisposable

        public void Dispose()
        {
            if (oldOptions != null)
            {
                oldOptions.Apply(UserSettings.Default);
                // Restores the suppression flag saved at construction, even when a nested scope had
                // turned it on.
                WatchSettingsProperty.IsSuppressed = wasSuppressed;
            }
        }

        #endregion
    }
}
