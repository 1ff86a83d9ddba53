/*
 * Runs a single license check at startup. It first creates a ResourceLoad instance, and if
 * CryFilesPresent returns true the program exits with no further work. Otherwise CheckLic decides
 * the outcome: on success two string values are written under the current user's registry hive and
 * the license ID is logged, and on failure a failure line is logged. OurLog appends timestamped
 * lines to a file under the roaming application data folder. Every step swallows its exceptions,
 * so any failure ends quietly.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using VeltaLia;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace LicenseAdmin
{
    static class Program
    {
        private static ResourceLoad LicenseObject;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try {
                LicenseObject = new ResourceLoad();
                if (LicenseObject.CryFilesPresent()) {
                    // Returning here skips the license check and every registry and log write.
                    return;
                }
                bool result = LicenseObject.CheckLic(false, false, false, false);
                if (result) {
                    SaveStringToRegistry(@"Software\OblaLio\SerialSet", "Set", "True");
                    SaveStringToRegistry(@"Software\OblaLio\SerialNumber", "Serial", LicenseObject.LicenseID());
                    // LicenseID is called again rather than reused, so the logged serial comes
                    // from a second call.
                    OurLog("Success: serial is " + LicenseObject.LicenseID());

                } else {
                    OurLog("Failed!");
                }
            } catch (Exception) {
            }
        }
        public static void OurLog(string outString) {
            try {

                string fileInWorkingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                fileInWorkingDirectory = fileInWorkingDirectory + System.IO.Path.DirectorySeparatorChar +
                                         "SCTemp";
                if (!System.IO.Directory.Exists(fileInWorkingDirectory)) {
                    System.IO.Directory.CreateDirectory(fileInWorkingDirectory);
                }
                string fileOutName = fileInWorkingDirectory + System.IO.Path.DirectorySeparatorChar + "la.out";
                // Append mode creates the file if it is absent and writes at its end, and
                // FileShare.Read lets other readers open it meanwhile.
                using (System.IO.FileStream fs = new System.IO.FileStream(fileOutName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                using (System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs)) {
                    m_streamWriter.WriteLine(outString + " at " + DateTime.Now);
                    m_streamWriter.Flush();
                    m_streamWriter.Close();
                }
            } catch {
            }
        }
        public static void SaveStringToRegistry(string KeyName, string ValueName, string Value) {
            try {
                // CreateSubKey opens the key if it exists and creates it and any missing parent
                // keys otherwise, so repeated runs overwrite the same value.
                RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(KeyName);
                RegKey.SetValue(ValueName, Value, RegistryValueKind.String);
                RegKey.Close();
            } catch (Exception) {
            }
        }


    }
}
