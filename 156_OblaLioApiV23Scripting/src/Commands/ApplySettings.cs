/*
 * Temporarily replaces UserSettings.Default.FileSettings with the given settings while
 * WatchSettingsProperty is suppressed. Dispose puts back both the old settings and the earlier
 * suppression flag, so the type is meant to wrap work in a using block.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands
{
    internal class ApplySettings :
            IDisposable
    {
        #region Public Methods

        public ApplySettings( FileSettings settings )
        {
            // Null settings leave the current file settings and the suppression state in place.
            wasSuppressed = WatchSettingsProperty.IsSuppressed;
            if (settings == null)
                return;
            // Suppression is switched on before the swap, so the assignment below already happens
            // with it set.
            WatchSettingsProperty.IsSuppressed = true;
            oldSettings = UserSettings.Default.FileSettings;
            UserSettings.Default.FileSettings = settings;
        }

        public void Dispose( )
        {
            if (oldSettings != null)
                UserSettings.Default.FileSettings = oldSettings;
            WatchSettingsProperty.IsSuppressed = wasSuppressed;
        }

        #endregion Public Methods

        #region Private Fields

        private readonly FileSettings oldSettings;
        private readonly bool wasSuppressed;

        #endregion Private Fields
    }
}
