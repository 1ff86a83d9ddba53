/*
 * Modal borderless dialog that asks for a name for a custom equation. GetName shows it over
 * MainForm.Instance, placed near the cursor. It returns the typed text when OK is pressed, or an
 * empty string for Cancel or any other way of closing.
 */
namespace OblaLio
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class NameCustomEquationForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Label descriptionLabel;
        private TextBox equationNameTextBox;

        private NameCustomEquationForm()
        {
            InitializeComponent();
        }

        public static string GetName()
        {
            using (var form = new NameCustomEquationForm())
            {
                // OK starts disabled because TextChanged has not fired yet; the TextChanged
                // handler enables it once text is typed.
                form.okButton.Enabled=false;
                form.ShowDialog(MainForm.Instance);
                if(form.DialogResult==DialogResult.OK)
                {
                    return form.equationNameTextBox.Text;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            var location = Cursor.Position;
            // Places the dialog 10 pixels right of the cursor and 10 pixels above it, because
            // screen y grows downward. A cursor at (500, 300) gives (510, 290).
            location.Offset(10, -10);
            Location = location;
            base.OnLoad(e);
        }

        private void equationNameTextBox_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            // Clearing the text disables OK again.
            okButton.Enabled = !string.IsNullOrEmpty(textBox.Text);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NameCustomEquationForm));
            okButton = new Button();
            cancelButton = new Button();
            descriptionLabel = new Label();
            equationNameTextBox = new TextBox();
            SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new System.EventHandler(cancelButton_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            descriptionLabel.Name = "descriptionLabel";
            // 
            // equationNameTextBox
            // 
            resources.ApplyResources(equationNameTextBox, "equationNameTextBox");
            equationNameTextBox.Name = "equationNameTextBox";
            equationNameTextBox.TextChanged += new System.EventHandler(equationNameTextBox_TextChanged);
            // 
            // NameCustomEquationForm
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(equationNameTextBox);
            Controls.Add(descriptionLabel);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.None;
            Name = "NameCustomEquationForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
