/*
 * Options panel for selection settings that, on load, binds most of its controls to
 * UserSettings.Default, places labels beside their inputs and hides the mesh controls under a
 * reduced license. Mesh granularity is not bound: its two radio-style boxes are set from the
 * setting on load and written back in SaveChanges before the base save. The panel is also the
 * INumericTextBoxInfo for the percentage box, passing on the parent form's units and its own error
 * provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Controls;

namespace OblaLio
{
    internal class SelectionOptionsControl : BaseOptionsPanelControl, INumericTextBoxInfo
    {
        /// <summary>
        /// Units source set from the parent form in the constructor; the INumericTextBoxInfo.Units
        /// property reads through it on every access.
        /// </summary>
        private readonly Numeric.IHasUnits hasUnits;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label pixelsLabel;
        private System.Windows.Forms.TextBox hitRadiusTextbox;
        private System.Windows.Forms.Label hitRadiusLabel;
        private SCCheckBoxX autoCalculatePowerSelectionCheckBox;
        private System.Windows.Forms.Label powerSelectionToleranceLabel;
        /// <summary>
        /// Must receive this panel through Initialize before its NumericValue binding is added, as
        /// OnLoad does.
        /// </summary>
        private PercentNumericTextBox powerSelectionRelativeToleranceTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private PanelEx generalPanelEx;
        private SCCheckBoxX querySelectEdgeLoopsCheckBox;
        private PanelEx meshPanelEx;
        private SCCheckBoxX meshCoarseCheckBox;
        private SCCheckBoxX meshFineCheckBox;
        private Label meshGranularityLabel;
        private PanelEx psPanelEx;
        private SCCheckBoxX showStoredSelectionCheckBox;
        private Label paintRadiusUnitsLabel;
        /// <summary>
        /// Bound to MeshPaintSelectionRadius; the designer sets its minimum, increment and starting
        /// value to 5.
        /// </summary>
        private NumericUpDown paintRadiusSpinBox;
        private Label paintRadiusLabel;

        public SelectionOptionsControl(ApplicationOptionsForm parent)
        {
            // Stored before InitializeComponent so the units source is present before any child
            // control exists.
            this.hasUnits = parent;
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer the method stops here, so no bindings, layout moves or license-based
            // hiding take place.
            if (DesignMode) return;

            this.hitRadiusTextbox.DataBindings.Add("Text", UserSettings.Default, "HitRadius");
            this.showStoredSelectionCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowStoredSelection");
            this.querySelectEdgeLoopsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "QuerySelectLoopEdges");

            this.autoCalculatePowerSelectionCheckBox.DataBindings.Add("Checked", UserSettings.Default, "AutoCalculatePowerSelection");
            // Called before the binding below, so the box already has its units and error provider
            // when the bound value first arrives.
            this.powerSelectionRelativeToleranceTextBox.Initialize(this);
            this.powerSelectionRelativeToleranceTextBox.DataBindings.Add("NumericValue", UserSettings.Default, "PowerSelectionRelativeTolerance");

            // Each box is checked only when the setting equals its value, so a setting that
            // matches neither leaves both unchecked.
            this.meshFineCheckBox.Checked = UserSettings.Default.MeshSelectionGranularity == MeshSelectionGranularity.Fine;
            this.meshCoarseCheckBox.Checked = UserSettings.Default.MeshSelectionGranularity == MeshSelectionGranularity.Coarse;
            this.paintRadiusSpinBox.DataBindings.Add("Value", UserSettings.Default, "MeshPaintSelectionRadius");

            this.SuspendLayout();
            // Each call places the second control to the right of the first with the given gap,
            // chaining label, input and units label.
            FormHelper.PositionControlToRight(this.powerSelectionToleranceLabel, this.powerSelectionRelativeToleranceTextBox, 10);
            FormHelper.PositionControlToRight(this.hitRadiusLabel, this.hitRadiusTextbox, 5);
            FormHelper.PositionControlToRight(this.hitRadiusTextbox, this.pixelsLabel, 5);
            FormHelper.PositionControlToRight(this.paintRadiusLabel, this.paintRadiusSpinBox, 5);
            FormHelper.PositionControlToRight(this.paintRadiusSpinBox, this.paintRadiusUnitsLabel, 5);

            if (License.Instance.IsReducedELMEVIK)
            {
                // The hidden controls keep their bindings; only their visibility changes.
                this.meshPanelEx.Visible = this.meshGranularityLabel.Visible = this.meshFineCheckBox.Visible = this.meshCoarseCheckBox.Visible = this.paintRadiusLabel.Visible = this.paintRadiusSpinBox.Visible = this.paintRadiusUnitsLabel.Visible = false;
            }
            this.ResumeLayout(false);
            this.PerformLayout();

            this.DisableControlsIfNecessary();
        }

        public override bool SaveChanges()
        {
            // Any state other than Fine is saved as Coarse, including both boxes unchecked.
            if (this.meshFineCheckBox.Checked)
            {
                UserSettings.Default.MeshSelectionGranularity = MeshSelectionGranularity.Fine;
            }
            else
            {
                UserSettings.Default.MeshSelectionGranularity = MeshSelectionGranularity.Coarse;
            }

            // Granularity is written to UserSettings.Default before base.SaveChanges runs, and the
            // base result is returned unchanged.
            return base.SaveChanges();
        }

        public override bool AutoValidateControls => true;

        /// <summary>
        /// Forwards to the parent form's units, so the percentage box follows whatever units that
        /// form reports.
        /// </summary>
        Numeric.IUnits INumericTextBoxInfo.Units => this.hasUnits.Units;

        ErrorProvider INumericTextBoxInfo.ErrorProvider => this.errorProvider1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns errorProvider1, so disposing it also releases the
            // error provider.
            if (disposing
                && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionOptionsControl));
            this.pixelsLabel = new System.Windows.Forms.Label();
            this.hitRadiusTextbox = new System.Windows.Forms.TextBox();
            this.hitRadiusLabel = new System.Windows.Forms.Label();
            this.autoCalculatePowerSelectionCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.powerSelectionToleranceLabel = new System.Windows.Forms.Label();
            this.powerSelectionRelativeToleranceTextBox = new OblaLio.PercentNumericTextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.generalPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.querySelectEdgeLoopsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.meshPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.meshGranularityLabel = new System.Windows.Forms.Label();
            this.meshFineCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.meshCoarseCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.psPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.showStoredSelectionCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.paintRadiusLabel = new System.Windows.Forms.Label();
            this.paintRadiusSpinBox = new System.Windows.Forms.NumericUpDown();
            this.paintRadiusUnitsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paintRadiusSpinBox)).BeginInit();
            this.SuspendLayout();
            // pixelsLabel
            resources.ApplyResources(this.pixelsLabel, "pixelsLabel");
            this.pixelsLabel.Name = "pixelsLabel";
            // hitRadiusTextbox
            resources.ApplyResources(this.hitRadiusTextbox, "hitRadiusTextbox");
            this.hitRadiusTextbox.Name = "hitRadiusTextbox";
            // hitRadiusLabel
            resources.ApplyResources(this.hitRadiusLabel, "hitRadiusLabel");
            this.hitRadiusLabel.Name = "hitRadiusLabel";
            // autoCalculatePowerSelectionCheckBox
            resources.ApplyResources(this.autoCalculatePowerSelectionCheckBox, "autoCalculatePowerSelectionCheckBox");
            this.autoCalculatePowerSelectionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.autoCalculatePowerSelectionCheckBox.Name = "autoCalculatePowerSelectionCheckBox";
            // powerSelectionToleranceLabel
            resources.ApplyResources(this.powerSelectionToleranceLabel, "powerSelectionToleranceLabel");
            this.powerSelectionToleranceLabel.Name = "powerSelectionToleranceLabel";
            // powerSelectionRelativeToleranceTextBox
            resources.ApplyResources(this.powerSelectionRelativeToleranceTextBox, "powerSelectionRelativeToleranceTextBox");
            this.powerSelectionRelativeToleranceTextBox.Name = "powerSelectionRelativeToleranceTextBox";
            // errorProvider1
            this.errorProvider1.ContainerControl = this;
            // generalPanelEx
            resources.ApplyResources(this.generalPanelEx, "generalPanelEx");
            this.generalPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.generalPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.generalPanelEx.Name = "generalPanelEx";
            this.generalPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.generalPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.generalPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.generalPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.generalPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.generalPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.generalPanelEx.Style.GradientAngle = 90;
            // querySelectEdgeLoopsCheckBox
            resources.ApplyResources(this.querySelectEdgeLoopsCheckBox, "querySelectEdgeLoopsCheckBox");
            this.querySelectEdgeLoopsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.querySelectEdgeLoopsCheckBox.Name = "querySelectEdgeLoopsCheckBox";
            // meshPanelEx
            resources.ApplyResources(this.meshPanelEx, "meshPanelEx");
            this.meshPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.meshPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.meshPanelEx.Name = "meshPanelEx";
            this.meshPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.meshPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.meshPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.meshPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.meshPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.meshPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.meshPanelEx.Style.GradientAngle = 90;
            // meshGranularityLabel
            resources.ApplyResources(this.meshGranularityLabel, "meshGranularityLabel");
            this.meshGranularityLabel.Name = "meshGranularityLabel";
            // meshFineCheckBox
            resources.ApplyResources(this.meshFineCheckBox, "meshFineCheckBox");
            this.meshFineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.meshFineCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.meshFineCheckBox.Name = "meshFineCheckBox";
            this.meshFineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // meshCoarseCheckBox
            resources.ApplyResources(this.meshCoarseCheckBox, "meshCoarseCheckBox");
            this.meshCoarseCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.meshCoarseCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.meshCoarseCheckBox.Name = "meshCoarseCheckBox";
            this.meshCoarseCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // psPanelEx
            resources.ApplyResources(this.psPanelEx, "psPanelEx");
            this.psPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.psPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.psPanelEx.Name = "psPanelEx";
            this.psPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.psPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.psPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.psPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.psPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.psPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.psPanelEx.Style.GradientAngle = 90;
            // showStoredSelectionCheckBox
            resources.ApplyResources(this.showStoredSelectionCheckBox, "showStoredSelectionCheckBox");
            this.showStoredSelectionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.showStoredSelectionCheckBox.Name = "showStoredSelectionCheckBox";
            // paintRadiusLabel
            resources.ApplyResources(this.paintRadiusLabel, "paintRadiusLabel");
            this.paintRadiusLabel.Name = "paintRadiusLabel";
            // paintRadiusSpinBox
            this.paintRadiusSpinBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            resources.ApplyResources(this.paintRadiusSpinBox, "paintRadiusSpinBox");
            this.paintRadiusSpinBox.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.paintRadiusSpinBox.Name = "paintRadiusSpinBox";
            this.paintRadiusSpinBox.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // paintRadiusUnitsLabel
            resources.ApplyResources(this.paintRadiusUnitsLabel, "paintRadiusUnitsLabel");
            this.paintRadiusUnitsLabel.Name = "paintRadiusUnitsLabel";
            // SelectionOptionsControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paintRadiusUnitsLabel);
            this.Controls.Add(this.paintRadiusSpinBox);
            this.Controls.Add(this.paintRadiusLabel);
            this.Controls.Add(this.showStoredSelectionCheckBox);
            this.Controls.Add(this.meshCoarseCheckBox);
            this.Controls.Add(this.meshFineCheckBox);
            this.Controls.Add(this.meshGranularityLabel);
            this.Controls.Add(this.powerSelectionRelativeToleranceTextBox);
            this.Controls.Add(this.powerSelectionToleranceLabel);
            this.Controls.Add(this.querySelectEdgeLoopsCheckBox);
            this.Controls.Add(this.autoCalculatePowerSelectionCheckBox);
            this.Controls.Add(this.hitRadiusLabel);
            this.Controls.Add(this.pixelsLabel);
            this.Controls.Add(this.hitRadiusTextbox);
            this.Controls.Add(this.psPanelEx);
            this.Controls.Add(this.meshPanelEx);
            this.Controls.Add(this.generalPanelEx);
            this.Name = "SelectionOptionsControl";
            this.Controls.SetChildIndex(this.generalPanelEx, 0);
            this.Controls.SetChildIndex(this.meshPanelEx, 0);
            this.Controls.SetChildIndex(this.psPanelEx, 0);
            this.Controls.SetChildIndex(this.hitRadiusTextbox, 0);
            this.Controls.SetChildIndex(this.pixelsLabel, 0);
            this.Controls.SetChildIndex(this.hitRadiusLabel, 0);
            this.Controls.SetChildIndex(this.autoCalculatePowerSelectionCheckBox, 0);
            this.Controls.SetChildIndex(this.querySelectEdgeLoopsCheckBox, 0);
            this.Controls.SetChildIndex(this.powerSelectionToleranceLabel, 0);
            this.Controls.SetChildIndex(this.powerSelectionRelativeToleranceTextBox, 0);
            this.Controls.SetChildIndex(this.meshGranularityLabel, 0);
            this.Controls.SetChildIndex(this.meshFineCheckBox, 0);
            this.Controls.SetChildIndex(this.meshCoarseCheckBox, 0);
            this.Controls.SetChildIndex(this.showStoredSelectionCheckBox, 0);
            this.Controls.SetChildIndex(this.paintRadiusLabel, 0);
            this.Controls.SetChildIndex(this.paintRadiusSpinBox, 0);
            this.Controls.SetChildIndex(this.paintRadiusUnitsLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paintRadiusSpinBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
