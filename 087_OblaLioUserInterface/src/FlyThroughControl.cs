using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool window that edits one scene's fly-through flag, near and far planes and the scene whose
    /// camera it shows; plane edits apply at once, while the flag and camera choice wait for Apply.
    /// </summary>
    public class FlyThroughControl : Form
    {
        // variables
        GraphicsScene scene;
        /// <summary>
        /// Maps each combo entry's text to its index; the empty string stands for no camera scene.
        /// </summary>
        Dictionary<String,int> scenes = new Dictionary<string, int>();
        /// <summary>
        /// Combo index last loaded or applied, so Apply can tell whether the selection moved.
        /// </summary>
        int cameraSceneIndex;
        float nearPlane;
        float farPlane;
        bool flyThrough;
        /// <summary>
        /// Set while OnLoad fills the spin boxes, so their ValueChanged handlers do not write back
        /// to the scene.
        /// </summary>
        bool ignoreNearPlaneNumericUpDown;
        bool ignoreFarPlaneNumericUpDown;
        // controles
        private CheckBox flyThroughCheckBox;
        private ComboBox cameraSceneComboBox;
        private NumericUpDown nearPlaneNumericUpDown;
        private NumericUpDown farPlaneNumericUpDown;
        private Label label1;
        private Label label2;
        private Button applyButton;
        private Label label3;
        // designer variable
        private IContainer components;

        public FlyThroughControl(GraphicsScene scene)
        {
            this.InitializeComponent();
            this.scene = scene;
        }
        
        /// <summary>
        /// Copies the scene's state into the controls, then builds the camera list from the host
        /// window's other scenes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = string.Format("FlyThrough ({0})", scene.SceneId);
            nearPlane = scene.nearPlane;
            farPlane = scene.farPlane;
            ignoreNearPlaneNumericUpDown = true;
            ignoreFarPlaneNumericUpDown = true;
            nearPlaneNumericUpDown.DecimalPlaces = 6;
            farPlaneNumericUpDown.DecimalPlaces = 4;
            nearPlaneNumericUpDown.Increment = 0.00001m;
            farPlaneNumericUpDown.Increment = 1m;
            // Ranges are set before Value; a scene plane outside them makes the Value assignment
            // below throw.
            nearPlaneNumericUpDown.Minimum = 0.000001m;
            nearPlaneNumericUpDown.Maximum = 100m;
            farPlaneNumericUpDown.Minimum = 0.000001m;
            farPlaneNumericUpDown.Maximum = 1000m;
            nearPlaneNumericUpDown.Value = (decimal)nearPlane;
            farPlaneNumericUpDown.Value = (decimal)farPlane;
            ignoreNearPlaneNumericUpDown = false;
            ignoreFarPlaneNumericUpDown = false;
            flyThrough = scene.FlyThrough;
            flyThroughCheckBox.Checked = flyThrough;
            // construit la liste du choix de la camera associée.
            String strScene = "";
            // The blank entry is added first, so index 0 means no camera scene.
            int iResult = cameraSceneComboBox.Items.Add(strScene);
            scenes.Add("", iResult);
            foreach (GraphicsScene s in scene.HostWindow.Scenes)
            {
                // The scene itself is left out so it cannot be its own camera; two scenes with the
                // same id would make scenes.Add throw.
                if (s.SceneId != scene.SceneId)
                {
                    strScene = s.SceneId.ToString();
                    iResult = cameraSceneComboBox.Items.Add(strScene);
                    scenes.Add(strScene, iResult);
                }
            }
            // initialise la liste déroulante des caméras associées.
            if (scene.cameraScene == null) strScene = "";
            else strScene = scene.cameraScene.SceneId.ToString();
            // Throws KeyNotFoundException if the current camera scene is not among the listed
            // scenes.
            cameraSceneIndex = scenes[strScene];
            cameraSceneComboBox.SelectedIndex = cameraSceneIndex;
        }

        private void flyThroughCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only recorded here; the scene receives it on Apply.
            flyThrough = flyThroughCheckBox.Checked;
        }

        private void cameraSceneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Applies the far plane immediately: rebuilds the camera and redraws every scene of the
        /// host window, skipping work when the value is unchanged.
        /// </summary>
        private void farPlaneNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreFarPlaneNumericUpDown) return;
            farPlane = (float)farPlaneNumericUpDown.Value;
            if (scene.farPlane != farPlane)
            {
                scene.farPlane = farPlane;
                scene.SetupCameraInternal(Vector.Zero);
                scene.HostWindow.UpdateScenes(UpdateSceneType.RedrawAll, false, false);
            }
        }

        private void nearPlaneNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreNearPlaneNumericUpDown) return;
            nearPlane = (float)nearPlaneNumericUpDown.Value;
            if (scene.nearPlane != nearPlane)
            {
                scene.nearPlane = nearPlane;
                scene.SetupCameraInternal(Vector.Zero);
                scene.HostWindow.UpdateScenes(UpdateSceneType.RedrawAll, false, false);
            }
        }

        /// <summary>
        /// Pushes pending changes to the scene and redraws once if anything differed. The plane
        /// checks only find a difference if the scene's planes changed elsewhere, since the spin
        /// boxes already pushed theirs.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            bool bChanged = false;
            if (scene.FlyThrough != flyThrough)
            {
                scene.FlyThrough = flyThrough;
                bChanged = true;
            }
            if (scene.nearPlane != nearPlane)
            {
                scene.nearPlane = nearPlane;
                bChanged = true;
            }
            if (scene.farPlane != farPlane)
            {
                scene.farPlane = farPlane;
                bChanged = true;
            }
            if (cameraSceneIndex != cameraSceneComboBox.SelectedIndex)
            {
                string sceneID = (string)cameraSceneComboBox.SelectedItem;
                // An empty entry gives -1 and so a null camera scene; an entry such as "3" is
                // parsed to 3 and looked up by that id.
                int iID = String.IsNullOrEmpty(sceneID)?-1:Int32.Parse(sceneID);
                GraphicsScene camScene = (iID < 0) ? null : GraphicsSceneContext.TryGetScene((uint)iID);
                scene.cameraScene = camScene;
                // Recorded only after assignment, so a repeated Apply with the same selection does
                // nothing.
                cameraSceneIndex = cameraSceneComboBox.SelectedIndex;
                bChanged = true;
            }
            if (bChanged)
            {
                scene.UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }
        // designer
        protected override void Dispose(bool disposing)
        {
            // The designer container is only disposed on an explicit dispose.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout; OnLoad later overrides the spin boxes' increments and sets their
        /// decimal places and ranges.
        /// </summary>
        void InitializeComponent()
        {
            this.flyThroughCheckBox = new System.Windows.Forms.CheckBox();
            this.cameraSceneComboBox = new System.Windows.Forms.ComboBox();
            this.nearPlaneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.farPlaneNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nearPlaneNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.farPlaneNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // flyThroughCheckBox
            // 
            this.flyThroughCheckBox.AutoSize = true;
            this.flyThroughCheckBox.Location = new System.Drawing.Point(24, 29);
            this.flyThroughCheckBox.Name = "flyThroughCheckBox";
            this.flyThroughCheckBox.Size = new System.Drawing.Size(75, 17);
            this.flyThroughCheckBox.TabIndex = 0;
            this.flyThroughCheckBox.Text = "fly through";
            this.flyThroughCheckBox.UseVisualStyleBackColor = true;
            this.flyThroughCheckBox.CheckedChanged += new System.EventHandler(this.flyThroughCheckBox_CheckedChanged);
            // 
            // cameraSceneComboBox
            // 
            this.cameraSceneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cameraSceneComboBox.FormattingEnabled = true;
            this.cameraSceneComboBox.Location = new System.Drawing.Point(113, 173);
            this.cameraSceneComboBox.Name = "cameraSceneComboBox";
            this.cameraSceneComboBox.Size = new System.Drawing.Size(121, 21);
            this.cameraSceneComboBox.TabIndex = 1;
            this.cameraSceneComboBox.SelectedIndexChanged += new System.EventHandler(this.cameraSceneComboBox_SelectedIndexChanged);
            // 
            // nearPlaneNumericUpDown
            // 
            this.nearPlaneNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nearPlaneNumericUpDown.Location = new System.Drawing.Point(24, 52);
            this.nearPlaneNumericUpDown.Name = "nearPlaneNumericUpDown";
            this.nearPlaneNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.nearPlaneNumericUpDown.TabIndex = 2;
            this.nearPlaneNumericUpDown.ValueChanged += new System.EventHandler(this.nearPlaneNumericUpDown_ValueChanged);
            // 
            // farPlaneNumericUpDown
            // 
            this.farPlaneNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.farPlaneNumericUpDown.Location = new System.Drawing.Point(24, 78);
            this.farPlaneNumericUpDown.Name = "farPlaneNumericUpDown";
            this.farPlaneNumericUpDown.Size = new System.Drawing.Size(80, 20);
            this.farPlaneNumericUpDown.TabIndex = 2;
            this.farPlaneNumericUpDown.ValueChanged += new System.EventHandler(this.farPlaneNumericUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(110, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "near plane";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "far plane";
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(113, 200);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(59, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Show camera for";
            // 
            // FlyThroughControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 261);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.farPlaneNumericUpDown);
            this.Controls.Add(this.nearPlaneNumericUpDown);
            this.Controls.Add(this.cameraSceneComboBox);
            this.Controls.Add(this.flyThroughCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlyThroughControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FlyThrough";
            ((System.ComponentModel.ISupportInitialize)(this.nearPlaneNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.farPlaneNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
