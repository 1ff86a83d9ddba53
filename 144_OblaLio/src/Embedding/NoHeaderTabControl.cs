/*
 * Tab control that hides its header strip while it holds one tab or none, outside the designer, by
 * answering the tab-rectangle adjustment message itself; with two or more tabs, or at design time,
 * the message reaches the base control as usual.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.Embedding
{
    public class NoHeaderTabControl : TabControl
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        private System.ComponentModel.IContainer components;

        #region Construction
        public NoHeaderTabControl()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides
        protected override void WndProc(ref Message m)
        {
            // Hide the tab header when there is only one tab, but keep it visible in the designer
            if (m.Msg == TCM_ADJUSTRECT && TabCount <= 1 && !DesignMode)
            {
                // Replying without calling base skips the control's own rectangle adjustment, so
                // the page area is not shrunk to make room for tabs.
                m.Result = (System.IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
