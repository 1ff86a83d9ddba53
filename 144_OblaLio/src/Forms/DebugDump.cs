/*
 * Sends debug text and frame-rate updates to a DebugWindow that is created on the first AddText or
 * ShowWindow call. Until that window exists, Clear and UpdateFpsText do nothing and IsVisible is
 * false. Objects is only stored and returned as given.
 */
using System.Collections.Generic;

namespace OblaLio.Forms
{
    public class DebugDump : IDebugDump
    {
        private MainForm mainForm;
        internal DebugWindow debugWindow;
        private ICollection<object> objects;

        public DebugDump(MainForm mainForm)
        {
            this.mainForm = mainForm;
        }

        #region IDebugDump implementation
        ICollection<object> IDebugDump.Objects
        {
            get { return objects; }
            set { objects = value; }
        }

        void IDebugDump.AddText(string text)
        {
            // The window is created on demand but not shown here, so text piles up until
            // ShowWindow is called.
            if (debugWindow == null)
                debugWindow = new DebugWindow(this);

            debugWindow.RichTextBox.AppendText(text);
        }

        void IDebugDump.Clear()
        {
            if (debugWindow != null)
                debugWindow.RichTextBox.Clear();
        }

        bool IDebugDump.IsVisible
        {
            get { return debugWindow != null && debugWindow.Visible; }
        }

        void IDebugDump.ShowWindow()
        {
            if (debugWindow == null)
                debugWindow = new DebugWindow(this);

            // BringToFront raises a window that is already open but hidden behind other windows.
            debugWindow.Show();
            debugWindow.BringToFront();
        }

        void IDebugDump.UpdateFpsText(double fps)
        {
            if (debugWindow != null)
                debugWindow.UpdateFpsText(fps);
        }
        #endregion IDebugDump implementation
    }
}
