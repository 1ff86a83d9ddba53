using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;

using OblaLio.Controls;
using PropertyGridResources = OblaLio.Properties.Resources;
using PropertyGridImageResources = OblaLio.Properties.ImageResources;

using OblaLio.Geometry;
using OblaLio.Annotations;

using OblaLio.Api.V23;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Components;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;

namespace OblaLio
{
    internal partial class AppearanceOptionsControl
	{
		private struct ColorSchemeInfo
		{
			private RibbonColorScheme scheme;
			public RibbonColorScheme Scheme
			{
				get { return this.scheme; }
				set
				{
					scheme = value;
				}
			}
			public Color BaseColor;
		}

        #region fields
        private ColorSchemeInfo colorScheme;
        private ColorSchemeInfo originalColorScheme;
        private ColorSchemeInfo savedColorScheme;
        private bool schemeSelected;
        private bool colorSelected;

        internal HashSet<ColorsAttributeByName> SkipExpand
        {
            get { return AppearanceOptionsControl.skipExpand; }
            set { AppearanceOptionsControl.skipExpand = value; }
        }
        private static bool elmevikSessionChanged;
        private ColorsSettings colorsSettings;
        private static HashSet<ColorsAttributeByName> skipExpand = new HashSet<ColorsAttributeByName>();
        #endregion

        public static event EventHandler AppearanceOptionsChanged;
        public static bool ELMEVIKSessionChanged { get { return elmevikSessionChanged; } }

        ToolStripLabel propertyGridCaption;
        ToolStripButton propertyGridResetAllButton;
        
        IRibbonPresentation _ribbonPresentation;        
        internal void RefreshGrid()
        {
            this.propertyGridColors.Refresh();
        }
        private void InitColorSettings()
        {
            this.colorsSettings = new ColorsSettings(this);
            this.propertyGridColors.SelectedObject = this.colorsSettings;
            this.colorsSettings.HighlightColorsSettings.UpdateColors();
            this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.UpdateColors();
            this.colorsSettings.ObjectColorsSettings.UpdateColors();
            ExpandGrid(this.propertyGridColors.SelectedGridItem.Parent.GridItems);
            this.propertyGridColors.Refresh();
        }

        private void ExpandGrid(GridItemCollection items)
        {
            foreach (GridItem item in items)
            {
                ColorsDisplayNameEx colorName = item.PropertyDescriptor.Attributes[typeof(ColorsDisplayNameEx)] as ColorsDisplayNameEx;
                if(!SkipExpand.Contains(colorName.name))
                {
                    item.Expanded = true;
                    ExpandGrid(item.GridItems);
                }
            }
        }

        private void CheckGridToExpand()
        {
            GridItem item = this.propertyGridColors.SelectedGridItem;
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            SkipExpand.Clear();
            CheckGridToExpand(item.GridItems);
        }

        private void CheckGridToExpand(GridItemCollection items)
        {
            foreach (GridItem item in items)
            {
                if (!item.Expanded)
                {
                    ColorsDisplayNameEx colorName = item.PropertyDescriptor.Attributes[typeof(ColorsDisplayNameEx)] as ColorsDisplayNameEx;
                    SkipExpand.Add(colorName.name);
                }
                CheckGridToExpand(item.GridItems);
            }
        }

        protected override void OnLoad (EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }

            elmevikSessionChanged = false;
            this.propertyGridCaption = new ToolStripLabel(PropertyGridResources.AppearanceGridCaption);
			this.propertyGridCaption.BackColor = System.Drawing.Color.Transparent;
            this.propertyGridResetAllButton = new ToolStripButton("", PropertyGridImageResources.Reset16, new EventHandler(propertyGridResetAllButton_Click), "propertyGridResetButton");
            this.propertyGridResetAllButton.Alignment = ToolStripItemAlignment.Right;
            this.propertyGridResetAllButton.ToolTipText = PropertyGridResources.AppearanceGridResetAll;
			foreach (var ctrl in this.propertyGridColors.Controls)
			{
				var toolStrip = ctrl as ToolStrip;
				if (toolStrip != null)
				{
					toolStrip.Items.Clear();
					toolStrip.Items.Add(this.propertyGridCaption);
					toolStrip.Items.Add(this.propertyGridResetAllButton);
					break;
				}
			}

            if (!MinimalHelper.Instance.IsMinimalSr && !ApplicationHelper.Instance.IsDisco)
            {
                RibbonColorScheme scheme;
                Color baseColor;
                Application.Instance.ApplicationForm.GetDefaultColorScheme(out scheme, out baseColor);
                this.originalColorScheme.Scheme = this.colorScheme.Scheme = scheme;
                this.originalColorScheme.BaseColor = this.colorScheme.BaseColor = baseColor;
                // Set up the color scheme button text
                this.SetupColorSchemeButtonText(colorScheme.Scheme);

                // Set up the ribbon style comboBox
                RibbonStyleTypeConverter ribbonStyleTypeConverter = new RibbonStyleTypeConverter();
                foreach (RibbonStyle ribbonstyle in Enum.GetValues(typeof(RibbonStyle)))
                {
                    if (ribbonstyle != RibbonStyle.UserDefined ||
                        UserSettings.Default.RibbonStyle == RibbonStyle.UserDefined ||
                        IncubatorOptions.ShowOblaLio2018Theme)
                    {
                        this.ribbonStyleComboBox.Items.Add(ribbonStyleTypeConverter.ConvertToString(ribbonstyle));
                    }
                }
                this.ribbonStyleComboBox.SelectedIndex = (int)UserSettings.Default.RibbonStyle;

                // Set up the ribbon generator comboBox
                this.InitializeRibbonColorGeneratorCombo();
                this.colorGeneratorComboBox.SelectedIndex = (int)UserSettings.Default.RibbonColorGenerator;
                this.UpdateRibbonColorControls();
                this.colorGeneratorComboBox.SelectedIndexChanged += new EventHandler(colorGeneratorComboBox_SelectedIndexChanged);

                FormHelper.ResizeControlToFitText(this.ribbonStyleComboBox, 10);
            }

            // Set up the reset bar layout button
            UICommandManager.Instance.SetUICommand(this.resetBarLayoutButton, "ResetBarLayout");

            //DataBindings
            this.addToolGraphicsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "AddToolGraphicsToSceneImage");
            this.addDatumsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "AddDatumsToSceneImage");
            this.imageTransparentBackCheckBox.DataBindings.Add("Checked", UserSettings.Default, "SceneAsImageTransparentBackground");
            this.showCrossSectionsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowCrossSections");
            this.showCrossSectionsFacesCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowCrossSectionsFaces");
            this.showCoaxialFaceGroupsBox.DataBindings.Add("Checked", UserSettings.Default, "ShowCoaxialFaces");
            this.showCurvesCentersCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowCurvesCenters");
            this.showSectionPointsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowSectionPoints");
            this.showOccludedMeshSelectionCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowMeshSelectionOccluded");
            // Set up the reset bar layout button
            FormHelper.ResizeControlToFitText(this.resetBarLayoutButton, 10);
            
			if (License.Instance.IsELMEVIK)
            {
                ReduceELMEVIKCheckBox.Checked = UserSettings.Default.IsReducedELMEVIK;
            }
			else
			{
				this.ReduceELMEVIKCheckBox.Visible = false;
			}

			if (License.Instance.IsELMEVIK)
			{
				showSectionPointsCheckBox.Visible = 
					showOccludedMeshSelectionCheckBox.Visible =
					showCrossSectionsFacesCheckBox.Visible =
					addToolGraphicsCheckBox.Visible = false;
				this.propertyGridColors.Location = new Point(this.propertyGridColors.Location.X, this.propertyGridColors.Location.Y - 80);
			}

            if (MinimalHelper.Instance.IsMinimalSr || ApplicationHelper.Instance.IsDisco)
            {
                bool enabled;
                bool visible;
                enabled = visible = false;
                ribbonStyleLabel.Enabled = ribbonStyleComboBox.Enabled = colorSchemeLabel.Enabled = colorGeneratorComboBox.Enabled = enabled;
                ribbonStyleLabel.Visible = ribbonStyleComboBox.Visible = colorSchemeLabel.Visible = colorGeneratorComboBox.Visible = visible;
                resetBarLayoutButton.Enabled = enabled;
                resetBarLayoutButton.Visible = enabled;
                colorSchemeLabel.Enabled = enabled;
                colorSchemeLabel.Visible = enabled;
                colorSchemeButton.Enabled = enabled;
                colorSchemeButton.Visible = enabled;

                this.ribbonBackgroundColorLabel.Enabled = enabled;
                this.ribbonBackgroundColorLabel.Visible = enabled;
                this.ribbonBackgroundColorDropDown.Enabled = enabled;
                this.ribbonBackgroundColorDropDown.Visible = enabled;
                this.ribbonBackgroundColorPanel.Visible = enabled;

                this.ribbonHighlightColorLabel.Enabled = enabled;
                this.ribbonHighlightColorLabel.Visible = enabled;
                this.ribbonHighlightColorDropdown.Enabled = enabled;
                this.ribbonHighlightColorDropdown.Visible = enabled;
                this.ribbonHighlightColorPanel.Visible = enabled;

                List<Control> controlsToMove = new List<Control>()
                {
                    this.propertyGridColors,
                    this.addToolGraphicsCheckBox,
                    this.addDatumsCheckBox,
                    this.imageTransparentBackCheckBox,
                    this.showCoaxialFaceGroupsBox,
                    this.showCurvesCentersCheckBox,
                    this.showCrossSectionsFacesCheckBox,
                    this.showCrossSectionsCheckBox,
                    this.showSectionPointsCheckBox,
                    this.showOccludedMeshSelectionCheckBox
                };

                foreach (Control ctrl in controlsToMove)
                {
                    if (ctrl.Visible)
                    {
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - 65);
                    }
                }
            }
            else if (ApplicationHelper.Instance.IsEmbedded)
            {
                // Move the controls associated with colours to the top
                this.ribbonStyleLabel.Enabled = this.ribbonStyleComboBox.Enabled = this.colorSchemeLabel.Enabled = colorGeneratorComboBox.Enabled = false;
                this.ribbonStyleLabel.Visible = this.ribbonStyleComboBox.Visible = this.colorSchemeLabel.Visible = colorGeneratorComboBox.Visible = false;

                List<Control> controlsToMove = new List<Control>()
                {
                    this.propertyGridColors,
                    this.addToolGraphicsCheckBox,
                    this.imageTransparentBackCheckBox,
                    this.addDatumsCheckBox,
                    this.showCoaxialFaceGroupsBox,
                    this.showCurvesCentersCheckBox,
                    this.showCrossSectionsFacesCheckBox,
                    this.showCrossSectionsCheckBox,
                    this.showSectionPointsCheckBox,
                    this.showOccludedMeshSelectionCheckBox
                };

                foreach (Control ctrl in controlsToMove)
                {
                    if (ctrl.Visible)
                    {
                        ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y - 65);
                    }
                }
            }
            else
            {
                // Format controls
                FormHelper.PositionControlsToRight(new Control[] { colorSchemeLabel, ribbonStyleLabel },
                    new Control[] { colorSchemeButton, ribbonStyleComboBox }, 10);
                FormHelper.PositionControlToRight(colorSchemeLabel, colorGeneratorComboBox, 10);
            }

            FormHelper.AlignControls(resetBarLayoutButton, generalPanelEx, FormHelper.Alignment.Right);
            DisableControlsIfNecessary();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (this.ribbonStyleComboBox != null)
            {
                if (this.resetBarLayoutButton != null)
                {
                    if (FormHelper.IsEnoughRoomBetweenControlAndPanelRightEdge(
                            this.ribbonStyleComboBox, this.resetBarLayoutButton, this.generalPanelEx))
                    {
                        FormHelper.AlignControls(this.resetBarLayoutButton, this.generalPanelEx, FormHelper.Alignment.Right);
                    }
                    else
                    {
                        FormHelper.PositionControlToRight(this.ribbonStyleComboBox, this.resetBarLayoutButton, 10);
                    }
                }
            }
        }

        private void backgroundColorPickerButton_SelectedColorChanged(object sender, EventArgs e)
        {}

		public override void OnCancel()
		{
            this.CheckGridToExpand();
			base.OnCancel();
			if (this.schemeSelected || this.colorSelected)
			{
				Application.Instance.ApplicationForm.SetDefaultColorScheme();
			}
		}

        public override bool SaveChanges()
        {
            bool colorOptionsChanged = false;
            if (UserSettings.Default.DesignBackGroundColor != this.colorsSettings.DesignColorsSettings.BackGroundColor)
            {
                UserSettings.Default.DesignBackGroundColor = this.colorsSettings.DesignColorsSettings.BackGroundColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignBackgroundGradient != this.colorsSettings.DesignColorsSettings.gradientSettings.type)
            {
                UserSettings.Default.DesignBackgroundGradient = this.colorsSettings.DesignColorsSettings.gradientSettings.type;
                colorOptionsChanged = true;
            }

            if (UserSettings.Default.DesignBgGradientColor1 != this.colorsSettings.DesignColorsSettings.gradientColor1)
            {
                UserSettings.Default.DesignBgGradientColor1 = this.colorsSettings.DesignColorsSettings.gradientColor1;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignBgGradientColor2 != this.colorsSettings.DesignColorsSettings.gradientColor2)
            {
                UserSettings.Default.DesignBgGradientColor2 = this.colorsSettings.DesignColorsSettings.gradientColor2;
                colorOptionsChanged = true;
            }


            string envPath = GraphicsSceneContext.GetDesignEnvironmentPath();
            if (envPath != this.colorsSettings.DesignColorsSettings.Environment.Path)
            {
                GraphicsSceneContext.SetDesignEnvironment(this.colorsSettings.DesignColorsSettings.Environment.Path);
                colorOptionsChanged = true;
            }

            if (UserSettings.Default.DesignBackground != this.colorsSettings.DesignColorsSettings.Background)
            {
                UserSettings.Default.DesignBackground = this.colorsSettings.DesignColorsSettings.Background;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignGridLineColor != this.colorsSettings.DesignColorsSettings.GridColor)
            {
                UserSettings.Default.DesignGridLineColor = this.colorsSettings.DesignColorsSettings.GridColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignGridXAxisColor != this.colorsSettings.DesignColorsSettings.GridXAxisColor)
            {
                UserSettings.Default.DesignGridXAxisColor = this.colorsSettings.DesignColorsSettings.GridXAxisColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignGridYAxisColor != this.colorsSettings.DesignColorsSettings.GridYAxisColor)
            {
                UserSettings.Default.DesignGridYAxisColor = this.colorsSettings.DesignColorsSettings.GridYAxisColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DesignRulerDimensionColor != this.colorsSettings.DesignColorsSettings.RulerDimensionColor)
            {
                UserSettings.Default.DesignRulerDimensionColor = this.colorsSettings.DesignColorsSettings.RulerDimensionColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.ClipFaceColor != this.colorsSettings.DesignColorsSettings.ClipFaceColor)
            {
                UserSettings.Default.ClipFaceColor = this.colorsSettings.DesignColorsSettings.ClipFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FirstLayerColor != this.colorsSettings.DesignColorsSettings.FirstLayerColor)
            {
                UserSettings.Default.FirstLayerColor = this.colorsSettings.DesignColorsSettings.FirstLayerColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.HighlightColorScheme != this.colorsSettings.HighlightColorsSettings.scheme)
            {
                UserSettings.Default.HighlightColorScheme = this.colorsSettings.HighlightColorsSettings.scheme;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FacePrimaryHighlightColor != this.colorsSettings.HighlightColorsSettings.facePrimaryHighlightColor)
            {
                UserSettings.Default.FacePrimaryHighlightColor = this.colorsSettings.HighlightColorsSettings.facePrimaryHighlightColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FacePrimarySelectColor != this.colorsSettings.HighlightColorsSettings.facePrimarySelectColor)
            {
                UserSettings.Default.FacePrimarySelectColor = this.colorsSettings.HighlightColorsSettings.facePrimarySelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FacePrimaryHighlightSelectColor != this.colorsSettings.HighlightColorsSettings.facePrimaryHighlightSelectColor)
            {
                UserSettings.Default.FacePrimaryHighlightSelectColor = this.colorsSettings.HighlightColorsSettings.facePrimaryHighlightSelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FaceSecondaryHighlightColor != this.colorsSettings.HighlightColorsSettings.faceSecondaryHighlightColor)
            {
                UserSettings.Default.FaceSecondaryHighlightColor = this.colorsSettings.HighlightColorsSettings.faceSecondaryHighlightColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FaceSecondarySelectColor != this.colorsSettings.HighlightColorsSettings.faceSecondarySelectColor)
            {
                UserSettings.Default.FaceSecondarySelectColor = this.colorsSettings.HighlightColorsSettings.faceSecondarySelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FaceSecondaryHighlightSelectColor != this.colorsSettings.HighlightColorsSettings.faceSecondaryHighlightSelectColor)
            {
                UserSettings.Default.FaceSecondaryHighlightSelectColor = this.colorsSettings.HighlightColorsSettings.faceSecondaryHighlightSelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshHighlightColorScheme != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.scheme)
            {
                UserSettings.Default.MeshHighlightColorScheme = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.scheme;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshPrimaryHighlightColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimaryHighlightColor)
            {
                UserSettings.Default.MeshPrimaryHighlightColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimaryHighlightColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshPrimarySelectColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimarySelectColor)
            {
                UserSettings.Default.MeshPrimarySelectColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimarySelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshPrimaryHighlightSelectColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimaryHighlightSelectColor)
            {
                UserSettings.Default.MeshPrimaryHighlightSelectColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshPrimaryHighlightSelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshSecondaryHighlightColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondaryHighlightColor)
            {
                UserSettings.Default.MeshSecondaryHighlightColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondaryHighlightColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshSecondarySelectColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondarySelectColor)
            {
                UserSettings.Default.MeshSecondarySelectColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondarySelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshSecondaryHighlightSelectColor != this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondaryHighlightSelectColor)
            {
                UserSettings.Default.MeshSecondaryHighlightSelectColor = this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.meshSecondaryHighlightSelectColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshBackFaceColorEnabled != this.colorsSettings.facetsColorSettings.MeshBackFaceSettings.enabled)
            {
                UserSettings.Default.MeshBackFaceColorEnabled = this.colorsSettings.facetsColorSettings.MeshBackFaceSettings.enabled;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MeshBackFaceColor.ToArgb() != this.colorsSettings.facetsColorSettings.meshBackFaceColor.ToArgb())
            {
                UserSettings.Default.MeshBackFaceColor = this.colorsSettings.facetsColorSettings.meshBackFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.AnalysisModifiedMeshFaceColor != this.colorsSettings.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor)
            {
                UserSettings.Default.AnalysisModifiedMeshFaceColor = this.colorsSettings.melmedexMeshColorSettings.amiColors.modifiedMeshFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.AnalysisGoodMeshFaceColor != this.colorsSettings.melmedexMeshColorSettings.amiColors.goodMeshFaceColor)
            {
                UserSettings.Default.AnalysisGoodMeshFaceColor = this.colorsSettings.melmedexMeshColorSettings.amiColors.goodMeshFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.AnalysisFailedMeshFaceColor != this.colorsSettings.melmedexMeshColorSettings.amiColors.failedMeshFaceColor)
            {
                UserSettings.Default.AnalysisFailedMeshFaceColor = this.colorsSettings.melmedexMeshColorSettings.amiColors.failedMeshFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.AnalysisDefeaturedMeshFaceColor != this.colorsSettings.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor)
            {
                UserSettings.Default.AnalysisDefeaturedMeshFaceColor = this.colorsSettings.melmedexMeshColorSettings.amiColors.defeaturedMeshFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.AnalysisSectionedMeshFaceColor != this.colorsSettings.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor)
            {
                UserSettings.Default.AnalysisSectionedMeshFaceColor = this.colorsSettings.melmedexMeshColorSettings.amiColors.sectionedMeshFaceColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.ObjectColorScheme != this.colorsSettings.ObjectColorsSettings.Scheme)
            {
                UserSettings.Default.ObjectColorScheme = this.colorsSettings.ObjectColorsSettings.Scheme;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.StandardHoleColor != this.colorsSettings.ObjectColorsSettings.CustomStandardHoleColor)
            {
                UserSettings.Default.StandardHoleColor = this.colorsSettings.ObjectColorsSettings.CustomStandardHoleColor;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.SharedFaceColor != this.colorsSettings.shareTopoColorsSettings.colors.sharedMultipleFaceColor.Color)
            {
                UserSettings.Default.SharedFaceColor = this.colorsSettings.shareTopoColorsSettings.colors.sharedMultipleFaceColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.TripleSharedEdgeColor != this.colorsSettings.shareTopoColorsSettings.colors.sharedTripleEdgeColor.Color)
            {
                UserSettings.Default.TripleSharedEdgeColor = this.colorsSettings.shareTopoColorsSettings.colors.sharedTripleEdgeColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.LaminarEdgeColor != this.colorsSettings.shareTopoColorsSettings.colors.notSharedSingleEdgeColor.Color)
            {
                UserSettings.Default.LaminarEdgeColor = this.colorsSettings.shareTopoColorsSettings.colors.notSharedSingleEdgeColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.DoubleSharedEdgeColor != this.colorsSettings.shareTopoColorsSettings.colors.sharedDoubleEdgeColor.Color)
            {
                UserSettings.Default.DoubleSharedEdgeColor = this.colorsSettings.shareTopoColorsSettings.colors.sharedDoubleEdgeColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.MultiSharedEdgeColor != this.colorsSettings.shareTopoColorsSettings.colors.sharedMultipleEdgeColor.Color)
            {
                UserSettings.Default.MultiSharedEdgeColor = this.colorsSettings.shareTopoColorsSettings.colors.sharedMultipleEdgeColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.NotSharedEdgeColor != this.colorsSettings.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor.Color)
            {
                UserSettings.Default.NotSharedEdgeColor = this.colorsSettings.shareTopoColorsSettings.colors.notSharedMultipleEdgeColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.FreeBeamCurveColor != this.colorsSettings.shareTopoColorsSettings.colors.freeBeamCurveColor.Color)
            {
                UserSettings.Default.FreeBeamCurveColor = this.colorsSettings.shareTopoColorsSettings.colors.freeBeamCurveColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.OnePointBeamCurveColor != this.colorsSettings.shareTopoColorsSettings.colors.onePointBeamCurveColor.Color)
            {
                UserSettings.Default.OnePointBeamCurveColor = this.colorsSettings.shareTopoColorsSettings.colors.onePointBeamCurveColor.Color;
                colorOptionsChanged = true;
            }
            if (UserSettings.Default.TwoPointBeamCurveColor != this.colorsSettings.shareTopoColorsSettings.colors.twoPointBeamCurveColor.Color)
            {
                UserSettings.Default.TwoPointBeamCurveColor = this.colorsSettings.shareTopoColorsSettings.colors.twoPointBeamCurveColor.Color;
                colorOptionsChanged = true;
            }

            // Fire OptionsChanged event
            if (colorOptionsChanged)
            {
                foreach (IInteractionWindow window in MainForm.InteractionWindows)
                {
                    window.UpdateScenes(UpdateSceneType.UpdateSceneColors, false, false);
                }
                if (AppearanceOptionsChanged != null)
                {
                    AppearanceOptionsChanged.Invoke(this, EventArgs.Empty);
                }
            }

            SaveRibbonChanges();

            if (License.Instance.IsELMEVIK)
            {
                if (ReduceELMEVIKCheckBox.Checked != UserSettings.Default.IsReducedELMEVIK)
                {
                    elmevikSessionChanged = (ReduceELMEVIKCheckBox.Checked != UserSettings.Default.IsReducedELMEVIK);
                    UserSettings.Default.IsReducedELMEVIK = ReduceELMEVIKCheckBox.Checked;
                    MainForm.Instance.ResetELMEVIKRibbons();
                    MainForm.Instance.GetPanelItem(Panel.FiltersPanel).Visible =
                        !License.Instance.IsReducedELMEVIK;
                    MainForm.Instance.GetPanelItem(Panel.LeftButtonBarPanel).Visible =
                        !License.Instance.IsReducedELMEVIK;
                    elmevikSessionChanged = false;
                }
            }

            this.CheckGridToExpand();
            return base.SaveChanges();
        }

        private void SaveRibbonChanges()
        {
            if (MinimalHelper.Instance.IsMinimalSr || ApplicationHelper.Instance.IsDisco)
            {
                return;
            }

            MainForm form = Application.Instance.ApplicationForm;
            bool changed = false;
            RibbonStyle style = (RibbonStyle)this.ribbonStyleComboBox.SelectedIndex;
            if (style != UserSettings.Default.RibbonStyle && !MinimalHelper.Instance.IsMinimalSr)
            {
                UserSettings.Default.RibbonStyle = style;
                changed = true;
            }

            RibbonColorGenerator? generator = null;
            switch (style)
            {
                case RibbonStyle.Office2007:
                case RibbonStyle.Office2010:
                    if ((this.colorScheme.Scheme != this.originalColorScheme.Scheme ||
                            this.colorScheme.BaseColor != this.originalColorScheme.BaseColor) &&
                        !MinimalHelper.Instance.IsMinimalSr)
                    {
                        UserSettings.Default.ColorScheme = (int)(this.colorScheme.Scheme);
                        UserSettings.Default.ColorSchemeBaseColor = this.colorScheme.BaseColor;
                        changed = true;
                    }
                    break;
                case RibbonStyle.Office2013:
                case RibbonStyle.Dark:
                case RibbonStyle.UserDefined:
                    generator = (RibbonColorGenerator)this.colorGeneratorComboBox.SelectedIndex;
                    RibbonColorGenerator oldGenerator = UserSettings.Default.RibbonColorGenerator;
                    if (generator != oldGenerator)
                    { 
                        UserSettings.Default.RibbonColorGenerator = generator.Value;
                        changed = true;
                    }
                    break;
            }

            if (changed)
            {
                form.SetRibbonStyleAndColorScheme(UserSettings.Default.RibbonStyle,
                    (RibbonColorScheme)UserSettings.Default.ColorScheme,
                    UserSettings.Default.ColorSchemeBaseColor,
                    generator,
                    true);
            }
        }
        private void SetupColorSchemeButtonText(RibbonColorScheme newColorScheme)
        {
            this.colorScheme.Scheme = newColorScheme;
            if (this._ribbonPresentation.ColorScheme != newColorScheme)
            {
                this.colorScheme.BaseColor = Color.Empty;
                this.colorSelected = true;
                Application.Instance.ApplicationForm.SetRibbonStyleAndColorScheme(null, newColorScheme,  colorScheme.BaseColor, null, false);
            }

            switch (newColorScheme)
            {
                case RibbonColorScheme.Black:
                    this.colorSchemeButton.Text = this.blackSchemeButtonItem.Text;
                    break;
                case RibbonColorScheme.Blue:
                    this.colorSchemeButton.Text = this.blueSchemeButtonItem.Text;
                    break;
                case RibbonColorScheme.Silver:
                    this.colorSchemeButton.Text = this.silverSchemeButtonItem.Text;
                    break;
            }
        }

        private void ribbonStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainForm form = Application.Instance.ApplicationForm;
            RibbonStyle style = (RibbonStyle)this.ribbonStyleComboBox.SelectedIndex;
            if (style == this._ribbonPresentation.Style)
            {
                return;
            }

            RibbonColorGenerator generator = (RibbonColorGenerator)this.colorGeneratorComboBox.SelectedIndex;
            form.SetRibbonStyleAndColorScheme(style, null, null, generator, false);
            this.schemeSelected = true;
            this.UpdateRibbonColorControls();
            this.InitColorSettings();
            (sender as ComboBoxEx).Focus();
        }

        private void colorGeneratorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RibbonColorGenerator generator = (RibbonColorGenerator)this.colorGeneratorComboBox.SelectedIndex;
            Application.Instance.ApplicationForm.SetRibbonStyleAndColorScheme(null, null, null, generator, true);
            this.schemeSelected = true;
            this.InitColorSettings();
            (sender as ComboBoxEx).Focus();
        }

        private void colorSchemeButton_PopupShowing(object sender, EventArgs e)
        {
            if (this.colorSchemeButton.Expanded)
            {
                this.blueSchemeButtonItem.Checked = this.colorScheme.Scheme == RibbonColorScheme.Blue;
                this.blackSchemeButtonItem.Checked = this.colorScheme.Scheme == RibbonColorScheme.Black;
                this.silverSchemeButtonItem.Checked = this.colorScheme.Scheme == RibbonColorScheme.Silver;
            }
        }
        private void blueSchemeButtonItem_Click(object sender, EventArgs e)
        {
            this.colorScheme.BaseColor = Color.Empty;
            this.SetupColorSchemeButtonText(RibbonColorScheme.Blue);
            this.schemeSelected = true;
        }
        private void blackSchemeButtonItem_Click(object sender, EventArgs e)
        {
            this.colorScheme.BaseColor = Color.Empty;
            this.SetupColorSchemeButtonText(RibbonColorScheme.Black);
            this.schemeSelected = true;
        }
        private void silverSchemeButtonItem_Click(object sender, EventArgs e)
        {
            this.colorScheme.BaseColor = Color.Empty;
            this.SetupColorSchemeButtonText(RibbonColorScheme.Silver);
            this.schemeSelected = true;
        }
        private void customerSchemeColorPickerDropDown_ExpandChange(object sender, EventArgs e)
        {
            if (this.customerSchemeColorPickerDropDown.Expanded)
            {
                this.colorSelected = false;
                this.savedColorScheme.Scheme = this.colorScheme.Scheme;
                this.savedColorScheme.BaseColor = this.colorScheme.BaseColor;
                return;
            }
            if (!this.colorSelected)
            {
                // custom scheme was selected but no color was selected, so restore.
                Application.Instance.ApplicationForm.SetRibbonStyleAndColorScheme(null, this.savedColorScheme.Scheme,  this.savedColorScheme.BaseColor, null, false);
            }
        }

        private void customerSchemeColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            this.colorSelected = true;
            this.colorScheme.BaseColor = this.customerSchemeColorPickerDropDown.SelectedColor;
            Application.Instance.ApplicationForm.SetRibbonStyleAndColorScheme(null, colorScheme.Scheme, colorScheme.BaseColor, null, false);
        }

        private void customerSchemeColorPickerDropDown_ColorPreview(object sender, ColorPreviewEventArgs e)
        {
            if (this.colorSelected)
            {
                return;
            }

            // Preview the selected color
            Application.Instance.ApplicationForm.SetRibbonStyleAndColorScheme(null, colorScheme.Scheme, e.Color, null, false);
        }

        private void propertyGridResetAllButton_Click(object sender, EventArgs e)
        {
            bool resetAppearance = false;
            {
                DesignColorsSettings s = this.colorsSettings.DesignColorsSettings;
                {
                    Color value = UserSettings.Default.DesignBackGroundColorWhiteScheme;
                    if (s.BackGroundColor != value)
                    {
                        s.BackGroundColor = UserSettings.Default.DesignBackGroundColor = value;
                        resetAppearance = true;
                    }
                }
                {
                    GradientType gType = UserSettings.Default.DesignBackgroundGradientDefault;
                    if (s.gradientSettings.type != gType)
                    {
                        UserSettings.Default.DesignBackgroundGradient = gType;
                        s.gradientSettings = s.gradientSchemeTable[ColorsSettings.GetGradientTypeName(gType)];
                        resetAppearance = true;
                    }
                }
                {
                    Color value = UserSettings.Default.DesignBgGradientColor1Default;
                    if (s.gradientColor1 != value)
                    {
                        s.gradientColor1 = UserSettings.Default.DesignBgGradientColor1 = value;
                        resetAppearance = true;
                    }
                }
                {
                    Color value = UserSettings.Default.DesignBgGradientColor2Default;
                    if (s.gradientColor2 != value)
                    {
                        s.gradientColor2 = UserSettings.Default.DesignBgGradientColor2 = value;
                        resetAppearance = true;
                    }
                }
                if (s.Background != SceneBackground.BackgroundGradient)
                {
                    s.Background = SceneBackground.BackgroundGradient;
                    resetAppearance = true;
                }
                if (!s.Environment.IsEmpty)
                {
                    s.Environment.Reset();
                    resetAppearance = true;
                }

                {
                    Color value = UserSettings.Default.DesignGridLineColorWhiteScheme;
                    if (s.GridColor != value)
                    {
                        s.GridColor = UserSettings.Default.DesignGridLineColor = value;
                        resetAppearance = true;
                    }
                }
                {
                    Color value = UserSettings.Default.DesignGridXAxisColorWhiteScheme;
                    if (s.GridXAxisColor != value)
                    {
                        s.GridXAxisColor = UserSettings.Default.DesignGridXAxisColor = value;
                        resetAppearance = true;
                    }
                }
                {
                    Color value = UserSettings.Default.DesignGridYAxisColorWhiteScheme;
                    if (s.GridYAxisColor != value)
                    {
                        s.GridYAxisColor = UserSettings.Default.DesignGridYAxisColor = value;
                        resetAppearance = true;
                    }
                }
                {
                    Color value = UserSettings.Default.DesignRulerDimensionColorWhiteScheme;
                    if (s.RulerDimensionColor != value)
                    {
                        s.RulerDimensionColor = UserSettings.Default.DesignRulerDimensionColor = value;
                        resetAppearance = true;
                    }
                }
                {
                    UserSettings.Default.Reset("ClipFaceColor");
                    if (s.ClipFaceColor != UserSettings.Default.ClipFaceColor)
                    {
                        s.ClipFaceColor = UserSettings.Default.ClipFaceColor;
                        resetAppearance = true;
                    }
                }
                {
                    Color value = s.FirstLayerColor;
                    if (value != Color.Empty)
                    {
                        UserSettings.Default.FirstLayerColor = Color.Empty;
                        s.FirstLayerColor = Color.Empty;
                        resetAppearance = true;
                    }
                }
            }
            resetAppearance |= this.colorsSettings.Reset();

            if (resetAppearance)
            {
                this.propertyGridColors.Refresh();
                MainForm mainForm = Application.Instance.ApplicationForm;
                foreach (IInteractionWindow window in MainForm.InteractionWindows)
                {
                    if (window is DesignWindow)
                    {
                        window.UpdateScenes(UpdateSceneType.UpdateSceneColors, false, false);
                    }
                }
            }
            
            UserSettings.Default.RenderingEnvironmentsFolder = UserSettings.Default.RenderingEnvironmentsDefaultFolder;
        }

        private void propertyGridColors_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem.Value == this.colorsSettings.HighlightColorsSettings)
            {
                this.colorsSettings.HighlightColorsSettings.UpdateColors();
                this.Refresh();
            }
            if (e.ChangedItem.Value == this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings)
            {
                this.colorsSettings.facetsColorSettings.MeshHighlightColorsSettings.UpdateColors();
                this.Refresh();
            }
            if (e.ChangedItem.Value == this.colorsSettings.ObjectColorsSettings)
            {
                this.colorsSettings.ObjectColorsSettings.UpdateColors();
                this.Refresh();
            }
        }

        #region Windows Form Designer generated code
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearanceOptionsControl));
			this.colorSchemeLabel = new System.Windows.Forms.Label();
			this.colorSchemeButton = new DevComponents.DotNetBar.ButtonX();
			this.silverSchemeButtonItem = new DevComponents.DotNetBar.ButtonItem();
			this.blueSchemeButtonItem = new DevComponents.DotNetBar.ButtonItem();
			this.blackSchemeButtonItem = new DevComponents.DotNetBar.ButtonItem();
			this.customerSchemeColorPickerDropDown = new DevComponents.DotNetBar.ColorPickerDropDown();
			this.propertyGridColors = new System.Windows.Forms.PropertyGrid();
			this.generalPanelEx = new DevComponents.DotNetBar.PanelEx();
			this.ribbonStyleLabel = new System.Windows.Forms.Label();
			this.ribbonStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.resetBarLayoutButton = new System.Windows.Forms.Button();
			this.addToolGraphicsCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.addDatumsCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.imageTransparentBackCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.showCoaxialFaceGroupsBox = new OblaLio.Controls.SCCheckBoxX();
			this.showCurvesCentersCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.showCrossSectionsFacesCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.showCrossSectionsCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.showSectionPointsCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.showOccludedMeshSelectionCheckBox = new OblaLio.Controls.SCCheckBoxX();
			this.ReduceELMEVIKCheckBox = new System.Windows.Forms.CheckBox();
			this.colorGeneratorComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.ribbonBackgroundColorLabel = new System.Windows.Forms.Label();
			this.ribbonHighlightColorLabel = new System.Windows.Forms.Label();
			this.ribbonBackgroundColorPanel = new DevComponents.DotNetBar.ItemPanel();
			this.ribbonBackgroundColorDropDown = new DevComponents.DotNetBar.ColorPickerDropDown();
			this.ribbonHighlightColorPanel = new DevComponents.DotNetBar.ItemPanel();
			this.ribbonHighlightColorDropdown = new DevComponents.DotNetBar.ColorPickerDropDown();
			this.SuspendLayout();
			// 
			// colorSchemeLabel
			// 
			resources.ApplyResources(this.colorSchemeLabel, "colorSchemeLabel");
			this.colorSchemeLabel.Name = "colorSchemeLabel";
			// 
			// colorSchemeButton
			// 
			this.colorSchemeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorSchemeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.colorSchemeButton, "colorSchemeButton");
			this.colorSchemeButton.Name = "colorSchemeButton";
			this.colorSchemeButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.silverSchemeButtonItem,
            this.blueSchemeButtonItem,
            this.blackSchemeButtonItem,
            this.customerSchemeColorPickerDropDown});
			this.colorSchemeButton.PopupShowing += new System.EventHandler(this.colorSchemeButton_PopupShowing);
			// 
			// silverSchemeButtonItem
			// 
			this.silverSchemeButtonItem.GlobalItem = false;
			this.silverSchemeButtonItem.Name = "silverSchemeButtonItem";
			resources.ApplyResources(this.silverSchemeButtonItem, "silverSchemeButtonItem");
			this.silverSchemeButtonItem.Click += new System.EventHandler(this.silverSchemeButtonItem_Click);
			// 
			// blueSchemeButtonItem
			// 
			this.blueSchemeButtonItem.GlobalItem = false;
			this.blueSchemeButtonItem.Name = "blueSchemeButtonItem";
			resources.ApplyResources(this.blueSchemeButtonItem, "blueSchemeButtonItem");
			this.blueSchemeButtonItem.Click += new System.EventHandler(this.blueSchemeButtonItem_Click);
			// 
			// blackSchemeButtonItem
			// 
			this.blackSchemeButtonItem.GlobalItem = false;
			this.blackSchemeButtonItem.Name = "blackSchemeButtonItem";
			resources.ApplyResources(this.blackSchemeButtonItem, "blackSchemeButtonItem");
			this.blackSchemeButtonItem.Click += new System.EventHandler(this.blackSchemeButtonItem_Click);
			// 
			// customerSchemeColorPickerDropDown
			// 
			this.customerSchemeColorPickerDropDown.BeginGroup = true;
			this.customerSchemeColorPickerDropDown.GlobalItem = false;
			this.customerSchemeColorPickerDropDown.Name = "customerSchemeColorPickerDropDown";
			resources.ApplyResources(this.customerSchemeColorPickerDropDown, "customerSchemeColorPickerDropDown");
			this.customerSchemeColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.customerSchemeColorPickerDropDown_SelectedColorChanged);
			this.customerSchemeColorPickerDropDown.ColorPreview += new DevComponents.DotNetBar.ColorPreviewEventHandler(this.customerSchemeColorPickerDropDown_ColorPreview);
			this.customerSchemeColorPickerDropDown.ExpandChange += new System.EventHandler(this.customerSchemeColorPickerDropDown_ExpandChange);
			// 
			// propertyGridColors
			// 
			resources.ApplyResources(this.propertyGridColors, "propertyGridColors");
			this.propertyGridColors.Name = "propertyGridColors";
			this.propertyGridColors.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGridColors.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridColors_PropertyValueChanged);
			// 
			// generalPanelEx
			// 
			resources.ApplyResources(this.generalPanelEx, "generalPanelEx");
			this.generalPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
			this.generalPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.generalPanelEx.DisabledBackColor = System.Drawing.Color.Empty;
			this.generalPanelEx.Name = "generalPanelEx";
			this.generalPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.generalPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.generalPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.generalPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.generalPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.generalPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.generalPanelEx.Style.GradientAngle = 90;
			// 
			// ribbonStyleLabel
			// 
			resources.ApplyResources(this.ribbonStyleLabel, "ribbonStyleLabel");
			this.ribbonStyleLabel.Name = "ribbonStyleLabel";
			// 
			// ribbonStyleComboBox
			// 
			this.ribbonStyleComboBox.DisplayMember = "Text";
			this.ribbonStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ribbonStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ribbonStyleComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.ribbonStyleComboBox, "ribbonStyleComboBox");
			this.ribbonStyleComboBox.Name = "ribbonStyleComboBox";
			this.ribbonStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.ribbonStyleComboBox_SelectedIndexChanged);
			// 
			// resetBarLayoutButton
			// 
			resources.ApplyResources(this.resetBarLayoutButton, "resetBarLayoutButton");
			this.resetBarLayoutButton.Name = "resetBarLayoutButton";
			this.resetBarLayoutButton.UseVisualStyleBackColor = true;
			// 
			// addToolGraphicsCheckBox
			// 
			resources.ApplyResources(this.addToolGraphicsCheckBox, "addToolGraphicsCheckBox");
			this.addToolGraphicsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.addToolGraphicsCheckBox.Name = "addToolGraphicsCheckBox";
			// 
			// addDatumsCheckBox
			// 
			resources.ApplyResources(this.addDatumsCheckBox, "addDatumsCheckBox");
			this.addDatumsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.addDatumsCheckBox.Name = "addDatumsCheckBox";
			// 
			// imageTransparentBackCheckBox
			// 
			resources.ApplyResources(this.imageTransparentBackCheckBox, "imageTransparentBackCheckBox");
			this.imageTransparentBackCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.imageTransparentBackCheckBox.Name = "imageTransparentBackCheckBox";
			// 
			// showCoaxialFaceGroupsBox
			// 
			resources.ApplyResources(this.showCoaxialFaceGroupsBox, "showCoaxialFaceGroupsBox");
			this.showCoaxialFaceGroupsBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showCoaxialFaceGroupsBox.Name = "showCoaxialFaceGroupsBox";
			// 
			// showCurvesCentersCheckBox
			// 
			resources.ApplyResources(this.showCurvesCentersCheckBox, "showCurvesCentersCheckBox");
			this.showCurvesCentersCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showCurvesCentersCheckBox.Name = "showCurvesCentersCheckBox";
			// 
			// showCrossSectionsFacesCheckBox
			// 
			resources.ApplyResources(this.showCrossSectionsFacesCheckBox, "showCrossSectionsFacesCheckBox");
			this.showCrossSectionsFacesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showCrossSectionsFacesCheckBox.Name = "showCrossSectionsFacesCheckBox";
			// 
			// showCrossSectionsCheckBox
			// 
			resources.ApplyResources(this.showCrossSectionsCheckBox, "showCrossSectionsCheckBox");
			this.showCrossSectionsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showCrossSectionsCheckBox.Name = "showCrossSectionsCheckBox";
			// 
			// showSectionPointsCheckBox
			// 
			resources.ApplyResources(this.showSectionPointsCheckBox, "showSectionPointsCheckBox");
			this.showSectionPointsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showSectionPointsCheckBox.Name = "showSectionPointsCheckBox";
			// 
			// showOccludedMeshSelectionCheckBox
			// 
			resources.ApplyResources(this.showOccludedMeshSelectionCheckBox, "showOccludedMeshSelectionCheckBox");
			this.showOccludedMeshSelectionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.showOccludedMeshSelectionCheckBox.Name = "showOccludedMeshSelectionCheckBox";
			// 
			// ReduceELMEVIKCheckBox
			// 
			resources.ApplyResources(this.ReduceELMEVIKCheckBox, "ReduceELMEVIKCheckBox");
			this.ReduceELMEVIKCheckBox.Name = "ReduceELMEVIKCheckBox";
			this.ReduceELMEVIKCheckBox.UseVisualStyleBackColor = true;
			// 
			// colorGeneratorComboBox
			// 
			this.colorGeneratorComboBox.DisplayMember = "Text";
			this.colorGeneratorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.colorGeneratorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorGeneratorComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.colorGeneratorComboBox, "colorGeneratorComboBox");
			this.colorGeneratorComboBox.Name = "colorGeneratorComboBox";
			// 
			// ribbonBackgroundColorLabel
			// 
			resources.ApplyResources(this.ribbonBackgroundColorLabel, "ribbonBackgroundColorLabel");
			this.ribbonBackgroundColorLabel.Name = "ribbonBackgroundColorLabel";
			// 
			// ribbonHighlightColorLabel
			// 
			resources.ApplyResources(this.ribbonHighlightColorLabel, "ribbonHighlightColorLabel");
			this.ribbonHighlightColorLabel.Name = "ribbonHighlightColorLabel";
			// 
			// ribbonBackgroundColorPanel
			// 
			this.ribbonBackgroundColorPanel.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.ribbonBackgroundColorPanel.BackgroundStyle.BorderBottomWidth = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.ribbonBackgroundColorPanel.BackgroundStyle.BorderLeftWidth = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.BorderRightWidth = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.BorderTopWidth = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonBackgroundColorPanel.BackgroundStyle.PaddingBottom = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.PaddingLeft = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.PaddingRight = 1;
			this.ribbonBackgroundColorPanel.BackgroundStyle.PaddingTop = 1;
			this.ribbonBackgroundColorPanel.ContainerControlProcessDialogKey = true;
			this.ribbonBackgroundColorPanel.DragDropSupport = true;
			this.ribbonBackgroundColorPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonBackgroundColorDropDown});
			this.ribbonBackgroundColorPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.ribbonBackgroundColorPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			resources.ApplyResources(this.ribbonBackgroundColorPanel, "ribbonBackgroundColorPanel");
			this.ribbonBackgroundColorPanel.Name = "ribbonBackgroundColorPanel";
			this.ribbonBackgroundColorPanel.ResizeItemsToFit = false;
			// 
			// ribbonBackgroundColorDropDown
			// 
			this.ribbonBackgroundColorDropDown.ImageFixedSize = new System.Drawing.Size(48, 16);
			this.ribbonBackgroundColorDropDown.Name = "ribbonBackgroundColorDropDown";
			// 
			// ribbonHighlightColorPanel
			// 
			this.ribbonHighlightColorPanel.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.ribbonHighlightColorPanel.BackgroundStyle.BorderBottomWidth = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.ribbonHighlightColorPanel.BackgroundStyle.BorderLeftWidth = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.BorderRightWidth = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.BorderTopWidth = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonHighlightColorPanel.BackgroundStyle.PaddingBottom = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.PaddingLeft = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.PaddingRight = 1;
			this.ribbonHighlightColorPanel.BackgroundStyle.PaddingTop = 1;
			this.ribbonHighlightColorPanel.ContainerControlProcessDialogKey = true;
			this.ribbonHighlightColorPanel.DragDropSupport = true;
			this.ribbonHighlightColorPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonHighlightColorDropdown});
			this.ribbonHighlightColorPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.ribbonHighlightColorPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			resources.ApplyResources(this.ribbonHighlightColorPanel, "ribbonHighlightColorPanel");
			this.ribbonHighlightColorPanel.Name = "ribbonHighlightColorPanel";
			this.ribbonHighlightColorPanel.ResizeItemsToFit = false;
			// 
			// ribbonHighlightColorDropdown
			// 
			this.ribbonHighlightColorDropdown.ImageFixedSize = new System.Drawing.Size(48, 16);
			this.ribbonHighlightColorDropdown.Name = "ribbonHighlightColorDropdown";
			// 
			// AppearanceOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ribbonHighlightColorPanel);
			this.Controls.Add(this.ribbonBackgroundColorPanel);
			this.Controls.Add(this.ribbonHighlightColorLabel);
			this.Controls.Add(this.ribbonBackgroundColorLabel);
			this.Controls.Add(this.colorGeneratorComboBox);
			this.Controls.Add(this.ReduceELMEVIKCheckBox);
			this.Controls.Add(this.showSectionPointsCheckBox);
			this.Controls.Add(this.showOccludedMeshSelectionCheckBox);
			this.Controls.Add(this.showCoaxialFaceGroupsBox);
			this.Controls.Add(this.showCrossSectionsCheckBox);
			this.Controls.Add(this.resetBarLayoutButton);
			this.Controls.Add(this.ribbonStyleComboBox);
			this.Controls.Add(this.generalPanelEx);
			this.Controls.Add(this.addToolGraphicsCheckBox);
			this.Controls.Add(this.addDatumsCheckBox);
			this.Controls.Add(this.imageTransparentBackCheckBox);
			this.Controls.Add(this.showCurvesCentersCheckBox);
			this.Controls.Add(this.colorSchemeButton);
			this.Controls.Add(this.colorSchemeLabel);
			this.Controls.Add(this.ribbonStyleLabel);
			this.Controls.Add(this.propertyGridColors);
			this.Controls.Add(this.showCrossSectionsFacesCheckBox);
			this.Name = "AppearanceOptionsControl";
			this.Controls.SetChildIndex(this.showCrossSectionsFacesCheckBox, 0);
			this.Controls.SetChildIndex(this.propertyGridColors, 0);
			this.Controls.SetChildIndex(this.ribbonStyleLabel, 0);
			this.Controls.SetChildIndex(this.colorSchemeLabel, 0);
			this.Controls.SetChildIndex(this.colorSchemeButton, 0);
			this.Controls.SetChildIndex(this.showCurvesCentersCheckBox, 0);
			this.Controls.SetChildIndex(this.addToolGraphicsCheckBox, 0);
			this.Controls.SetChildIndex(this.addDatumsCheckBox, 0);
			this.Controls.SetChildIndex(this.imageTransparentBackCheckBox, 0);
			this.Controls.SetChildIndex(this.generalPanelEx, 0);
			this.Controls.SetChildIndex(this.ribbonStyleComboBox, 0);
			this.Controls.SetChildIndex(this.resetBarLayoutButton, 0);
			this.Controls.SetChildIndex(this.showCrossSectionsCheckBox, 0);
			this.Controls.SetChildIndex(this.showCoaxialFaceGroupsBox, 0);
			this.Controls.SetChildIndex(this.showOccludedMeshSelectionCheckBox, 0);
			this.Controls.SetChildIndex(this.showSectionPointsCheckBox, 0);
			this.Controls.SetChildIndex(this.ReduceELMEVIKCheckBox, 0);
			this.Controls.SetChildIndex(this.colorGeneratorComboBox, 0);
			this.Controls.SetChildIndex(this.ribbonBackgroundColorLabel, 0);
			this.Controls.SetChildIndex(this.ribbonHighlightColorLabel, 0);
			this.Controls.SetChildIndex(this.ribbonBackgroundColorPanel, 0);
			this.Controls.SetChildIndex(this.ribbonHighlightColorPanel, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	    #endregion
        #region RibbonStyle and ColorScheme
        private void InitializeRibbonColorGeneratorCombo()
        {
            RibbonColorGeneratorConverter converter = new RibbonColorGeneratorConverter();
            foreach (RibbonColorGenerator generator in Enum.GetValues(typeof(RibbonColorGenerator)))
            {
                if (generator == RibbonColorGenerator.SingleColor)
                {
                    continue;
                }
                this.colorGeneratorComboBox.Items.Add(converter.ConvertToString(generator));
            }
        }

        private void UpdateRibbonColorControls()
        {
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                return;
            }
            RibbonStyle style = (RibbonStyle)this.ribbonStyleComboBox.SelectedIndex;
            bool isBuiltInScheme = style == RibbonStyle.Office2007 || style == RibbonStyle.Office2010;
            this.colorSchemeButton.Visible = isBuiltInScheme;
            this.colorGeneratorComboBox.Visible = !isBuiltInScheme;

            this.ribbonBackgroundColorLabel.Visible = false;
            this.ribbonBackgroundColorPanel.Visible = false;
            this.ribbonHighlightColorLabel.Visible = false;
            this.ribbonHighlightColorPanel.Visible = false;
        }
        #endregion

        #region fields
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label colorSchemeLabel;
		private ButtonX colorSchemeButton;
		private ButtonItem silverSchemeButtonItem;
		private ButtonItem blueSchemeButtonItem;
		private ButtonItem blackSchemeButtonItem;
		private ColorPickerDropDown customerSchemeColorPickerDropDown;
        private PropertyGrid propertyGridColors;
        private DevComponents.DotNetBar.PanelEx generalPanelEx;
        private System.Windows.Forms.Label ribbonStyleLabel;
        private ComboBoxEx ribbonStyleComboBox;

        private Button resetBarLayoutButton;
        private SCCheckBoxX addToolGraphicsCheckBox;
        private SCCheckBoxX addDatumsCheckBox;
        private SCCheckBoxX imageTransparentBackCheckBox;
        private SCCheckBoxX showCoaxialFaceGroupsBox;
        private SCCheckBoxX showCurvesCentersCheckBox;
        private SCCheckBoxX showCrossSectionsFacesCheckBox;
        private SCCheckBoxX showCrossSectionsCheckBox;
        private SCCheckBoxX showSectionPointsCheckBox;
        private SCCheckBoxX showOccludedMeshSelectionCheckBox;
        private CheckBox ReduceELMEVIKCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx colorGeneratorComboBox;
        private Label ribbonBackgroundColorLabel;
        private Label ribbonHighlightColorLabel;
        private ItemPanel ribbonBackgroundColorPanel;
        private ColorPickerDropDown ribbonBackgroundColorDropDown;
        private ItemPanel ribbonHighlightColorPanel;
        private ColorPickerDropDown ribbonHighlightColorDropdown;
        #endregion
    }
}
