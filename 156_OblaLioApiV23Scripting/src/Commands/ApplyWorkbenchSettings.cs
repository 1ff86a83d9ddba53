/*
 * Scopes the WorkbenchSettings of the current UserSettings.Default.FileSettings, for use in a
 * using block. The constructor saves the old value and the suppression flag, turns suppression on
 * and installs the given settings. Dispose writes the saved value and flag back.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands
{
    internal class ApplyWorkbenchSettings :
            IDisposable
    {
        #region Public Methods

        public ApplyWorkbenchSettings( WorkbenchSettings settings )
        {
            if (settings == null)
                return;
            wasSuppressed = WatchSettingsProperty.IsSuppressed;
            WatchSettingsProperty.IsSuppressed = true;
            oldSettings = UserSettings.Default.FileSettings.WorkbenchSettings;
            UserSettings.Default.FileSettings.WorkbenchSettings = settings;
        }

        public void Dispose( )
        {
            // Writes into the FileSettings that is current when Dispose runs, because that object
            // is read again here.
            if (oldSettings != null)
                UserSettings.Default.FileSettings.WorkbenchSettings = oldSettings;
            WatchSettingsProperty.IsSuppressed = wasSuppressed;
        }

        #endregion Public Methods

        #region Private Fields

        private readonly WorkbenchSettings oldSettings;
        private readonly bool wasSuppressed;

        #endregion Private Fields
    }
}
