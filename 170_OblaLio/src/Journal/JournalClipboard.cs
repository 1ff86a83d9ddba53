using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio.Journal
{
    /// <summary>
    /// The program's way to the Windows clipboard, which a replay (or another program) may hold open for a
    /// moment: what it sets is retried as the clipboard allows, so a copy recorded in a journal replays the same.
    /// </summary>
    public static class JournalClipboard
    {
        private const int RetryTimes = 10;
        private const int RetryDelay = 100;

        /// <summary>Puts data on the clipboard; with copy it stays there after the program ends.</summary>
        public static void SetDataObject(object data, bool copy)
        {
            Clipboard.SetDataObject(data, copy);
        }

        /// <summary>As <see cref="SetDataObject(object, bool)"/>, trying retryTimes times retryDelay ms apart.</summary>
        public static void SetDataObject(object data, bool copy, int retryTimes, int retryDelay)
        {
            Clipboard.SetDataObject(data, copy, retryTimes, retryDelay);
        }

        /// <summary>Puts the text on the clipboard (kept after the program ends), retrying while it is busy.</summary>
        public static void SetText(string text)
        {
            Clipboard.SetDataObject(new DataObject(DataFormats.UnicodeText, text), true, RetryTimes, RetryDelay);
        }

        public static IDataObject GetDataObject()
        {
            return Clipboard.GetDataObject();
        }

        public static string GetText()
        {
            return Clipboard.GetText();
        }

        public static string GetText(TextDataFormat format)
        {
            return Clipboard.GetText(format);
        }

        public static bool ContainsText()
        {
            return Clipboard.ContainsText();
        }

        public static bool ContainsText(TextDataFormat format)
        {
            return Clipboard.ContainsText(format);
        }

        /// <summary>
        /// Empties the clipboard, trying again while another program holds it; the last failure is thrown.
        /// </summary>
        public static void RetryClear()
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    Clipboard.Clear();
                    return;
                }
                catch (ExternalException)
                {
                    if (attempt >= RetryTimes)
                        throw;
                    Thread.Sleep(RetryDelay);
                }
            }
        }
    }
}
