/*
 * Applies an IOptions to UserSettings.Default until disposal: the constructor raises
 * WatchSettingsProperty.IsSuppressed, captures the current values, then applies the new ones;
 * Dispose reapplies the captured values and restores the flag.
 */
using System;

namespace OblaLio.Api.V13
{
    internal class ApplyOptions : IDisposable
    {
        private readonly IOptions oldOptions;
        private readonly bool wasSuppressed;

        public ApplyOptions(IOptions options)
        {
            // Null options capture nothing, so Dispose leaves the settings untouched.
            if (options == null)
            {
                this.oldOptions = null;
            }
            else
            {
                this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
                WatchSettingsProperty.IsSuppressed = true;
                this.oldOptions = options.Capture(UserSettings.Default);
                options.Apply(UserSettings.Default);
            }
        }

        public void Dispose()
        {
            if (this.oldOptions != null)
            {
                this.oldOptions.Apply(UserSettings.Default);
                WatchSettingsProperty.IsSuppressed = this.wasSuppressed;
            }
        }
    }
}
