/*
 * Provides two WinForms pieces: a drop-down button that lists line styles with rendered previews,
 * and an options panel for file import and export settings. In the drop-down, each sub-item
 * carries its style value in its Tag, and clicking it sets Type, which redraws the main button
 * with that style's name and image. The options panel keeps the merge-faces checkbox and the
 * publications-only checkbox enabled only under the matching choices. SaveChanges copies the
 * import choice, merge-faces flag and export version into user settings before deferring to the
 * base panel.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace OblaLio
{
    /// <summary>
    /// Drop-down button whose face shows the selected line style, with one sub-item per enum
    /// member.
    /// </summary>
    internal class LayerLineStyleCombo : ButtonItem
    {
        /// <summary>
        /// Starts at the enum's default, and the constructor does not draw the main button, so it
        /// has no text or image until Type is set to a different value.
        /// </summary>
        private SystemLineStyleId.SystemLineStyleType type;

        /// <summary>
        /// A drop-down of every system line style, placed in the given panel.
        /// </summary>
        public LayerLineStyleCombo(ItemPanel panel)
        {
            ButtonStyle = eButtonStyle.ImageAndText;
            AutoExpandOnClick = true;
            // Enum.GetValues returns members sorted by underlying value, so the sub-items appear
            // in that order.
            foreach (SystemLineStyleId.SystemLineStyleType styleType in Enum.GetValues(typeof(SystemLineStyleId.SystemLineStyleType)))
                AddSubItem(styleType);
            // The control adds itself to the panel, so callers must not add it again.
            panel.Items.Add(this);
        }
        public SystemLineStyleId.SystemLineStyleType Type
        {
            get
            {
                return type;
            }
            set
            {
                // Skipping an unchanged value avoids rebuilding the preview image on every
                // repeated selection.
                if (value == type)
                    return;
                type = value;
                SetButtonImageAndText(this, type);
            }
        }

        /// <summary>
        /// Shared by the main button and every sub-item. When no default style exists for the type,
        /// the button keeps its previous text and image.
        /// </summary>
        public void SetButtonImageAndText(ButtonItem buttonItem, SystemLineStyleId.SystemLineStyleType type)
        {
            ILineStyle lineStyle = LineStyle.GetDefaultStyle(type);
            if (lineStyle == null)
                return;
            buttonItem.Text = lineStyle.Name;
            int pixelPatternPreview = LineStyle.GetLineStylePatternPreview(lineStyle);
            // The preview is rendered at 80 by 16 pixels using the style's own pixel pattern.
            var lineImage = LineBaseHelper.GetLineImage(lineStyle, lineStyle.StyleId as SystemLineStyleId, pixelPatternPreview, 0f, null, 8, true, new System.Drawing.Size(80, 16), null, null, null, null, null, false);
            buttonItem.Image = lineImage;
        }

        private void AddSubItem(SystemLineStyleId.SystemLineStyleType type)
        {
            ButtonItem item = new ButtonItem();
            item.ButtonStyle = eButtonStyle.ImageAndText;
            // The enum value kept in Tag is what item_Click reads back to know which style was
            // picked.
            item.Tag = type;
            SetButtonImageAndText(item, type);
            SubItems.Add(item);
            item.Click += item_Click;
            // The lambda captures this item, so each sub-item detaches its own Click handler when
            // it is disposed.
            item.Disposed += (a, b) =>
            {
                item.Click -= item_Click;
            };
        }

        private void item_Click(object sender, EventArgs e)
        {
            ButtonItem itm = sender as ButtonItem;
            if (itm == null)
                return;
            // The unboxing cast relies on Tag having been set by AddSubItem.
            SystemLineStyleId.SystemLineStyleType type = (SystemLineStyleId.SystemLineStyleType)itm.Tag;
            // Going through the property, not the field, is what redraws the main button.
            this.Type = type;
        }
    }

    /// <summary>
    /// Provides the options control for file import and export
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class CatiaFileOptionsControl : BaseFileOptionsPanel
    {
        /// <summary>
        /// The converter is created before InitializeComponent and is readonly, so it exists for
        /// the panel's whole lifetime.
        /// </summary>
        public CatiaFileOptionsControl()
        {
            nameConverter = new CatiaVersionNameConverter();
            InitializeComponent();
        }

        /// <summary>
        /// Save changes
        /// </summary>
        /// <returns>Success</returns>
        public override bool SaveChanges()
        {
            // If no radio button is checked, the stored CGR input option is left unchanged.
            if (importAsConnectedRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Catia.CGRInputOption = CatiaV5CGRInputOptions.CatiaImportAsConnected;
            }
            else if (importAsGraphicsRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Catia.CGRInputOption = CatiaV5CGRInputOptions.CatiaImportAsGraphics;
            }
            else if (importAsSolidRadioButton.Checked)
            {
                UserSettings.Default.FileSettings.Catia.CGRInputOption = CatiaV5CGRInputOptions.CatiaImportAsSolid;
            }

            UserSettings.Default.FileSettings.Catia.MergeFaces = mergeFacesCheckBox.Checked;
            // Requires an item to be selected in the version combo box, since SelectedItem is
            // converted to text.
            nameConverter.SetCatiaExportVersionFromString(versionComboBox.SelectedItem.ToString());

            // The result comes from the base panel, so this override reports the base's success.
            return base.SaveChanges();
        }

#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Each radio handler acts only when its button becomes checked, because CheckedChanged
        /// also fires on the button being unchecked. Together they enable merge faces for the solid
        /// import option only.
        /// </summary>
        private void importAsConnectedRadioButton_CheckedChanged(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            if (importAsConnectedRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = false;
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void importAsGraphicsRadioButton_CheckedChanged(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            if (importAsGraphicsRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = false;
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void importAsSolidRadioButton_CheckedChanged(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            if (importAsSolidRadioButton.Checked)
            {
                mergeFacesCheckBox.Enabled = true;
            }
        }

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable CA1801 // Review unused parameters
        private void importMapCATIAGeometricSetsToOblaLioGroupsCheckBox_CheckedChanged(object sender, EventArgs e)
#pragma warning restore CA1801 // Review unused parameters
#pragma warning restore IDE1006 // Naming Styles
        {
            // The publications-only option is usable only while geometric sets are mapped to
            // groups.
            importMapPublicationsOnlyToOblaLioGroupsCheckBox.Enabled = importMapCATIAGeometricSetsToOblaLioGroupsCheckBox.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container if one exists, then lets the base release
            // the child controls.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatiaFileOptionsControl));
            label1 = new System.Windows.Forms.Label();
            versionComboBox = new System.Windows.Forms.ComboBox();
            importPanel = new DevComponents.DotNetBar.PanelEx();
            exportPanel = new DevComponents.DotNetBar.PanelEx();
            importPartManufacturingInformationCheckbox = new Controls.SCCheckBox();
            importTrimControlPointsOutsideFaceBoundariesCheckBox = new Controls.SCCheckBox();
            exportSimplifySplineSurfaceData = new Controls.SCCheckBox();
            importMapCATIAGeometricSetsToOblaLioGroupsCheckBox = new Controls.SCCheckBox();
            importMapPublicationsOnlyToOblaLioGroupsCheckBox = new Controls.SCCheckBox();
            importGroupBox = new System.Windows.Forms.GroupBox();
            importAsConnectedRadioButton = new Controls.SCRadioButton();
            importAsSolidRadioButton = new Controls.SCRadioButton();
            mergeFacesCheckBox = new Controls.SCCheckBox();
            importAsGraphicsRadioButton = new Controls.SCRadioButton();
            importInWorkObjectCheckBox = new Controls.SCCheckBox();
            enableHybridDesignCheckBox = new Controls.SCCheckBox();
            importGroupBox.SuspendLayout();
            SuspendLayout();
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // versionComboBox
            //
            versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(versionComboBox, "versionComboBox");
            versionComboBox.Name = "versionComboBox";
            //
            // importPanel
            //
            resources.ApplyResources(importPanel, "importPanel");
            importPanel.CanvasColor = System.Drawing.SystemColors.Control;
            importPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            importPanel.DisabledBackColor = System.Drawing.Color.Empty;
            importPanel.Name = "importPanel";
            importPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            importPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            importPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            importPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            importPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            importPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            importPanel.Style.GradientAngle = 90;
            //
            // exportPanel
            //
            resources.ApplyResources(exportPanel, "exportPanel");
            exportPanel.CanvasColor = System.Drawing.SystemColors.Control;
            exportPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            exportPanel.DisabledBackColor = System.Drawing.Color.Empty;
            exportPanel.Name = "exportPanel";
            exportPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            exportPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            exportPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            exportPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            exportPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            exportPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            exportPanel.Style.GradientAngle = 90;
            //
            // importPartManufacturingInformationCheckbox
            //
            resources.ApplyResources(importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
            importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
            importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
            //
            // importTrimControlPointsOutsideFaceBoundariesCheckBox
            //
            resources.ApplyResources(importTrimControlPointsOutsideFaceBoundariesCheckBox, "importTrimControlPointsOutsideFaceBoundariesCheckBox");
            importTrimControlPointsOutsideFaceBoundariesCheckBox.Name = "importTrimControlPointsOutsideFaceBoundariesCheckBox";
            importTrimControlPointsOutsideFaceBoundariesCheckBox.UseVisualStyleBackColor = true;
            //
            // exportSimplifySplineSurfaceData
            //
            resources.ApplyResources(exportSimplifySplineSurfaceData, "exportSimplifySplineSurfaceData");
            exportSimplifySplineSurfaceData.Name = "exportSimplifySplineSurfaceData";
            exportSimplifySplineSurfaceData.UseVisualStyleBackColor = true;
            //
            // importMapCATIAGeometricSetsToOblaLioGroupsCheckBox
            //
            resources.ApplyResources(importMapCATIAGeometricSetsToOblaLioGroupsCheckBox, "importMapCATIAGeometricSetsToOblaLioGroupsCheckBox");
            importMapCATIAGeometricSetsToOblaLioGroupsCheckBox.Name = "importMapCATIAGeometricSetsToOblaLioGroupsCheckBox";
            importMapCATIAGeometricSetsToOblaLioGroupsCheckBox.UseVisualStyleBackColor = true;
            importMapCATIAGeometricSetsToOblaLioGroupsCheckBox.CheckedChanged += new EventHandler(importMapCATIAGeometricSetsToOblaLioGroupsCheckBox_CheckedChanged);
            //
            // importMapPublicationsOnlyToOblaLioGroupsCheckBox
            //
            resources.ApplyResources(importMapPublicationsOnlyToOblaLioGroupsCheckBox, "importMapPublicationsOnlyToOblaLioGroupsCheckBox");
            importMapPublicationsOnlyToOblaLioGroupsCheckBox.Name = "importMapPublicationsOnlyToOblaLioGroupsCheckBox";
            importMapPublicationsOnlyToOblaLioGroupsCheckBox.UseVisualStyleBackColor = true;
            //
            // importGroupBox
            //
            importGroupBox.Controls.Add(importAsConnectedRadioButton);
            importGroupBox.Controls.Add(importAsSolidRadioButton);
            importGroupBox.Controls.Add(mergeFacesCheckBox);
            importGroupBox.Controls.Add(importAsGraphicsRadioButton);
            resources.ApplyResources(importGroupBox, "importGroupBox");
            importGroupBox.Name = "importGroupBox";
            importGroupBox.TabStop = false;
            //
            // importAsConnectedRadioButton
            //
            resources.ApplyResources(importAsConnectedRadioButton, "importAsConnectedRadioButton");
            importAsConnectedRadioButton.Name = "importAsConnectedRadioButton";
            importAsConnectedRadioButton.TabStop = true;
            importAsConnectedRadioButton.UseVisualStyleBackColor = true;
            importAsConnectedRadioButton.CheckedChanged += new EventHandler(importAsConnectedRadioButton_CheckedChanged);
            //
            // importAsSolidRadioButton
            //
            resources.ApplyResources(importAsSolidRadioButton, "importAsSolidRadioButton");
            importAsSolidRadioButton.Name = "importAsSolidRadioButton";
            importAsSolidRadioButton.TabStop = true;
            importAsSolidRadioButton.UseVisualStyleBackColor = true;
            importAsSolidRadioButton.CheckedChanged += new EventHandler(importAsSolidRadioButton_CheckedChanged);
            //
            // mergeFacesCheckBox
            //
            resources.ApplyResources(mergeFacesCheckBox, "mergeFacesCheckBox");
            mergeFacesCheckBox.Name = "mergeFacesCheckBox";
            mergeFacesCheckBox.UseVisualStyleBackColor = true;
            //
            // importAsGraphicsRadioButton
            //
            resources.ApplyResources(importAsGraphicsRadioButton, "importAsGraphicsRadioButton");
            importAsGraphicsRadioButton.Name = "importAsGraphicsRadioButton";
            importAsGraphicsRadioButton.TabStop = true;
            importAsGraphicsRadioButton.UseVisualStyleBackColor = true;
            importAsGraphicsRadioButton.CheckedChanged += new EventHandler(importAsGraphicsRadioButton_CheckedChanged);
            //
            // importInWorkObjectCheckBox
            //
            resources.ApplyResources(importInWorkObjectCheckBox, "importInWorkObjectCheckBox");
            importInWorkObjectCheckBox.Name = "importInWorkObjectCheckBox";
            importInWorkObjectCheckBox.UseVisualStyleBackColor = true;
            //
            // enableHybridDesignCheckBox
            //
            resources.ApplyResources(enableHybridDesignCheckBox, "enableHybridDesignCheckBox");
            enableHybridDesignCheckBox.Name = "enableHybridDesignCheckBox";
            enableHybridDesignCheckBox.UseVisualStyleBackColor = true;
            //
            // CatiaFileOptionsControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(enableHybridDesignCheckBox);
            Controls.Add(importMapCATIAGeometricSetsToOblaLioGroupsCheckBox);
            Controls.Add(importMapPublicationsOnlyToOblaLioGroupsCheckBox);
            Controls.Add(importGroupBox);
            Controls.Add(exportSimplifySplineSurfaceData);
            Controls.Add(importTrimControlPointsOutsideFaceBoundariesCheckBox);
            Controls.Add(importPartManufacturingInformationCheckbox);
            Controls.Add(importInWorkObjectCheckBox);
            Controls.Add(importPanel);
            Controls.Add(exportPanel);
            Controls.Add(label1);
            Controls.Add(versionComboBox);
            Name = "CatiaFileOptionsControl";
            Controls.SetChildIndex(versionComboBox, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(exportPanel, 0);
            Controls.SetChildIndex(importPanel, 0);
            Controls.SetChildIndex(importPartManufacturingInformationCheckbox, 0);
            Controls.SetChildIndex(importTrimControlPointsOutsideFaceBoundariesCheckBox, 0);
            Controls.SetChildIndex(exportSimplifySplineSurfaceData, 0);
            Controls.SetChildIndex(importGroupBox, 0);
            Controls.SetChildIndex(importMapCATIAGeometricSetsToOblaLioGroupsCheckBox, 0);
            Controls.SetChildIndex(importMapPublicationsOnlyToOblaLioGroupsCheckBox, 0);
            Controls.SetChildIndex(importInWorkObjectCheckBox, 0);
            Controls.SetChildIndex(enableHybridDesignCheckBox, 0);
            importGroupBox.ResumeLayout(false);
            importGroupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox versionComboBox;
        private DevComponents.DotNetBar.PanelEx importPanel;
        private DevComponents.DotNetBar.PanelEx exportPanel;
        private Controls.SCCheckBox importPartManufacturingInformationCheckbox;
        private Controls.SCCheckBox importTrimControlPointsOutsideFaceBoundariesCheckBox;
        private Controls.SCCheckBox exportSimplifySplineSurfaceData;
        private System.Windows.Forms.GroupBox importGroupBox;
        private Controls.SCRadioButton importAsConnectedRadioButton;
        private Controls.SCRadioButton importAsSolidRadioButton;
        private Controls.SCCheckBox mergeFacesCheckBox;
        private Controls.SCRadioButton importAsGraphicsRadioButton;
        private Controls.SCCheckBox importMapCATIAGeometricSetsToOblaLioGroupsCheckBox;
        private Controls.SCCheckBox importMapPublicationsOnlyToOblaLioGroupsCheckBox;
        private Controls.SCCheckBox importInWorkObjectCheckBox;
        private readonly CatiaVersionNameConverter nameConverter;
        private Controls.SCCheckBox enableHybridDesignCheckBox;

        #endregion
    }
}
