/*
 * A fixed-border form with a prompt label and a checkbox; its OK button stores the inverted
 * checkbox state in a user setting and closes the form.
 */
namespace OblaLio
{
    using System; 
    using System.Windows.Forms; 

    public class RSStepForm : UIBaseForm
    {
        private Label Prompt;
        private CheckBox checkBox1;
        private Button RSSTepOKButton;
        private Label label1;

        public RSStepForm()
        {
            InitializeComponent();
        }

        private void RSStepForm_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Returns the label itself, so callers can change the prompt text directly.
        /// </summary>
        public Label Caption
        {
            get
            {
                return this.Prompt;
            }
        }

        private void RSSTepOKButton_Click(object sender, EventArgs e)
        {
            UserSettings.Default.ShowTorbeFenStepWarning = !(checkBox1.Checked);
            this.Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSStepForm));
            this.Prompt = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.RSSTepOKButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            resources.ApplyResources(this.Prompt, "Prompt");
            this.Prompt.Name = "Prompt";
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.RSSTepOKButton, "RSSTepOKButton");
            this.RSSTepOKButton.Name = "RSSTepOKButton";
            this.RSSTepOKButton.UseVisualStyleBackColor = true;
            this.RSSTepOKButton.Click += new System.EventHandler(this.RSSTepOKButton_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RSSTepOKButton);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.Prompt);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "RSStepForm";
            this.Load += new System.EventHandler(this.RSStepForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
