/*
 * Open-dialog panel whose one button opens a fixed web page in the browser. The constructor hands
 * the dialog to the base class, adds the PCB IDF file filters and attaches the click handler in
 * code.
 */
#region Using directives

using System.ComponentModel;
using System.Windows.Forms;

using OblaLio.TranslatorUtilities;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Custom ControlPanel for an OpenFileDialog.
    /// Do not localize any string settings in this file.
    /// </summary>
    [ToolboxItem(false)]
    public class RsPcbImportOptionsControl : BaseFileDialogPanelControl
    {
        /// <summary>
        /// The base class receives the dialog, which AddFilters then uses.
        /// </summary>
        public RsPcbImportOptionsControl(OpenFileDialogEx dialog) : base(dialog)
        {
            InitializeComponent();
            AddFilters(FileFilters.DsPcbIDFFiles);
            // The handler is attached here, after InitializeComponent has created the button.
            learnAboutDsPcbButton.Click += this.learnAboutDsPcbButtonClicked;
        }

        private void learnAboutDsPcbButtonClicked(object sender, System.EventArgs e)
        {
            // Opens a fixed address through MainFormHelper.
            MainFormHelper.StartBrowser("http://www.rs-online.com/gardatra/electronics/eng/page/gardatra-pcb-home-page");
        }

        #region Component Designer generated code

        private IContainer components;
        private Button learnAboutDsPcbButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RsPcbImportOptionsControl));
            this.learnAboutDsPcbButton = new Button();
            this.SuspendLayout();
            // 
            // learnAboutDsPcbButton
            // 
            resources.ApplyResources(this.learnAboutDsPcbButton, "learnAboutDsPcbButton");
            this.learnAboutDsPcbButton.Name = "learnAboutDsPcbButton";
            this.learnAboutDsPcbButton.UseVisualStyleBackColor = true;
            // 
            // RsPcbImportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.learnAboutDsPcbButton);
            this.Name = "RsPcbImportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
