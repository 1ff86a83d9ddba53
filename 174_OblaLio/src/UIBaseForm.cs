/*
 * Base dialog form on the DotNetBar OfficeForm, with a fixed 294 by 267 client area, no maximize
 * or minimize box, no icon and no taskbar entry; it disposes its designer component container
 * along with itself.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    public class UIBaseForm : DevComponents.DotNetBar.OfficeForm
    {
        private System.ComponentModel.IContainer components = null;

        public UIBaseForm()
        {
            InitializeComponent();
            // These run after InitializeComponent, so these defaults replace the
            // SystemColors.Control back color set there.
            this.BackColor = Control.DefaultBackColor;
			this.ForeColor = Control.DefaultForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UIBaseForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(294, 267);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIBaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
