/*
 * Export options panel with one check box tied to the glTF TextureAsExternal user setting. The
 * CheckedChanged handler writes the box's state straight into UserSettings.Default through the
 * TextureAsExternal property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    public class GltfExportOptionsControl : BaseFileDialogPanelControl
    {
        private SaveFileDialogEx ParentDialog;

        private System.ComponentModel.IContainer components;
        private CheckBox textureAsExternalCheckBox;

        /// <summary>
        /// Reads and writes the shared setting directly, with no local copy, so every reader of
        /// UserSettings.Default sees a change at once.
        /// </summary>
        private bool TextureAsExternal
        {
            get => UserSettings.Default.FileSettings.Gltf.TextureAsExternal;
            set => UserSettings.Default.FileSettings.Gltf.TextureAsExternal = value;
        }

        private void textureAsExternalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (textureAsExternalCheckBox.Checked)
            {
                TextureAsExternal = true;
            }
            else
            {
                TextureAsExternal = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose().
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textureAsExternalCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // textureAsExternalCheckbox
            // 
            this.textureAsExternalCheckBox.AutoSize = true;
            this.textureAsExternalCheckBox.Location = new System.Drawing.Point(16, 19);
            this.textureAsExternalCheckBox.Name = "textureAsExternalCheckbox";
            this.textureAsExternalCheckBox.Size = new System.Drawing.Size(166, 17);
            this.textureAsExternalCheckBox.TabIndex = 0;
            this.textureAsExternalCheckBox.Text = "Save textures as external files";
            this.textureAsExternalCheckBox.UseVisualStyleBackColor = true;
            // 
            // GltfExportOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textureAsExternalCheckBox);
            this.Name = "GltfExportOptionsControl";
            this.Size = new System.Drawing.Size(190, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
