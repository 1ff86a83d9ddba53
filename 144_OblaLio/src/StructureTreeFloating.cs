/*
 * A floating panel that hosts the main form's shared structure view, giving it a DPI-scaled 260 x
 * 525 size, 10 px padding and the panel background, and then placing itself with SetLocation.
 */
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Class for showing structure tree panel as floating panel
    /// </summary>
    internal class StructureTreeFloating : Floating
    {
        private const int w = 200;
        private const int h = 300;
        private StructureViewPanel panel;
        public StructureTreeFloating(MainForm mainForm)
            : base(mainForm, false)
        {

        }

        protected override void PopulateContents()
        {
            // Uses the MainForm.Instance view, so adding it here takes it away from any earlier
            // WinForms parent.
            panel = MainForm.Instance.StructureView;
            SetPanelSize(new System.Drawing.Size(260, 525));
           
            panel.Padding = new Padding(ApplicationHelper.Instance.ScaleDpiValue(10));
            panel.BackColor = MinimalColors.PanelBackground;         
            Controls.Add(panel);
            this.SetLocation();
        }

        /// <summary>
        /// Each dimension is DPI-scaled on its own; at 150% scale, 260 x 525 becomes about 390 x
        /// 788, depending on how ScaleDpiValue rounds.
        /// </summary>
        private void SetPanelSize(System.Drawing.Size size)
        {
            panel.Size = new System.Drawing.Size(
                ApplicationHelper.Instance.ScaleDpiValue(size.Width),
                 ApplicationHelper.Instance.ScaleDpiValue(size.Height));
        }
    }
}
