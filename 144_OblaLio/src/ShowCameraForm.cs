/*
 * Dialog that asks which viewport, 0 to 3, should show the camera of the window's currently
 * selected view. OnLoad reads that view's scene index, writes it into the label, disables the
 * matching radio button and pre-checks a default target chosen by the view arrangement. Only after
 * that does it attach the CheckedChanged handlers that keep selectedViewPort in step with the
 * user's choice. OK and Cancel set DialogResult and close, and the caller reads SelectedViewPort
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;
using Scene = OblaLio.UserInterface.GraphicsScene;

namespace OblaLio
{
    public class ShowCameraForm : Form
    {
        /// <summary>
        /// Target viewport index. OnLoad sets its default directly, and the radio handlers
        /// overwrite it later.
        /// </summary>
        int selectedViewPort = 0;
        /// <summary>
        /// Kept for OnLoad, which needs it to be a GraphicsWindow; otherwise the as-cast yields
        /// null and the first property access throws.
        /// </summary>
        DesignWindow window;
        public int SelectedViewPort { get { return selectedViewPort; } }

        public ShowCameraForm(DesignWindow window)
        {
            InitializeComponent();

            this.window = window;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var viewPortNumber = (window as GraphicsWindow).SelectedView.SceneIndex;
            // Fills the placeholder: index 2 turns "Show Viewport X Camera in:" into "Show
            // Viewport 2 Camera in:". Replace swaps every capital X in the text, and the default
            // text has only one.
            showViewPortLabel.Text = showViewPortLabel.Text.Replace("X", viewPortNumber.ToString());

            // Defaults pair viewports by arrangement. OneUp, and any arrangement other than TwoUp,
            // pairs 0 with 1 and 2 with 3, while TwoUp pairs 0 with 3 and 1 with 2. An index
            // outside 0 to 3 matches no branch, so no button is disabled or checked and
            // selectedViewPort stays 0.
            if (viewPortNumber == 0)
            {
                viewPort0RadioButton.Enabled = false;
                
                if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.OneUp)
                {
                    viewPort1RadioButton.Checked = true;
                    selectedViewPort = 1;
                    Scene scene = (window as GraphicsWindow).Scenes[1];
                }
                else if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.TwoUp)
                {
                    viewPort3RadioButton.Checked = true;
                    selectedViewPort = 3;
                    Scene scene = (window as GraphicsWindow).Scenes[3];
                }
                else
                {
                    viewPort1RadioButton.Checked = true;
                    selectedViewPort = 1;
                    Scene scene = (window as GraphicsWindow).Scenes[1];
                }
                
            }
            else if (viewPortNumber == 1)
            {
                viewPort1RadioButton.Enabled = false;
                
                if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.OneUp)
                {
                    viewPort0RadioButton.Checked = true;
                    selectedViewPort = 0;
                    Scene scene = (window as GraphicsWindow).Scenes[0];
                }
                else if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.TwoUp)
                {
                    // Source 1 under TwoUp: the target is viewport 2, its partner in the 1-2 pair.
                    viewPort2RadioButton.Checked = true;
                    selectedViewPort = 2;
                    Scene scene = (window as GraphicsWindow).Scenes[2];
                }
                else
                {
                    viewPort0RadioButton.Checked = true;
                    selectedViewPort = 0;
                    Scene scene = (window as GraphicsWindow).Scenes[0];
                }
            }
            else if (viewPortNumber == 2)
            {
                viewPort2RadioButton.Enabled = false;
                
                if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.OneUp)
                {
                    viewPort3RadioButton.Checked = true;
                    selectedViewPort = 3;
                    Scene scene = (window as GraphicsWindow).Scenes[3];
                }
                else if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.TwoUp)
                {
                    viewPort1RadioButton.Checked = true;
                    selectedViewPort = 1;
                    Scene scene = (window as GraphicsWindow).Scenes[1];
                }
                else
                {
                    viewPort3RadioButton.Checked = true;
                    selectedViewPort = 3;
                    Scene scene = (window as GraphicsWindow).Scenes[3];
                }
            }
            else if (viewPortNumber == 3)
            {
                viewPort3RadioButton.Enabled = false;

                if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.OneUp)
                {
                    viewPort2RadioButton.Checked = true;
                    selectedViewPort = 2;
                    Scene scene = (window as GraphicsWindow).Scenes[2];
                }
                else if ((window as GraphicsWindow).ViewArrangement == ViewArrangement.TwoUp)
                {
                    viewPort0RadioButton.Checked = true;
                    selectedViewPort = 0;
                    Scene scene = (window as GraphicsWindow).Scenes[0];
                }
                else
                {
                    viewPort2RadioButton.Checked = true;
                    selectedViewPort = 2;
                    Scene scene = (window as GraphicsWindow).Scenes[2];
                }
            }
            
            // Attached only now, so checking a default above runs no handler, which is why each
            // branch sets the index itself. The handlers don't test Checked, so they also run when
            // a button becomes unchecked.
            viewPort0RadioButton.CheckedChanged += new EventHandler(viewPort0RadioButton_CheckedChanged);
            viewPort1RadioButton.CheckedChanged += new EventHandler(viewPort1RadioButton_CheckedChanged);
            viewPort2RadioButton.CheckedChanged += new EventHandler(viewPort2RadioButton_CheckedChanged);
            viewPort3RadioButton.CheckedChanged += new EventHandler(viewPort3RadioButton_CheckedChanged);
        }

        private void viewPort0RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            selectedViewPort = 0;
        }

        private void viewPort1RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            selectedViewPort = 1;
        }

        private void viewPort2RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            selectedViewPort = 2;
        }

        private void viewPort3RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            selectedViewPort = 3;
        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return OK, and SelectedViewPort then
        /// holds the last chosen index.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel leaves selectedViewPort holding the default or the last choice, so the caller
        /// must check DialogResult before using it.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the label above four radio buttons stacked 23 pixels apart, with OK and Cancel
        /// below. Radio buttons in one container form one exclusive group. The OK and Cancel Click
        /// handlers are wired here, and the radio handlers are wired in OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.viewPort0RadioButton = new System.Windows.Forms.RadioButton();
            this.viewPort1RadioButton = new System.Windows.Forms.RadioButton();
            this.viewPort2RadioButton = new System.Windows.Forms.RadioButton();
            this.viewPort3RadioButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.showViewPortLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // viewPort0RadioButton
            // 
            this.viewPort0RadioButton.AutoSize = true;
            this.viewPort0RadioButton.Location = new System.Drawing.Point(15, 30);
            this.viewPort0RadioButton.Name = "viewPort0RadioButton";
            this.viewPort0RadioButton.Size = new System.Drawing.Size(75, 17);
            this.viewPort0RadioButton.TabIndex = 1;
            this.viewPort0RadioButton.TabStop = true;
            this.viewPort0RadioButton.Text = "Viewport 0";
            this.viewPort0RadioButton.UseVisualStyleBackColor = true;
            // 
            // viewPort1RadioButton
            // 
            this.viewPort1RadioButton.AutoSize = true;
            this.viewPort1RadioButton.Location = new System.Drawing.Point(15, 53);
            this.viewPort1RadioButton.Name = "viewPort1RadioButton";
            this.viewPort1RadioButton.Size = new System.Drawing.Size(75, 17);
            this.viewPort1RadioButton.TabIndex = 2;
            this.viewPort1RadioButton.TabStop = true;
            this.viewPort1RadioButton.Text = "Viewport 1";
            this.viewPort1RadioButton.UseVisualStyleBackColor = true;
            // 
            // viewPort2RadioButton
            // 
            this.viewPort2RadioButton.AutoSize = true;
            this.viewPort2RadioButton.Location = new System.Drawing.Point(15, 76);
            this.viewPort2RadioButton.Name = "viewPort2RadioButton";
            this.viewPort2RadioButton.Size = new System.Drawing.Size(75, 17);
            this.viewPort2RadioButton.TabIndex = 3;
            this.viewPort2RadioButton.TabStop = true;
            this.viewPort2RadioButton.Text = "Viewport 2";
            this.viewPort2RadioButton.UseVisualStyleBackColor = true;
            // 
            // viewPort3RadioButton
            // 
            this.viewPort3RadioButton.AutoSize = true;
            this.viewPort3RadioButton.Location = new System.Drawing.Point(15, 99);
            this.viewPort3RadioButton.Name = "viewPort3RadioButton";
            this.viewPort3RadioButton.Size = new System.Drawing.Size(75, 17);
            this.viewPort3RadioButton.TabIndex = 4;
            this.viewPort3RadioButton.TabStop = true;
            this.viewPort3RadioButton.Text = "Viewport 3";
            this.viewPort3RadioButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(15, 133);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(96, 133);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // showViewPortLabel
            // 
            this.showViewPortLabel.AutoSize = true;
            this.showViewPortLabel.Location = new System.Drawing.Point(5, 9);
            this.showViewPortLabel.Name = "showViewPortLabel";
            this.showViewPortLabel.Size = new System.Drawing.Size(141, 13);
            this.showViewPortLabel.TabIndex = 0;
            this.showViewPortLabel.Text = "Show Viewport X Camera in:";
            // 
            // ShowCameraForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(187, 162);
            this.Controls.Add(this.showViewPortLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.viewPort3RadioButton);
            this.Controls.Add(this.viewPort2RadioButton);
            this.Controls.Add(this.viewPort1RadioButton);
            this.Controls.Add(this.viewPort0RadioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ShowCameraForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Show Camera";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Buttons are numbered by viewport index, matching the handlers that store 0 to 3.
        /// </summary>
        private RadioButton viewPort0RadioButton;
        private RadioButton viewPort1RadioButton;
        private RadioButton viewPort2RadioButton;
        private RadioButton viewPort3RadioButton;
        private Button okButton;
        private Button cancelButton;
        private System.ComponentModel.IContainer components;
        private Label showViewPortLabel;
    }
}
