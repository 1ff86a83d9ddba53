/*
 * Borderless dialog for renaming a cross section. It fills a single text box from the section's
 * Name, and the caller reads the entered name through ViewName once the dialog returns; the form
 * itself writes nothing back to the section. OK checks that an enabled name box is not empty
 * before closing with DialogResult.OK. WndProc can close the form by itself, except while the
 * validation message box is up, which is signalled through showingMessage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Properties;
namespace OblaLio
{
    public class RenameSectionForm : System.Windows.Forms.Form
    {
        private IInteractionWindow window;
        private ICrossSection view;
        private bool showingMessage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label29;
        private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button OKButton;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Outside design mode, view must not be null, since its Name is read at once.
        /// </summary>
        public RenameSectionForm(IInteractionWindow window, ICrossSection view, System.Drawing.Point location)
        {
            InitializeComponent();
            this.window = window;
            if (DesignMode)
            {
                return;
            }

            this.view = view;

            nameTextBox.Text = view.Name;
            FormHelper.PositionControlToRight(label29, nameTextBox, 10);

            // An empty Point means no position was requested, so the form centres on its parent.
            if (!location.IsEmpty)
                this.Location = location;
            else
                this.StartPosition = FormStartPosition.CenterParent;

            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Reads the text box's current text, not a copy taken when OK was pressed.
        /// </summary>
        public string ViewName
        {
            get { return nameTextBox.Text; }
        }
        private void RenameSectionForm_Load(object sender, System.EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            if (nameTextBox.Enabled)
                Win32.UnsafeNativeMethods.SetFocus(nameTextBox.Handle);
        }

        private void ok_Click(object sender, System.EventArgs e)
        {
            // The OK button's DialogResult has already been applied to the form, so it is reset
            // here. A failed validation must leave it at None so that a modal form stays open.
            DialogResult = DialogResult.None;
            if (ValidateValues())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateValues()
        {
            try
            {
                // A disabled name box is never checked; an enabled one must not be null or empty.
                if (nameTextBox.Enabled && string.IsNullOrEmpty(nameTextBox.Text))
                {
                    throw new Exception(Resources.RenameViewNameError);
                }
            }
            catch (Exception e)
            {
                // Raised while the message box is open so that WndProc does not close the form;
                // the finally clears it even if showing the box fails.
                showingMessage = true;
                try
                {
                    UIMessageBox.Show(this, e.Message);
                }
                finally
                {
                    showingMessage = false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// For this message a zero WParam closes the form, except while the validation message is
        /// shown. Base handling still runs for every message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0086)
            {
                bool active = m.WParam.ToInt32() != 0;
                if (!active && !showingMessage)
                {
                    Close();
                }
            }

            base.WndProc(ref m);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameSectionForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.OKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // RenameSectionForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RenameSectionForm";
            this.Load += new System.EventHandler(this.RenameSectionForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
