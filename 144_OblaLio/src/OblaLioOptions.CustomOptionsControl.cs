/*
 * Hosts a control supplied by an ICustomOptionsPage inside a panel and passes the hosting events
 * on to that page. The constructor fetches the page control once and stores it, and that same
 * instance is later handed to page.Load when the control loads, to page.Refresh each time it
 * becomes visible, and to page.Save before the base save runs. The page's AutoSize style decides
 * how the panel is placed and sized.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 0618,0612,1591

namespace OblaLio {
    internal class CustomOptionsControl : BaseOptionsPanelControl {
        private readonly ICustomOptionsPage page;
        private readonly Control pageControl;
        private IContainer components;
        private System.Windows.Forms.Panel panel;

        /// <summary>
        /// The page's control in the panel under the header: filling it, or the whole page for FillAll, when the
        /// page asks to fill; at its own size otherwise.
        /// </summary>
        public CustomOptionsControl(ICustomOptionsPage page) {
            InitializeComponent();
            this.page = page;
            // Fetched only here; if it is null the panel stays empty, and OnLoad and SaveChanges
            // skip the page.
            pageControl = page.GetPageControl();
            if (pageControl == null)
                return;
            // FillAll moves the panel from its designer spot at (10, 58) to the origin and gives
            // it the control's full size, covering the header area.
            if (page.AutoSize == AutoSizeStyle.FillAll) {
                panel.Location = new Point(0, 0);
                panel.Size = Size;
            }
            if (page.AutoSize != AutoSizeStyle.None) {
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pageControl.Dock = DockStyle.Fill;
            }
            panel.Controls.Add(pageControl);
        }

        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
            // Skipped in the designer so page.Load runs only at run time.
            if (DesignMode)
                return;

            if (pageControl != null)
                page.Load(pageControl);
        }

        protected override void OnVisibleChanged(System.EventArgs e) {
            base.OnVisibleChanged(e);
            if (Visible)
                page.Refresh(pageControl);
        }

        public override bool SaveChanges() {
            if (pageControl != null)
                page.Save(pageControl);
            // The page stores its values before the base save runs.
            return base.SaveChanges();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            panel = new System.Windows.Forms.Panel();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.Transparent;
            panel.Location = new Point(10, 58);
            panel.Margin = new Padding(10, 3, 3, 3);
            panel.Name = "panel";
            panel.Size = new Size(401, 298);
            panel.TabIndex = 1;
            // 
            // CustomOptionsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel);
            Name = "CustomOptionsControl";
            Size = new Size(421, 356);
            Controls.SetChildIndex(panel, 0);
            ResumeLayout(false);
        }
    }
}
