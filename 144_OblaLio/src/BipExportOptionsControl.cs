/*
 * A save-dialog options panel with one check box that sets the camera used for Bip export.
 * Checking it stores the perspective camera in the shared user settings, and unchecking it stores
 * the orthographic camera.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class BipExportOptionsControl : BaseFileDialogPanelControl
    {
        public BipExportOptionsControl()
        {
            InitializeComponent();
        }

        private SaveFileDialogEx ParentDialog; // not being used since only the perspective 
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox perspectiveCameraCheckBox;

        /// <summary>
        /// Both states write the setting, so the stored camera always follows the box's last
        /// change.
        /// </summary>
        private void perspectiveCameraCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            HyperShotCamera camera = perspectiveCameraCheckBox.Checked ? HyperShotCamera.Perspective : HyperShotCamera.Orthographic;
            UserSettings.Default.FileSettings.Bip.Camera = camera;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BipExportOptionsControl));
            this.perspectiveCameraCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // perspectiveCameraCheckBox
            // 
            resources.ApplyResources(this.perspectiveCameraCheckBox, "perspectiveCameraCheckBox");
            this.perspectiveCameraCheckBox.Name = "perspectiveCameraCheckBox";
            this.perspectiveCameraCheckBox.UseVisualStyleBackColor = true;
            this.perspectiveCameraCheckBox.CheckedChanged += new System.EventHandler(this.perspectiveCameraCheckBox_CheckedChanged);
            // 
            // BipExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.perspectiveCameraCheckBox);
            this.Name = "BipExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
