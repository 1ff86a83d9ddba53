using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// The options panel of the licence ("License" in the options dialog).
    /// </summary>
    internal class LicenseOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Runs the licence reset tool (ResetLicense.exe, in the working directory, as the start runs it when the
        /// user asks for a new licence), which clears the stored licence so that the next check asks for one.
        /// </summary>
        /// <param name="waitForExit">Whether to wait until the tool has ended.</param>
        public static void RunLicenseResetTool(bool waitForExit)
        {
            Process process = Process.Start(new ProcessStartInfo("ResetLicense.exe"));
            if (waitForExit)
            {
                process.WaitForExit();
            }
        }
    }
}
