/*
 * Lays out a fixed options panel from its resource file: a grey label and a grey check box, placed
 * by ApplyResources. The constructor only builds the controls, and no event handlers are attached
 * here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio {
    internal class LabsOptionsControl : BaseOptionsPanelControl {
        private IContainer components;
        private OblaLio.Controls.SCCheckBoxX enableNewSketchDragCheckbox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label printToPdfLabel;
        private CheckBox printToPdfCheckBox;

        public LabsOptionsControl() {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LabsOptionsControl));
            enableNewSketchDragCheckbox = new OblaLio.Controls.SCCheckBoxX();
            tableLayoutPanel1 = new TableLayoutPanel();
            printToPdfLabel = new Label();
            printToPdfCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // enableNewSketchDragCheckbox
            // 
            enableNewSketchDragCheckbox.BackgroundStyle.Class = OblaLio.Properties.Resources.String1;
            enableNewSketchDragCheckbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(enableNewSketchDragCheckbox, "enableNewSketchDragCheckbox");
            enableNewSketchDragCheckbox.Name = "enableNewSketchDragCheckbox";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // printToPdfLabel
            // 
            printToPdfLabel.ForeColor = Color.Silver;
            resources.ApplyResources(printToPdfLabel, "printToPdfLabel");
            printToPdfLabel.Name = "printToPdfLabel";
            // 
            // printToPdfCheckBox
            // 
            resources.ApplyResources(printToPdfCheckBox, "printToPdfCheckBox");
            printToPdfCheckBox.ForeColor = Color.Silver;
            printToPdfCheckBox.Name = "printToPdfCheckBox";
            printToPdfCheckBox.UseVisualStyleBackColor = true;
            // 
            // LabsOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(printToPdfLabel);
            Controls.Add(printToPdfCheckBox);
            Name = "LabsOptionsControl";
            Controls.SetChildIndex(printToPdfCheckBox, 0);
            Controls.SetChildIndex(printToPdfLabel, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
