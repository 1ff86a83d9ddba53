/*
 * Supplies a placeholder form that provides status text when the application is hosted inside
 * another window. Reads come from GraphicsSceneContext.StatusTextView, writes go to the main form
 * behind ApplicationHelper, and override text is dropped. Win32Window exposes a raw handle through
 * IWin32Window.
 */
using System;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Core
{
    internal class EmbeddedDummyTopLevelForm : Form, IStatusText
    {
        public string GetStatusText()
        {
            // A null view text becomes an empty string, so callers never receive null.
            return GraphicsSceneContext.StatusTextView ?? string.Empty;
        }

        public void SetOverrideStatusText(string text, int delay, bool showInView = true)
        {
        }

        public void SetStatusText(string text, bool updateActiveView = true)
        {
            ApplicationHelper.Instance.IMainForm.SetStatusText(text, updateActiveView);
        }
    }

    internal class Win32Window : IWin32Window
    {
        private readonly IntPtr handle;

        /// <summary>
        /// The handle is stored as given, without any check.
        /// </summary>
        public Win32Window(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle => this.handle;
    }
}
