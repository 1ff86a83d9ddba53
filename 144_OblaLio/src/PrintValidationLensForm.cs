using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Win32;

namespace OblaLio
{
    /// <summary>
    /// Form display for the print validation comparison
    /// </summary>
    public class PrintValidationLensForm : Form
    {
        /// <summary>
        /// The window that is kept active while the form is shown
        /// </summary>
        private Form Host;
        /// <summary>
        /// Main control of the form
        /// </summary>
        private ZoomBoxCtrl Ctrl;
        /// <summary>
        /// The view of the lens
        /// </summary>
        public ZoomBoxView View
        {
            get { return zoomBoxView; }
        }
        /// <summary>
        /// The lens of a print validation form: it magnifies the point the form's zoom box shows,
        /// and hands activation back to the form (Host) whenever it would take it.
        /// </summary>
        public PrintValidationLensForm(Form host, ZoomBoxCtrl ctrl)
        {
            Host = host;
            Ctrl = ctrl;
            InitializeComponent();
            zoomBoxView.Initialize(ctrl);
            ctrl.OnUpdateMark += zoomBoxView.OnCtrlUpdateMark;
        }

        /// <summary>
        /// Main code called by the os to handle events
        /// </summary>
        /// <param name="m">The message</param>

        protected override void WndProc(ref Message m)
        {
            // Each handled branch below first hands activation back to Host, unless Host is
            // already active, and then returns without calling base. The default handling of these
            // three messages therefore never runs.
            if (m.Msg == 28)
            {
                // Only a wParam of exactly 1 is intercepted. Any other value falls through to
                // base.WndProc.
                if (m.WParam == new IntPtr(1))
                {
                    // Host must be assigned, with a created handle, before the form receives
                    // messages. It is read here without a check.
                    if (Host.Handle != UnsafeNativeMethods.GetActiveWindow())
                        UnsafeNativeMethods.SetActiveWindow(Host.Handle);
                    m.Result = IntPtr.Zero;
                    return;
                }
            }
            else if (m.Msg == 134)
            {
                if (m.WParam == new IntPtr(1))
                {
                    if (Host.Handle != UnsafeNativeMethods.GetActiveWindow())
                        UnsafeNativeMethods.SetActiveWindow(Host.Handle);
                    m.Result = IntPtr.Zero;
                    return;
                }
            }
            else if (m.Msg == 33)
            {
                // This branch is handled for every wParam, unlike the two branches above.
                if (Host.Handle != UnsafeNativeMethods.GetActiveWindow())
                    UnsafeNativeMethods.SetActiveWindow(Host.Handle);
                m.Result = new IntPtr(3);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Dispose of the form and all its components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so this null check is what keeps the
            // call from throwing.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private ZoomBoxView zoomBoxView;
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.zoomBoxView = new DxWrapper.ZoomBoxView();
            this.SuspendLayout();
            // 
            // zoomBoxView
            // 
            this.zoomBoxView.DimmDifImage = false;
            this.zoomBoxView.DimmDifValue = 0.5F;
            this.zoomBoxView.DimmNewImage = false;
            this.zoomBoxView.DimmNewValue = 0.5F;
            this.zoomBoxView.DimmOldImage = false;
            this.zoomBoxView.DimmOldValue = 0.5F;
            this.zoomBoxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomBoxView.Location = new System.Drawing.Point(0, 0);
            this.zoomBoxView.MarkEnabled = false;
            this.zoomBoxView.Name = "zoomBoxView";
            this.zoomBoxView.ShowDifImage = false;
            this.zoomBoxView.ShowNewImage = true;
            this.zoomBoxView.ShowOldImage = false;
            this.zoomBoxView.Size = new System.Drawing.Size(234, 211);
            this.zoomBoxView.TabIndex = 0;
            // 
            // printValidationLens
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 211);
            this.Controls.Add(this.zoomBoxView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "printValidationLens";
            this.ShowInTaskbar = false;
            this.Text = "Lens";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
