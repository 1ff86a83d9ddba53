/*
 * A floating panel that hosts an auto-sizing special results settings panel. It moves itself again
 * whenever the panel's size changes, and its TopOffset is reduced by its own height. The
 * SizeChanged handler is detached when the form is disposed.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Class for presenting special results settings panel as floating panel
    /// </summary>
    internal class SrSetupFloating : Floating
    {
        private MainForm mainForm;
        private SpecialResultsSettingsPanel panel;
        public SrSetupFloating(MainForm mainForm)
            : base(mainForm, false)
        {
            this.mainForm = mainForm;
        }

        protected override void PopulateContents()
        {
            panel = new SpecialResultsSettingsPanel(mainForm);

            panel.Dock = DockStyle.Fill;
            // GrowAndShrink autosizing changes the panel's size to fit its content, and each
            // change raises SizeChanged.
            panel.AutoSize = true;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.SizeChanged += Panel_SizeChanged;
            // Detaches the handler on Disposed, so a panel that outlives the form no longer calls
            // SetLocation.
            Disposed += (object o, EventArgs e) =>
            {
                panel.SizeChanged -= Panel_SizeChanged;
                return;
            };
            // The padding goes on this form, not on the panel, because the panel fills the form.
            Padding = new Padding(ApplicationHelper.Instance.ScaleDpiValue(10));
            Controls.Add(panel);
            this.SetLocation();
        }
        // SR Setup should start from Bottom
        private void Panel_SizeChanged(object sender, EventArgs e)
        {
            SetLocation();
        }
        /// <summary>
        /// Returns base + scaled 143 - Height. Example: at 100% scale with Height 100, this is base
        /// + 43, so each pixel of growth lowers the value by one pixel.
        /// </summary>
        protected override int TopOffset
        {
            get
            {
                return base.TopOffset +
                    ApplicationHelper.Instance.ScaleDpiValue(143) - Height;
            }
        }
    }
}
