/*
 * Asks whether to apply a different autosave interval, showing how long the open took. The
 * constructor fills placeholders in the resource-loaded label texts and starts the spinner at the
 * stored interval. Yes saves the spinner value and closes, while No only closes. Because the form
 * has no control box, those buttons are the ways it closes in its own code. On close, the two
 * checkboxes are written to the user settings whichever button was pressed.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
    public class BigDesignForm : Form
    {
        // Fields
        readonly int initialLoadTime;
        readonly int fullLoadTime;
        private Label LoadLabel;
        private Button YesButton;
        private Button NoButton;
        private NumericUpDown autoSaveUpDown;
        private Label label1;
        private CheckBox disableCheckbox;
        private CheckBox goAwayCheckbox;
        private Label currentLabel;

        /// <summary>
        /// Offers a shorter autosave interval after a slow open: the message names the initial and
        /// the last full load time (whole seconds), and the interval starts at the current setting.
        /// </summary>
        public BigDesignForm(int initialLoadTime, int fullLoadTime)
        {
            this.initialLoadTime = initialLoadTime;
            this.fullLoadTime = fullLoadTime;
            InitializeComponent();
            // Must run after InitializeComponent, because the format strings are the label texts
            // loaded from resources.
            LoadLabel.Text = string.Format(LoadLabel.Text, initialLoadTime, fullLoadTime);
            currentLabel.Text = string.Format(currentLabel.Text, UserSettings.Default.AutosaveInterval);
            // Clamps the stored interval into the spinner's range, since setting Value outside
            // Minimum..Maximum throws; with a range of 1..60, a stored 90 shows as 60.
            autoSaveUpDown.Value = Math.Max(autoSaveUpDown.Minimum, Math.Min(autoSaveUpDown.Maximum, UserSettings.Default.AutosaveInterval));
        }

        // Methods
        #region Methods

        // Event Handlers
        #region Event Handlers

        private void BigDesignForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ticking the checkbox turns load-time checking off; leaving it unticked sets it back
            // on.
            UserSettings.Default.CheckLoadTime = !goAwayCheckbox.Checked;
            // This only ever turns autosave off; leaving the box unticked does not re-enable it.
            if (disableCheckbox.Checked)
            {
                UserSettings.Default.Autosave = false;
            }
        }
        private void YesButton_Click(object sender, EventArgs e)
        {
            UserSettings.Default.AutosaveInterval = (int)autoSaveUpDown.Value;
            Close();
        }
        private void NoButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void disableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // Greys out the interval spinner and its labels while autosave is being disabled,
            // since an interval would not matter then.
            currentLabel.Enabled = autoSaveUpDown.Enabled = label1.Enabled = !disableCheckbox.Checked;
        }
        #endregion Event Handlers

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BigDesignForm));
            this.LoadLabel = new System.Windows.Forms.Label();
            this.YesButton = new System.Windows.Forms.Button();
            this.NoButton = new System.Windows.Forms.Button();
            this.autoSaveUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.disableCheckbox = new System.Windows.Forms.CheckBox();
            this.goAwayCheckbox = new System.Windows.Forms.CheckBox();
            this.currentLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // LoadLabel
            // 
            resources.ApplyResources(this.LoadLabel, "LoadLabel");
            this.LoadLabel.Name = "LoadLabel";
            // 
            // YesButton
            // 
            resources.ApplyResources(this.YesButton, "YesButton");
            this.YesButton.Name = "YesButton";
            this.YesButton.UseVisualStyleBackColor = true;
            this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // NoButton
            // 
            resources.ApplyResources(this.NoButton, "NoButton");
            this.NoButton.Name = "NoButton";
            this.NoButton.UseVisualStyleBackColor = true;
            this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
            // 
            // autoSaveUpDown
            // 
            resources.ApplyResources(this.autoSaveUpDown, "autoSaveUpDown");
            this.autoSaveUpDown.Name = "autoSaveUpDown";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // disableCheckbox
            // 
            resources.ApplyResources(this.disableCheckbox, "disableCheckbox");
            this.disableCheckbox.Name = "disableCheckbox";
            this.disableCheckbox.UseVisualStyleBackColor = true;
            this.disableCheckbox.CheckedChanged += new System.EventHandler(this.disableCheckbox_CheckedChanged);
            // 
            // goAwayCheckbox
            // 
            resources.ApplyResources(this.goAwayCheckbox, "goAwayCheckbox");
            this.goAwayCheckbox.Name = "goAwayCheckbox";
            this.goAwayCheckbox.UseVisualStyleBackColor = true;
            // 
            // currentLabel
            // 
            resources.ApplyResources(this.currentLabel, "currentLabel");
            this.currentLabel.Name = "currentLabel";
            this.currentLabel.Click += new System.EventHandler(this.label2_Click);
            // 
            // BigDesignForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.currentLabel);
            this.Controls.Add(this.goAwayCheckbox);
            this.Controls.Add(this.disableCheckbox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.autoSaveUpDown);
            this.Controls.Add(this.NoButton);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.LoadLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BigDesignForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BigDesignForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.autoSaveUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Methods
    }
}
