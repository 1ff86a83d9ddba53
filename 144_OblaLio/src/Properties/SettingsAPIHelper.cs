using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace OblaLio.Properties
{
    /// <summary>
    /// Rereads the user settings when the settings file has been replaced (scripts that open or save a document with a
    /// settings file of their own swap it in and back), and keeps the message of a settings file that could not be
    /// read, which the start shows unless it runs headless.
    /// </summary>
    public static class SettingsAPIHelper
    {
        /// <summary>
        /// The message of the last settings file that could not be read; null while the settings read well.
        /// </summary>
        public static string SettingErrorMessage { get; private set; }

        /// <summary>
        /// Reads the settings back from the settings file and tells every listener that each setting may have
        /// changed. A file that cannot be read leaves its message in <see cref="SettingErrorMessage"/>, shown to the
        /// user unless <paramref name="headless"/>.
        /// </summary>
        public static void Reset(bool headless)
        {
            try
            {
                UserSettings.Default.Reload();
                UserSettings.Default.ReinitializeSettings();
                SettingErrorMessage = null;
            }
            catch (Exception e)
            {
                SettingErrorMessage = e.Message;
                Trace.WriteLine("Error reading the settings file: " + e.Message);
                if (!headless)
                {
                    MessageBox.Show(SettingErrorMessage);
                }
            }
        }
    }
}
