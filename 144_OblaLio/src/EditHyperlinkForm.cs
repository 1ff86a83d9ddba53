/*
 * Shows a small dialog where the user types or picks a hyperlink for a note. OK publishes the text
 * box contents through Hyperlink, Cancel publishes an empty string, and Remove deletes the link
 * through HyperlinkHelper on the given window. The browse buttons either fill the text box from a
 * file dialog or just open a web browser for the user to copy an address from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.Win32;

using OblaLio.UserInterface;
using OblaLio.Annotations;

namespace OblaLio
{
    public class EditHyperlinkForm : UIBaseForm
    {
        private IInteractionWindow window;
        private INote note;

        /// <summary>
        /// Stays null until OK, Cancel or a successful file pick sets it. Remove shares Cancel's
        /// DialogResult, so callers need the dialog result and this value together to tell the
        /// outcomes apart.
        /// </summary>
        private string hyperlink;

        /// <summary>
        /// Opens on the note's hyperlink to edit it, or empty to insert one (insert); Remove is
        /// offered only when editing.
        /// </summary>
        public EditHyperlinkForm(IInteractionWindow window, INote note, bool insert)
        {
            InitializeComponent();
            this.window = window;
            this.note = note;
            // In insert mode the text box starts empty; a null note is also tolerated here.
            if (!insert && note != null)
                hyperlinkTextBox.Text = note.NoteText.Properties.Hyperlink;
            removeHyperlinkButton.Enabled = !insert;
        }

        public string Hyperlink
        {
            get { return hyperlink; }
        }

        #region Event handlers

        private void okButton_Click(object sender, EventArgs e)
        {
            hyperlink = hyperlinkTextBox.Text;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            hyperlink = string.Empty;
            Close();
        }

        private void removeHyperlinkButton_Click(object sender, EventArgs e)
        {
            // Removal works on the window rather than on the stored note, and the form closes with
            // a Cancel result.
            HyperlinkHelper.RemoveHyperlink(window);
            Close();
        }

        private void browseForFileButton_Click(object sender, EventArgs e)
        {
            while (true)
            {
                // The chosen path is stored in hyperlink straight away, so it stays in Hyperlink
                // even if the dialog is later closed without OK.
                hyperlink = FileHelper.GetOpenFileNameFromUser(delegate(OpenFileDialogEx dialog)
                {
                    FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileSaveDialogInitialDirectory);
                    dialog.Title = Properties.Resources.LinkToFile;
                    dialog.Filter = Properties.Resources.FileFilterAllFiles;
                });
                // A cancelled or empty pick leaves the text box untouched.
                if (string.IsNullOrEmpty(hyperlink))
                    return;
                hyperlinkTextBox.Text = hyperlink;
                break;
            }
        }

        private void browseTheWebButton_Click(object sender, EventArgs e)
        {
            while (true)
            {
                // Used when no browser command can be read from the registry.
                string path = @"iexplore.exe";
                // try to get the user's default browser
                string exe = null;
                try
                {
                    // Reads the default command for the http scheme. Any exception, including a
                    // missing key, leaves exe null so that the fallback path is used.
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command"))
                        exe = key.GetValue(@"") as string;
                }
                catch { exe = null; }
                if (!string.IsNullOrWhiteSpace(exe))
                {
                    // remove any quotes and command line strings
                    string[] strings = exe.Split('"');
                    foreach (string partial in strings)
                    {
                        if (!string.IsNullOrWhiteSpace(partial))
                        {
                            path = partial;
                            break;
                        }
                    }
                }
                // launch browser
                try
                {
                    // The browser is started without a URL; any failure to launch is reported in a
                    // message box rather than thrown.
                    System.Diagnostics.Process.Start(path);
                }
                catch { UIMessageBox.Show(Properties.Resources.WebBrowserError, MessageBoxIcon.Error); }
                break;
            }
        }

        #endregion

        private void EditHyperlinkForm_Load(object sender, EventArgs e)
        {
            // The tooltips are added to the components container so that Dispose releases them
            // with the form; the container is created here if it does not exist yet.
            if (components == null)
                components = new Container();
            ToolTip myToolTip = new ToolTip(components);
            myToolTip.SetToolTip(browseForFileButton, Properties.Resources.BrowseForFileToolTip);

            ToolTip myToolTip2 = new ToolTip(components);
            myToolTip2.SetToolTip(browseTheWebButton, Properties.Resources.BrowseTheWebToolTip);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button browseTheWebButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox hyperlinkTextBox;
        private System.Windows.Forms.Button browseForFileButton;
        private System.Windows.Forms.Button removeHyperlinkButton;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        [SuppressMessage("Microsoft.Design", "CA1505:AvoidUnmaintainableCode", Justification = "Designer code")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditHyperlinkForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.browseTheWebButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.hyperlinkTextBox = new System.Windows.Forms.TextBox();
            this.browseForFileButton = new System.Windows.Forms.Button();
            this.removeHyperlinkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // browseTheWebButton
            // 
            resources.ApplyResources(this.browseTheWebButton, "browseTheWebButton");
            this.browseTheWebButton.Image = OblaLio.Properties.ImageResources.BrowseTheWeb;
            this.browseTheWebButton.Name = "browseTheWebButton";
            this.browseTheWebButton.UseVisualStyleBackColor = true;
            this.browseTheWebButton.Click += new System.EventHandler(this.browseTheWebButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // hyperlinkTextBox
            // 
            resources.ApplyResources(this.hyperlinkTextBox, "hyperlinkTextBox");
            this.hyperlinkTextBox.Name = "hyperlinkTextBox";
            // 
            // browseForFileButton
            // 
            resources.ApplyResources(this.browseForFileButton, "browseForFileButton");
            this.browseForFileButton.Image = OblaLio.Properties.ImageResources.openToolStripButton_Image;
            this.browseForFileButton.Name = "browseForFileButton";
            this.browseForFileButton.UseVisualStyleBackColor = true;
            this.browseForFileButton.Click += new System.EventHandler(this.browseForFileButton_Click);
            // 
            // removeHyperlinkButton
            // 
            resources.ApplyResources(this.removeHyperlinkButton, "removeHyperlinkButton");
            this.removeHyperlinkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.removeHyperlinkButton.Name = "removeHyperlinkButton";
            this.removeHyperlinkButton.UseVisualStyleBackColor = true;
            this.removeHyperlinkButton.Click += new System.EventHandler(this.removeHyperlinkButton_Click);
            // 
            // EditHyperlinkForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.browseTheWebButton);
            this.Controls.Add(this.removeHyperlinkButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.browseForFileButton);
            this.Controls.Add(this.hyperlinkTextBox);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EditHyperlinkForm";
            this.Load += new System.EventHandler(this.EditHyperlinkForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
