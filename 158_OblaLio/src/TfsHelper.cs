/*
 * Checks files out and in by running the tf.exe command-line client. ProgramExists scans each PATH
 * entry for tf.exe. RunTf calls it first, starts tf.exe hidden with redirected output, and on a
 * nonzero exit code shows stderr in a message box and returns false. IsCheckedOut never calls
 * tf.exe and looks only at the file's read-only flag. Filenames and comments go through
 * EscapeQuoted before being wrapped in quotes, so embedded quotes and trailing backslashes come
 * through command-line parsing intact.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OblaLio
{
    public static class TfsHelper
    {
        public static bool ProgramExists()
        {
            string pathEnv = Environment.GetEnvironmentVariable("PATH");
            foreach (string path in pathEnv.Split(';'))
            {
                try
                {
                    // An entry that makes Path.Combine or File.Exists throw is skipped, and the
                    // search goes on with the next entry.
                    if (File.Exists(Path.Combine(path, "tf.exe")))
                        return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public static bool IsCheckedOut(string filename)
        {
            FileInfo info = new FileInfo(filename);
            // A writable file counts as checked out.
            return !info.IsReadOnly;
        }

        public static bool Checkout(string filename)
        {
            string tfArgs = String.Format("checkout \"{0}\"", EscapeQuoted(filename));
            return RunTf("checkout", tfArgs);
        }

        public static bool Checkin(string filename, string comment)
        {

            string tfArgs = String.Format("checkin \"{0}\" /comment:\"{1}\" /noprompt", EscapeQuoted(filename), EscapeQuoted(comment));
            return RunTf("checkin", tfArgs);
        }

        private static string EscapeQuoted(string value)
        {
            // Null and empty values are returned unchanged; String.Format writes nothing for them,
            // leaving an empty quoted argument.
            if (string.IsNullOrEmpty(value))
                return value;
            // Doubles any backslashes before a quote and escapes the quote itself: a"b becomes
            // a\"b, and a\"b becomes a\\\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Doubles trailing backslashes so the caller's closing quote is not escaped: C:\dir\
            // becomes C:\dir\\.
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        private static bool RunTf(string action, string tfArgs)
        {
            // When tf.exe is not on PATH, the call fails quietly, with no message box.
            if (!TfsHelper.ProgramExists())
                return false;

            ProcessStartInfo psi = new ProcessStartInfo("tf.exe");
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;

            psi.Arguments = tfArgs;

            // Drains stdout in the background and reads stderr before waiting for exit, so a large
            // output cannot block tf.exe on a full pipe.
            using (Process tfProcess = Process.Start(psi))
            {
                tfProcess.BeginOutputReadLine();
                string errors = tfProcess.StandardError.ReadToEnd();
                tfProcess.WaitForExit();

                // Only stderr is shown on failure; stdout is drained but discarded.
                if (tfProcess.ExitCode != 0)
                {
                    // The action name fills the caption, for example "Cannot checkin file".
                    MessageBox.Show(null, errors, "Cannot " + action + " file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;

        }
    }
}
