namespace OblaLio
{
    partial class DesignPointsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignPointsForm));
            this.closeButton = new SpecialResultsStyledButton();
            this.resetButton = new SpecialResultsStyledButton();
            this.designPointsGridView = new System.Windows.Forms.DataGridView();
            this.multiDimensionalSweepCheckBox = new SpecialResultStyledCheckBox();
            this.toolBar = new DevComponents.DotNetBar.Bar();
            this.addButton = new DevComponents.DotNetBar.ButtonItem();
            this.removeButton = new DevComponents.DotNetBar.ButtonItem();
            this.editButton = new DevComponents.DotNetBar.ButtonItem();
            this.clearButton = new DevComponents.DotNetBar.ButtonItem();
            this.showChartButton = new DevComponents.DotNetBar.ButtonItem();
            this.saveResultsButton = new DevComponents.DotNetBar.ButtonItem();
            this.currentDesignPointLabel = new SpecialResultsStyledLabel();
            this.startPauseButton = new SpecialResultsStyledButton();
            ((System.ComponentModel.ISupportInitialize)(this.designPointsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            // 
            // resetButton
            // 
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.Name = "resetButton";
            // 
            // designPointsGridView
            // 
            resources.ApplyResources(this.designPointsGridView, "designPointsGridView");
            this.designPointsGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.designPointsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.designPointsGridView.Name = "designPointsGridView";
            // 
            // multiDimensionalSweepCheckBox
            // 
            this.multiDimensionalSweepCheckBox.Name = "multiDimensionalSweepCheckBox";
            resources.ApplyResources(this.multiDimensionalSweepCheckBox, "multiDimensionalSweepCheckBox");
            this.multiDimensionalSweepCheckBox.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.multiDimensionalSweepCheckBox_CheckedChanged);
            // 
            // toolBar
            // 
            this.toolBar.CanCustomize = false;
            this.toolBar.CanUndock = false;
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.IsMaximized = false;
            this.toolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addButton,
            this.removeButton,
            this.editButton,
            this.clearButton,
            this.showChartButton,
            this.saveResultsButton,
            this.multiDimensionalSweepCheckBox});
            this.toolBar.Name = "toolBar";
            this.toolBar.PaddingBottom = 5;
            this.toolBar.PaddingLeft = 5;
            this.toolBar.PaddingRight = 5;
            this.toolBar.PaddingTop = 5;
            this.toolBar.RoundCorners = false;
            this.toolBar.SaveLayoutChanges = false;
            this.toolBar.Stretch = true;
            this.toolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBar.TabStop = false;
            // 
            // addButton
            // 
            this.addButton.Name = "addButton";
            // 
            // removeButton
            // 
            this.removeButton.Name = "removeButton";
            // 
            // editButton
            // 
            this.editButton.Name = "editButton";
            // 
            // clearButton
            // 
            this.clearButton.Name = "clearButton";
            // 
            // showChartButton
            // 
            this.showChartButton.Name = "showChartButton";
            // 
            // saveResultsButton
            // 
            this.saveResultsButton.Name = "saveResultsButton";
            // 
            // currentDesignPointLabel
            // 
            resources.ApplyResources(this.currentDesignPointLabel, "currentDesignPointLabel");
            this.currentDesignPointLabel.Name = "currentDesignPointLabel";
            // 
            // startPauseButton
            // 
            resources.ApplyResources(this.startPauseButton, "startPauseButton");
            this.startPauseButton.Name = "startPauseButton";
            // 
            // DesignPointsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.startPauseButton);
            this.Controls.Add(this.currentDesignPointLabel);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.designPointsGridView);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.closeButton);
            this.Name = "DesignPointsForm";
            ((System.ComponentModel.ISupportInitialize)(this.designPointsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private SpecialResultsStyledButton closeButton;
        private SpecialResultsStyledButton resetButton;
        private System.Windows.Forms.DataGridView designPointsGridView;
        private SpecialResultStyledCheckBox multiDimensionalSweepCheckBox;
        private DevComponents.DotNetBar.Bar toolBar;
        private DevComponents.DotNetBar.ButtonItem addButton;
        private DevComponents.DotNetBar.ButtonItem removeButton;
        private DevComponents.DotNetBar.ButtonItem editButton;
        private DevComponents.DotNetBar.ButtonItem clearButton;
        private DevComponents.DotNetBar.ButtonItem showChartButton;
        private DevComponents.DotNetBar.ButtonItem saveResultsButton;
        private SpecialResultsStyledLabel currentDesignPointLabel;
        private SpecialResultsStyledButton startPauseButton;
    }
}
