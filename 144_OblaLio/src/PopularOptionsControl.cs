/*
 * Builds the general options page and saves its choices. On load it fills the lists and binds most
 * check boxes, sliders and the delay box to UserSettings.Default, then hides, disables or moves
 * controls based on license flags, OEM configuration, embedding and the state of the graphics
 * scene. The tessellation quality list, its Format handler and QualityComboBox together show each
 * level, mark the scene's level with a star, and reveal three custom tolerance boxes once the
 * selected index reaches MaximumTessellationQuality. ValidateChanges parses those boxes into
 * fields, and SaveChanges writes them back with the anti-aliasing, tool guide and grid guide
 * choices, forcing retessellation when needed. A PropertyChanged subscription made in the
 * constructor and removed on Disposed keeps a few controls in step with settings changed
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Controls;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface.DxUI;
using DevComponents.DotNetBar.Rendering;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Commands;
using Control = System.Windows.Forms.Control;
namespace OblaLio
{
    internal partial class PopularOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Subscribes to the shared settings object as soon as the control is built. The matching
        /// Disposed handler removes the subscription again.
        /// </summary>
        public PopularOptionsControl()
        {
            InitializeComponent();
            // UserSettings.Default is reached through a static property, so it can outlive this
            // control. The handler has to be detached on disposal, or the settings object keeps
            // the disposed control reachable and keeps calling into it.
            UserSettings.Default.PropertyChanged += Default_PropertyChanged;
            Disposed += PopularOptionsControl_Disposed;
        }

        #region Private Data Members

        /// <summary>
        /// Index that was selected in the quality list right after loading, or -1 when the scene
        /// has no single quality. qualityLevelComboBox_SelectedIndexChanged compares against it to
        /// decide whether the recalculate shading button may stay enabled.
        /// </summary>
        private int initialQualityLevel;
        /// <summary>
        /// Set true while InitializeQualityLevelList picks the first selection, so that this
        /// programmatic change does not run the SelectedIndexChanged logic.
        /// </summary>
        private bool ignoreQualityLevelComboBox = false;
        /// <summary>
        /// Enum values in the same order as the items of their combo boxes, so a combo index maps
        /// straight to a value in SaveChanges. OnLoad assigns them, and the index lookups below
        /// expect them to be filled already.
        /// </summary>
        private GridGuidePosition[] gridGuidePositionValues;
        private GridGuideSize[] gridGuideSizeValues;

        /// <summary>
        /// Set when the quality list or any custom tolerance box is edited by the user.
        /// ValidateChanges parses the boxes, and SaveChanges writes the custom values, only when
        /// this is true.
        /// </summary>
        bool qualityChanged = false;
        /// <summary>
        /// Values parsed by ValidateChanges that SaveChanges later writes to the settings. A value
        /// of -1 marks a box that was empty or could not be parsed. Until a parse happens they hold
        /// the default of 0.
        /// </summary>
        double surfaceTolerance;
        double normalTolerance;
        double maxEdgeLength;
        /// <summary>
        /// Tracks whether the custom tolerance controls are currently shown. ShowCustomTessellation
        /// compares against it so the shift of the other controls is applied only once per change
        /// of state.
        /// </summary>
        bool shoeCustomTessellation;
        #endregion

        #region Private Member Methods

        /// <summary>
        /// Linear search for the position of a value in gridGuidePositionValues. Returns -1 when
        /// the value is not in the array, which leaves the combo box with no selection.
        /// </summary>
        private int GetGridGuidePositionIndex(GridGuidePosition value)
        {
            for (int i = 0; i < gridGuidePositionValues.Length; i++)
            {
                if (gridGuidePositionValues[i] == value)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Same search as GetGridGuidePositionIndex, over gridGuideSizeValues. Returns -1 when the
        /// stored size is not one of the listed values.
        /// </summary>
        private int GetGridGuideSizeIndex(GridGuideSize value)
        {
            for (int i = 0; i < gridGuideSizeValues.Length; i++)
            {
                if (gridGuideSizeValues[i] == value)
                    return i;
            }
            return -1;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Runs the full page setup once the control loads: lists, bindings, license- and
        /// OEM-driven visibility, layout, and the initial enabled state of dependent controls.
        /// Several steps move controls relative to one another, so their order decides the final
        /// layout.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer also loads the control, and this check keeps it from touching the
            // settings or the graphics scene.
            if (this.DesignMode) 
                return;
            // A stored quality of 0 is treated as unset and replaced with the default before the
            // list is built. That way the list and SaveChanges compare against a real level.
            qualityChanged = false;
            if (UserSettings.Default.TessellationQuality == 0)
                UserSettings.Default.TessellationQuality = TessellationInfo.DefaultTessellationQuality;
            InitializeQualityLevelList();

            // Two-way data binding keeps the box and the ShowToolTips setting in sync without any
            // explicit save code.
            showToolTipsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowToolTips");

            // We can display less antialias levels if required
            var showAntialias = GraphicsSceneContext.MultiSampleLevels > 1;
            // The anti-aliasing list is built only when more than one multisample level exists.
            // Medium is added only when there are more than two, so the list holds three or four
            // entries.
            if (showAntialias)
            {
                antialiasLevelLabel.Visible = true;
                antialiasLevelComboBox.Visible = true;
                antialiasLevelComboBox.Items.Add(Properties.Resources.AntiAliasingOff);
                antialiasLevelComboBox.Items.Add(Properties.Resources.AntiAliasingLow);
                if (GraphicsSceneContext.MultiSampleLevels > 2)
                    antialiasLevelComboBox.Items.Add(Properties.Resources.AntiAliasingMedium);
                antialiasLevelComboBox.Items.Add(Properties.Resources.AntiAliasingHigh);
                int qualityLevel = UserSettings.Default.AntiAliasing;
                // The saved level is clamped to the last entry when fewer entries exist. For
                // example, a saved 3 with only Off, Low and High listed (3 items) becomes index 2,
                // which is High.
                if (qualityLevel >= antialiasLevelComboBox.Items.Count)
                    qualityLevel = antialiasLevelComboBox.Items.Count - 1;
                antialiasLevelComboBox.SelectedIndex = qualityLevel;
            }
            else
            {
                // On this path the label and combo box keep their designer visibility and only the
                // combo box is disabled. SaveChanges skips anti-aliasing while no index is
                // selected.
                antialiasLevelComboBox.Enabled = false;
            }

            // Only these two values of each enum are offered, and their array order defines the
            // combo indices used by GetGridGuidePositionIndex and by SaveChanges.
            gridGuidePositionValues = new GridGuidePosition[] { GridGuidePosition.Corner, GridGuidePosition.Bottom };
            gridGuideSizeValues = new GridGuideSize[] { GridGuideSize.Small, GridGuideSize.Large };

            ComboBoxExHelper.PopulateFromEnum<GridGuidePosition>(gridGuidePositionComboBox, new GridGuidePositionTypeConverter(), gridGuidePositionValues);
            // If the stored setting is not in the array, the index is -1 and nothing is selected.
            // SaveChanges then keeps the stored setting.
            gridGuidePositionComboBox.SelectedIndex = GetGridGuidePositionIndex(UserSettings.Default.GridGuidePosition);
            ComboBoxExHelper.PopulateFromEnum<GridGuideSize>(gridGuideSizeComboBox, new GridGuideSizeTypeConverter(), gridGuideSizeValues);
            gridGuideSizeComboBox.SelectedIndex = GetGridGuideSizeIndex(UserSettings.Default.GridGuideSize);

            showSplashCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowSplash");

            // The welcome screen setting is bound only under the same condition that, further
            // down, leaves the box visible. In the opposite case the box is hidden and the
            // controls below it move up.
            if (!string.IsNullOrEmpty(OEMConfig.Instance.WelcomeScreen) || License.Instance.IsVallalia)
            {
                showWelcomeScreenCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowWelcomeScreen");
            }

            checkForUpdatesCheckBox.DataBindings.Add("Checked", UserSettings.Default, "CheckForUpdatesOnStartup");

            // SIPCheckbox is bound only when IsMelmedex holds, and its visibility is later set
            // from the same flag.
            if (License.Instance.IsMelmedex)
            {
                SIPCheckbox.DataBindings.Add("Checked", UserSettings.Default, "APIPEnabled");
            }

            // The four radial menu controls bind to the nested RadialMenuSettings object rather
            // than to UserSettings.Default itself.
            showRadialMenuCheckBox.DataBindings.Add("Checked", UserSettings.Default.RadialMenuSettings, "Enabled");
            showRadialMenuOnLeftMouseCheckBox.DataBindings.Add("Checked", UserSettings.Default.RadialMenuSettings, "ShowOnLeftMouseHold");
            showRadialMenuRockerCheckBox.DataBindings.Add("Checked", UserSettings.Default.RadialMenuSettings, "ShowOnRocker");
            radialMenuDelayUpDown.DataBindings.Add("Value", UserSettings.Default.RadialMenuSettings, "LeftMouseHoldDelay");
            showStatusInViewCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowStatusInView");
            showStatusBarPopupsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowStatusBarBalloonPopup");
            showViewOrientationCheckBoxX.DataBindings.Add("Checked", UserSettings.Default, "ShowViewOrientation");
            showMiniToolbarCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowMiniToolbarOnSelection");
            showKeyTipsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowKeyTips");
            showCursorHintsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowCursorHints");
            cursorHintsTransparencySlider.DataBindings.Add("Value", UserSettings.Default, "CursorHintsTransparency");
            showProgressPopupCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowProgressPopup");
            showScrollBarsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ShowScrollBars");
            moveGizmoSizeSlider.DataBindings.Add("Value", UserSettings.Default, "MoveGizmoSize");

            // Items are added without an explicit value array. The enum value is therefore cast
            // straight to a combo index here and cast back from the index in SaveChanges, which
            // requires the item order to follow the enum's numeric values.
            ComboBoxExHelper.PopulateFromEnum<ToolGuidePosition>(toolGuidePositionComboBox, new ToolGuidePositionTypeConverter());
            toolGuidePositionComboBox.SelectedIndex = (int)UserSettings.Default.ToolGuidePosition;

            // Connects the button to the RecalculateShading UI command. It starts enabled only
            // when there is an active interaction window and the scene has bodies.
            UICommandManager.Instance.SetUICommand(recalculateShadingButton, "RecalculateShading");
            recalculateShadingButton.Enabled = InteractionWindow.ActiveWindow != null && GraphicsSceneContext.HasBodies;

            // When the welcome box is hidden, the update check box takes its place and SIPCheckbox
            // moves up by the same gap. For example, with the welcome box at Y=100, updates at
            // Y=125 and SIP at Y=150, the gap is 25, updates go to 100 and SIP to 125.
            if (string.IsNullOrEmpty(OEMConfig.Instance.WelcomeScreen) && !License.Instance.IsVallalia)
            {
                showWelcomeScreenCheckBox.Enabled = showWelcomeScreenCheckBox.Visible =false;
                int num = checkForUpdatesCheckBox.Location.Y - showWelcomeScreenCheckBox.Location.Y;
                checkForUpdatesCheckBox.Location = new Point(checkForUpdatesCheckBox.Location.X, showWelcomeScreenCheckBox.Location.Y);
                SIPCheckbox.Location = new Point(SIPCheckbox.Location.X, SIPCheckbox.Location.Y - num);
            }

            this.SIPCheckbox.Enabled = this.SIPCheckbox.Visible = License.Instance.IsMelmedex;

            if (License.Instance.IsELMEVIK)
            {
                this.checkForUpdatesCheckBox.Enabled = this.checkForUpdatesCheckBox.Visible = false;
            }

            // Hides all five radial menu controls and shifts the cursor hint, move gizmo and grid
            // guide controls by 60 to take their space.
            if (License.Instance.IsReducedELMEVIK)
            {
                this.showRadialMenuCheckBox.Visible = this.showRadialMenuOnLeftMouseCheckBox.Visible =
                    this.radialMenuDelayUpDown.Visible = this.radialMenuDelayUnitsLabel.Visible = this.showRadialMenuRockerCheckBox.Visible = false;

                FormHelper.ShiftControlsVertically(new Control[]
                {
                    showCursorHintsCheckBox, cursorHintsTransparencyLabel, cursorHintsTransparencySlider,
                    moveGizmoSizeLabel, moveGizmoSizeSlider, gridGuideGroupBox,
                }, 60);
            }

            // Embedded use hides the startup-related options and panelEx4 here. The remaining
            // controls are moved up only at the very end of OnLoad, after every other positioning
            // step has run.
            bool isEmbedded = License.Instance.IsTorbeFen || ApplicationHelper.Instance.IsEmbedded;
            if (isEmbedded)
            {
                showWelcomeScreenCheckBox.Enabled = showWelcomeScreenCheckBox.Visible = false;
                showSplashCheckBox.Enabled = showSplashCheckBox.Visible = false;
                checkForUpdatesCheckBox.Enabled = checkForUpdatesCheckBox.Visible = false;
                SIPCheckbox.Enabled = SIPCheckbox.Visible = false;
                panelEx4.Enabled = panelEx4.Visible = false;
            }

            if (License.Instance.IsVallalia)
            {
                checkForUpdatesCheckBox.Enabled = checkForUpdatesCheckBox.Visible = false;
                SIPCheckbox.Enabled = SIPCheckbox.Visible = false;
            }

            if (License.Instance.IsTRUMPF)
            {
                SIPCheckbox.Enabled = SIPCheckbox.Visible = false;
            }

            // When the adjusted update-check flag is false, the update box is hidden and
            // SIPCheckbox takes over its current location, including any shift already applied
            // above.
            if (!OEMConfig.Instance.AdjustUpdateCheck(License.Instance.CheckUpdates))
            {
                checkForUpdatesCheckBox.Enabled = checkForUpdatesCheckBox.Visible = false;
                SIPCheckbox.Location = checkForUpdatesCheckBox.Location;
            }

            // The buttons are sized to their text first, because the right-of positioning below
            // depends on their final widths.
            FormHelper.ResizeControlToFitText(recalculateShadingButton, 10);
            FormHelper.ResizeControlToFitText(setAsDefaultButton, 10);
            // InitializeQualityLevelList has already sized the quality list, and the anti-aliasing
            // list copies that width so both columns line up when the labels and lists are
            // positioned together.
            antialiasLevelComboBox.Width = qualityLevelComboBox.Width;
            FormHelper.PositionControlsToRight(new Control[]
            {
                imageQualityPerformanceLabel, antialiasLevelLabel
            }, new ComboBox[]
            {
                qualityLevelComboBox, antialiasLevelComboBox
            }, 10);

            // The set-as-default button and its label are shown only when the scene does not
            // report one single tessellation quality.
            var showDefault = !GraphicsSceneContext.OneTessellationQuality;
            defaultLevelLabel.Visible = showDefault;
            setAsDefaultButton.Visible = showDefault;

            if (showDefault)
            {
                FormHelper.PositionControlToRight(qualityLevelComboBox, setAsDefaultButton, 20);
                FormHelper.PositionControlToRight(setAsDefaultButton, recalculateShadingButton, 20);
                FormHelper.PositionControlToRight(qualityLevelComboBox, defaultLevelLabel, 20);
                // With no single scene quality the list selection is -1, so this starts the button
                // disabled until the user picks a level.
                setAsDefaultButton.Enabled = qualityLevelComboBox.SelectedIndex >= 0;
            }
            else
            {
                FormHelper.PositionControlToRight(qualityLevelComboBox, recalculateShadingButton, 20);
            }

            // Custom tolerance boxes are revealed on load only when the whole scene uses the
            // custom quality. Otherwise the six controls are hidden directly, without going
            // through ShowCustomTessellation. That leaves shoeCustomTessellation false and applies
            // no shift.
            if (GraphicsSceneContext.TessellationQuality == TessellationInfo.CustomTessellationQuality && GraphicsSceneContext.OneTessellationQuality)
            {
                ShowCustomTessellation(true);
            }
            else
            {
                surfaceToleranceLabel.Visible = false;
                normalToleranceLabel.Visible = false;
                maxEdgeLengthLabel.Visible = false;

                tessSurfaceTolerance.Visible = false;
                tessNormalTolerance.Visible = false;
                tessMaxEdgeLength.Visible = false;
            }

            // Each box is filled only when the scene has a single value for that quantity. The
            // normal tolerance setting is passed through Angle.ToRadians before Angle.Format.
            if (GraphicsSceneContext.OneSurfaceDeviation)
                tessSurfaceTolerance.Text = Length.Format(UserSettings.Default.CustomTessSurfaceTol, Units.Default, false);
            if (GraphicsSceneContext.OneNormalDeviation)
                tessNormalTolerance.Text = Angle.Format(Angle.ToRadians(UserSettings.Default.CustomTessNormalTol), Units.Default);
            if (GraphicsSceneContext.OneMaxEdgeLength)
                tessMaxEdgeLength.Text = Length.Format(UserSettings.Default.CustomTessMaxEdgeLength, Units.Default, false);
            // The TextChanged handlers are attached only after the boxes are filled, so the
            // initial text does not set qualityChanged.
            tessSurfaceTolerance.TextChanged += TessSurfaceTolerance_TextChanged;
            tessNormalTolerance.TextChanged += TessNormalTolerance_TextChanged;
            tessMaxEdgeLength.TextChanged += TessMaxEdgeLength_TextChanged;

            FormHelper.PositionControlToRight(showRadialMenuOnLeftMouseCheckBox, radialMenuDelayUpDown, 5);
            FormHelper.PositionControlToRight(radialMenuDelayUpDown, radialMenuDelayUnitsLabel, 5);

            FormHelper.PositionControlToRight(cursorHintsTransparencyLabel, cursorHintsTransparencySlider, 5);
            FormHelper.PositionControlToRight(moveGizmoSizeLabel, moveGizmoSizeSlider, 5);

            FormHelper.PositionControlToRight(toolGuidePositionLabel, toolGuidePositionComboBox, 10);

            FormHelper.PositionControlsToRight(new Label[]
            {
                gridGuidePositionLabel, gridGuideSizeLabel
            }, new ComboBox[]
            {
                gridGuidePositionComboBox, gridGuideSizeComboBox
            }, 10);

            // These calls set the enabled state of the dependent radial menu and cursor hint
            // controls from the bound check boxes. They must run after the bindings above have set
            // Checked.
            UpdateRadialMenuControls();
            UpdateCursorHintsControls();
            UpdateControlsTextForOEM(null);
            DisableControlsIfNecessary();

            if (isEmbedded)
            {
                // This runs last so the 115-pixel upward shift applies to positions that are
                // already final.
                RemoveStartupOptionsShiftControlsUp();
            }
        }

        /// <summary>
        /// Maps each grid guide position to its resource string for
        /// ComboBoxExHelper.PopulateFromEnum.
        /// </summary>
        public class GridGuidePositionTypeConverter : MappedEnumConverter
        {
            public GridGuidePositionTypeConverter()
            {
                this.AddMapping(GridGuidePosition.Corner, Properties.Resources.GridGuidePositionCorner);
                this.AddMapping(GridGuidePosition.Bottom, Properties.Resources.GridGuidePositionBottom);
            }
        }

        /// <summary>
        /// Maps each grid guide size to its resource string for display in the size combo box.
        /// </summary>
        public class GridGuideSizeTypeConverter : MappedEnumConverter
        {
            public GridGuideSizeTypeConverter()
            {
                this.AddMapping(GridGuideSize.Small, Properties.Resources.GridGuideSizeSmall);
                this.AddMapping(GridGuideSize.Large, Properties.Resources.GridGuideSizeLarge);
            }
        }

        /// <summary>
        /// Maps all five tool guide positions to resource strings. Because the combo box is filled
        /// without a value array, the order it lists them in determines how indices map to enum
        /// values.
        /// </summary>
        public class ToolGuidePositionTypeConverter : MappedEnumConverter
        {
            public ToolGuidePositionTypeConverter()
            {
                this.AddMapping(ToolGuidePosition.Right, Properties.Resources.ToolGuidePositionRight);
                this.AddMapping(ToolGuidePosition.Left, Properties.Resources.ToolGuidePositionLeft);
                this.AddMapping(ToolGuidePosition.Top, Properties.Resources.ToolGuidePositionTop);
                this.AddMapping(ToolGuidePosition.Bottom, Properties.Resources.ToolGuidePositionBottom);
                this.AddMapping(ToolGuidePosition.NotShown, Properties.Resources.ToolGuidePositionNotShown);
            }
        }

        /// <summary>
        /// Any edit to a custom tolerance box marks the quality as changed, which makes
        /// ValidateChanges parse and SaveChanges write the boxes.
        /// </summary>
        private void TessSurfaceTolerance_TextChanged(object sender, EventArgs e)
        {
            qualityChanged = true;
        }

        private void TessNormalTolerance_TextChanged(object sender, EventArgs e)
        {
            qualityChanged = true;
        }

        private void TessMaxEdgeLength_TextChanged(object sender, EventArgs e)
        {
            qualityChanged = true;
        }

        /// <summary>
        /// Shows or hides the three custom tolerance labels and boxes and moves every other
        /// affected control by the same amount. The early comparison makes repeated calls with the
        /// same value do nothing.
        /// </summary>
        private void ShowCustomTessellation(bool show)
        {
            if (shoeCustomTessellation != show)
            {
                shoeCustomTessellation = show;
                surfaceToleranceLabel.Visible = show;
                normalToleranceLabel.Visible = show;
                maxEdgeLengthLabel.Visible = show;

                tessSurfaceTolerance.Visible = show;
                tessNormalTolerance.Visible = show;
                tessMaxEdgeLength.Visible = show;

                // The offset is scaled by DPI and truncated. At a scale of 1.5, 85 × 1.5 = 127.5
                // becomes 127. Using the same y for showing and hiding returns the controls to
                // where they started.
                int y = (int)(85 * ApplicationHelper.Instance.DpiScale);
                ShiftAllButTessControlsY(show ? y : -y);
            }
        }

        /// <summary>
        /// Moves every control that sits below the tessellation area by y pixels. Controls left out
        /// of this list stay in place when the custom boxes appear or disappear.
        /// </summary>
        private void ShiftAllButTessControlsY(int y)
        {
            var controls = new List<Control>
            {
                antialiasLevelLabel, antialiasLevelComboBox,
                panelEx4, showSplashCheckBox, checkForUpdatesCheckBox, SIPCheckbox,
                panelEx5, showToolTipsCheckBox, showStatusInViewCheckBox, showStatusBarPopupsCheckBox,
                showProgressPopupCheckBox, showKeyTipsCheckBox, showScrollBarsCheckBox,
                panelEx2, toolGuidePositionLabel, toolGuidePositionComboBox, showViewOrientationCheckBoxX,
                showMiniToolbarCheckBox, showRadialMenuCheckBox,
                showRadialMenuOnLeftMouseCheckBox, radialMenuDelayUpDown, radialMenuDelayUnitsLabel,
                showRadialMenuRockerCheckBox,
                showCursorHintsCheckBox, cursorHintsTransparencyLabel, cursorHintsTransparencySlider,
                moveGizmoSizeLabel, moveGizmoSizeSlider, gridGuideGroupBox,
            };
            foreach (Control control in controls)
                control.Location = new Point(control.Location.X, control.Location.Y + y);
        }

        #endregion

        #region toolguide

        /// <summary>
        /// Refreshes controls when the matching settings are changed somewhere else. The tool guide
        /// list is rebuilt and reselected, and two check boxes are set directly from their
        /// settings.
        /// </summary>
        void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ToolGuidePosition")
            {
                ComboBoxExHelper.PopulateFromEnum<ToolGuidePosition>(toolGuidePositionComboBox, new ToolGuidePositionTypeConverter());
                toolGuidePositionComboBox.SelectedIndex = (int)UserSettings.Default.ToolGuidePosition;
            }
            else if (e.PropertyName == "ShowStatusInView")
            {
                showStatusInViewCheckBox.Checked = UserSettings.Default.ShowStatusInView;
            }
            else if (e.PropertyName == "ShowMiniToolbarOnSelection")
            {
                showMiniToolbarCheckBox.Checked = UserSettings.Default.ShowMiniToolbarOnSelection;
            }
        }

        /// <summary>
        /// Removes the subscription made in the constructor so the shared settings object no longer
        /// calls into this control.
        /// </summary>
        private void PopularOptionsControl_Disposed(object sender, EventArgs args)
        {
            UserSettings.Default.PropertyChanged -= Default_PropertyChanged;
        }

        #endregion

        #region Validation/Status Strip
        /// <summary>
        /// Checks the custom tolerance boxes only when the custom level is selected and something
        /// was edited. Each empty or unparsable box is cleared and its field set to -1. The page
        /// fails validation when all three values are exactly zero or when any value is negative.
        /// </summary>
        public override bool ValidateChanges()
        {
            if (qualityLevelComboBox.SelectedIndex + 1 == TessellationInfo.CustomTessellationQuality)
            {
                if (qualityChanged)
                {
                    if (tessSurfaceTolerance.Text.Length == 0 || !Length.Parse(tessSurfaceTolerance.Text, Units.Default, out surfaceTolerance))
                    {
                        tessSurfaceTolerance.Text = "";
                        surfaceTolerance = -1;
                    }
                    if (tessNormalTolerance.Text.Length == 0 || !Angle.Parse(tessNormalTolerance.Text, out normalTolerance, false))
                    {
                        tessNormalTolerance.Text = "";
                        normalTolerance = -1;
                    }
                    if (tessMaxEdgeLength.Text.Length == 0 || !Length.Parse(tessMaxEdgeLength.Text, Units.Default, out maxEdgeLength))
                    {
                        tessMaxEdgeLength.Text = "";
                        maxEdgeLength = -1;
                    }
                    // Only exact zeros in all three reach this error. A mix such as 0, 0 and -1 is
                    // reported by the empty-value message below instead.
                    if (surfaceTolerance == 0 && normalTolerance == 0 && maxEdgeLength == 0)
                    {
                        MessageBox.Show(Session.TessellationZeroError);
                        return false;
                    }
                    // Builds a comma-separated list of the names of the failing boxes. For
                    // example, with surface 0.1, an empty normal box and edge text "abc", both the
                    // normal and edge names are joined by ", " and followed by the empty-value
                    // error. A negative value that parses is listed the same way.
                    string message = "";
                    if (surfaceTolerance < 0) message = Session.TessellationSurfaceTolerance;
                    if (normalTolerance < 0)
                    {
                        if (message.Length > 0) message += ", ";
                        message += Session.TessellationNoamrlTolerance;
                    }
                    if (maxEdgeLength < 0)
                    {
                        if (message.Length > 0) message += ", ";
                        message += Session.TessellationMaxEdgelength;
                    }
                    if (message.Length > 0)
                    {
                        message += String.Format(" {0}", Session.TessellationEmptyError);
                        MessageBox.Show(message);
                        return false;
                    }

                }
            }
            return base.ValidateChanges();
        }

        /// <summary>
        /// Writes the page's choices to the settings. Anti-aliasing is written only when it
        /// differs, the tessellation level and custom values decide whether a single retessellation
        /// command runs, the splash choice goes to the registry, and any grid guide change resets
        /// the section dialog in every window.
        /// </summary>
        public override bool SaveChanges()
        {
            if (antialiasLevelComboBox.SelectedIndex >= 0 && UserSettings.Default.AntiAliasing != antialiasLevelComboBox.SelectedIndex)
                UserSettings.Default.AntiAliasing = antialiasLevelComboBox.SelectedIndex;
            if (qualityLevelComboBox.SelectedIndex >= 0)
            {
                bool forceRetessellation = false;
                // Combo indices are turned into levels by adding 1, the same mapping used by
                // ValidateChanges, the Format handler and the set-default button.
                int qualityLevel = qualityLevelComboBox.SelectedIndex + 1;
                if (UserSettings.Default.TessellationQuality != qualityLevel)
                {
                    UserSettings.Default.TessellationQuality = qualityLevel;
                    forceRetessellation = true;
                }
                else if (!GraphicsSceneContext.OneTessellationQuality)
                {
                    forceRetessellation = true;
                }
                if (qualityLevel == TessellationInfo.CustomTessellationQuality)
                {
                    // The values written here are the fields that ValidateChanges parsed. Each
                    // differing value updates both the stored setting and the matching
                    // TessellationInfo value.
                    if (qualityChanged)
                    {
                        if (UserSettings.Default.CustomTessSurfaceTol != surfaceTolerance)
                        {
                            UserSettings.Default.CustomTessSurfaceTol = surfaceTolerance;
                            TessellationInfo.CustomSurfaceDeviation = surfaceTolerance;
                            forceRetessellation = true;
                        }
                        if (UserSettings.Default.CustomTessNormalTol != normalTolerance)
                        {
                            UserSettings.Default.CustomTessNormalTol = normalTolerance;
                            TessellationInfo.CustomNormalDeviation = normalTolerance;
                            forceRetessellation = true;
                        }
                        if (UserSettings.Default.CustomTessMaxEdgeLength != maxEdgeLength)
                        {
                            UserSettings.Default.CustomTessMaxEdgeLength = maxEdgeLength;
                            TessellationInfo.CustomMaxEdgeLength = maxEdgeLength;
                            forceRetessellation = true;
                        }
                    }
                }
                if (forceRetessellation)
                    SetForceRetessellationCommand.Execute();
            }
            // The splash choice is also written to the registry as the text of the bool, True or
            // False.
            License.SaveStringToRegistry(@"Software\OblaLio\Splash", "Show", this.showSplashCheckBox.Checked.ToString());

            UserSettings.Default.ToolGuidePosition = (ToolGuidePosition)toolGuidePositionComboBox.SelectedIndex;

            // A combo box without a selection keeps the stored value, so that value never counts
            // as changed.
            GridGuidePosition gridGuidePositionValue = gridGuidePositionComboBox.SelectedIndex >= 0 ? gridGuidePositionValues[gridGuidePositionComboBox.SelectedIndex] : UserSettings.Default.GridGuidePosition;
            GridGuideSize gridGuideSizeValue = gridGuideSizeComboBox.SelectedIndex >= 0 ? gridGuideSizeValues[gridGuideSizeComboBox.SelectedIndex] : UserSettings.Default.GridGuideSize;
            bool gridGuideChanged = false;

            if (UserSettings.Default.GridGuidePosition != gridGuidePositionValue)
            {
                UserSettings.Default.GridGuidePosition = gridGuidePositionValue;
                gridGuideChanged = true;
            }
            if (UserSettings.Default.GridGuideSize != gridGuideSizeValue)
            {
                UserSettings.Default.GridGuideSize = gridGuideSizeValue;
                gridGuideChanged = true;
            }

            if (gridGuideChanged)
            {
                // Every interaction window's section dialog has its location reset when the grid
                // guide position or size changed.
                foreach (IInteractionWindow w in InteractionWindow.AllWindows)
                    w.SectionDialog.ResetLocation(true);
            }

            return base.SaveChanges();
        }

        /// <summary>
        /// Moves the controls below the hidden startup options up by a fixed 115 pixels. This
        /// offset is not DPI-scaled, unlike the one in ShowCustomTessellation.
        /// </summary>
        void RemoveStartupOptionsShiftControlsUp()
        {
            var controls = new List<Control>
            {
                panelEx5, showToolTipsCheckBox, showStatusInViewCheckBox, showStatusBarPopupsCheckBox,
                showProgressPopupCheckBox, showKeyTipsCheckBox, showScrollBarsCheckBox,
                panelEx2, toolGuidePositionLabel, toolGuidePositionComboBox, showViewOrientationCheckBoxX,
                showMiniToolbarCheckBox, showRadialMenuCheckBox,
                showRadialMenuOnLeftMouseCheckBox, radialMenuDelayUpDown, radialMenuDelayUnitsLabel,
                showRadialMenuRockerCheckBox,
                showCursorHintsCheckBox, cursorHintsTransparencyLabel, cursorHintsTransparencySlider,
                moveGizmoSizeLabel, moveGizmoSizeSlider, gridGuideGroupBox,
            };
            foreach (Control control in controls)
                control.Location = new Point(control.Location.X, control.Location.Y - 115);
        }

        /// <summary>
        /// Fills the quality list with every level from minimum to maximum plus one further entry.
        /// It then selects the scene's level without triggering the change handler, records that
        /// index, and sizes the list to fit its widest expected label.
        /// </summary>
        private void InitializeQualityLevelList()
        {
            for (int i = TessellationInfo.MinimumTessellationQuality; i <= TessellationInfo.MaximumTessellationQuality; i++)
                qualityLevelComboBox.Items.Add(i);
            qualityLevelComboBox.Items.Add(TessellationInfo.MaximumTessellationQuality + 1);
            ignoreQualityLevelComboBox = true;
            // Index is level - 1, so this mapping assumes the list starts at level 1. With no
            // single scene quality nothing is selected.
            if (GraphicsSceneContext.OneTessellationQuality)
                qualityLevelComboBox.SelectedIndex = GraphicsSceneContext.TessellationQuality - 1;
            else
                qualityLevelComboBox.SelectedIndex = -1;
            ignoreQualityLevelComboBox = false;
            initialQualityLevel = qualityLevelComboBox.SelectedIndex;
            using (Graphics graphics = this.CreateGraphics())
            {
                int minLevel = TessellationInfo.MinimumTessellationQuality;
                int maxLevel = TessellationInfo.MaximumTessellationQuality;
                // The width is measured on text built like the formatted minimum and maximum
                // entries, including a star and their suffix, and then padded by 20 pixels.
                string minString = String.Format("{0}{1}  ({2})", minLevel, '*', Session.ImagePerformanceText);
                string maxString = String.Format("{0}{1}  ({2})", maxLevel, '*', Session.ImageQualityText);
                SizeF minSize = graphics.MeasureString(minString, qualityLevelComboBox.Font);
                SizeF maxSize = graphics.MeasureString(maxString, qualityLevelComboBox.Font);
                int width = (int)Math.Max(minSize.Width, maxSize.Width);
                qualityLevelComboBox.Width = width + 20;
                qualityLevelComboBox.DropDownWidth = qualityLevelComboBox.Width;
            }
            // The description label is attached to the list and shows the quality level help text.
            qualityLevelComboBox.HelpLabelControl = imageQualityPerformanceLabel;
            qualityLevelComboBox.HelpTooltip = Properties.Resources.QualityLevelDescription;
        }

        /// <summary>
        /// Produces the display text for each quality item. Levels below the custom value show
        /// their number and the others show the custom label. The scene's level gets " *" only when
        /// the scene has no single quality, and the minimum and maximum levels get performance and
        /// quality suffixes. For example, a mixed scene at level 3 shows "3 *".
        /// </summary>
        private void qualityLevelComboBox_Format(object sender, ListControlConvertEventArgs e)
        {
            int level = (int)e.ListItem;
            int defaultLevel = GraphicsSceneContext.OneTessellationQuality ? -1 : GraphicsSceneContext.TessellationQuality;
            string text;
            if (level < TessellationInfo.CustomTessellationQuality)
                text = level.ToString();
            else
                text = Session.ImageQualityCustom;
            if (level == defaultLevel)
                text += " *";
            if (level == TessellationInfo.MinimumTessellationQuality)
                text += String.Format(" ({0})", Session.ImagePerformanceText);
            else if (level == TessellationInfo.MaximumTessellationQuality)
                text += String.Format(" ({0})", Session.ImageQualityText);
            e.Value = text;
        }

        /// <summary>
        /// Applies the selected level as the default through SetDefaultTessellationCommand. The
        /// button is then disabled, and the list is invalidated so its items are redrawn, which
        /// re-runs their formatting.
        /// </summary>
        private void setAsDefaultButton_Click(object sender, EventArgs e)
        {
            SetDefaultTessellationCommand.Execute(new SetDefaultTessellationCommand.Arguments(qualityLevelComboBox.SelectedIndex + 1));
            setAsDefaultButton.Enabled = false;
            qualityLevelComboBox.Invalidate();
        }

        private void showRadialMenuCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateRadialMenuControls();
        }

        /// <summary>
        /// The sub-options are usable only while the main radial menu box is checked. This runs on
        /// load and on every change of that box.
        /// </summary>
        private void UpdateRadialMenuControls()
        {
            bool show = showRadialMenuCheckBox.Checked;
            showRadialMenuOnLeftMouseCheckBox.Enabled = show;
            showRadialMenuRockerCheckBox.Enabled = show;
            radialMenuDelayUpDown.Enabled = show;
            radialMenuDelayUnitsLabel.Enabled = show;
        }

        private void showCursorHintsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCursorHintsControls();
        }

        /// <summary>
        /// The transparency label and slider follow the cursor hints box in the same way the radial
        /// menu options follow theirs.
        /// </summary>
        private void UpdateCursorHintsControls()
        {
            bool show = showCursorHintsCheckBox.Checked;
            cursorHintsTransparencyLabel.Enabled = show;
            cursorHintsTransparencySlider.Enabled = show;
        }

        /// <summary>
        /// Reacts only to user changes. Any different selection marks the quality as changed, the
        /// recalculate button stays enabled only while the selection equals the one from load, and
        /// set-as-default is enabled only when the chosen level differs from the scene's.
        /// </summary>
        private void qualityLevelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreQualityLevelComboBox) return;
            qualityChanged = true;
            recalculateShadingButton.Enabled = initialQualityLevel == qualityLevelComboBox.SelectedIndex &&
                InteractionWindow.ActiveWindow != null && GraphicsSceneContext.HasBodies;
            if (!GraphicsSceneContext.OneTessellationQuality)
            {
                if (qualityLevelComboBox.SelectedIndex + 1 == GraphicsSceneContext.TessellationQuality)
                    setAsDefaultButton.Enabled = false;
                else
                    setAsDefaultButton.Enabled = true;
            }
            // Custom boxes are shown when the index is at least MaximumTessellationQuality. With a
            // list starting at 1, that is exactly the extra entry added after the highest level.
            ShowCustomTessellation(qualityLevelComboBox.SelectedIndex >= TessellationInfo.MaximumTessellationQuality);
        }

        #endregion

        private void antialiasLevelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A combo box that draws its own items so that the quality list can color some entries. It
        /// reuses the Office 2007 color tables when that style is active and system colors
        /// otherwise.
        /// </summary>
        private class QualityComboBox : SCComboBoxEx
        {
            #region DrawItem for Custom drawing

            /// <summary>
            /// Chooses a background and text color from the item state, paints the background,
            /// draws a focus rectangle for the edit portion and then the item text. The text comes
            /// from GetItemText, so it is the string produced by the Format handler.
            /// </summary>
            protected override void DrawObjectItem(DrawItemEventArgs e)
            {
                var g = e.Graphics;
                var text = GetItemText(this.Items[e.Index]);
                Color itemTextColor = Color.Empty;
                Office2007ButtonItemStateColorTable colorTable = null;

                if (BarFunctions.IsOffice2007Style(Style))
                {
                    Office2007ButtonItemColorTable btnCT = GetComboItemColor();

                    // The selected or hot-tracked color table supplies the text color. Other
                    // states only choose the table used for the background.
                    if ((e.State & DrawItemState.Selected) != 0 || (e.State & DrawItemState.HotLight) != 0)
                    {
                        colorTable = btnCT.MouseOver;
                        if (itemTextColor.IsEmpty) itemTextColor = colorTable.Text;
                    }
                    else if ((e.State & DrawItemState.Disabled) != 0 || !Enabled)
                        colorTable = btnCT.Disabled;
                    else
                        colorTable = btnCT.Default;

                    // Items at index 7 and above are drawn in red, unless the disabled check below
                    // replaces the color.
                    if (e.Index >= 7)
                        itemTextColor = Color.Red;

                    if ((e.State & DrawItemState.Disabled) != 0 || !Enabled)
                        itemTextColor = DisabledForeColor.IsEmpty ? SystemColors.ControlDark : DisabledForeColor;
                    else if (itemTextColor.IsEmpty)
                        itemTextColor = this.ForeColor;

                    // Highlighted items get the rounded Office 2007 background. The edit portion
                    // is grown by 1 pixel on each side before painting.
                    if ((e.State & DrawItemState.HotLight) != 0 || (e.State & DrawItemState.Selected) != 0)
                    {
                        Rectangle r = e.Bounds;
                        if ((e.State & DrawItemState.ComboBoxEdit) != 0)
                            r.Inflate(1, 1);
                        PaintBackground(g, colorTable, r, DevComponents.DotNetBar.RoundRectangleShapeDescriptor.RoundCorner2, false, true);
                    }
                    else
                        e.DrawBackground();
                }
                else
                {
                    e.DrawBackground();

                    if ((e.State & DrawItemState.HotLight) != 0 || (e.State & DrawItemState.Selected) != 0)
                    {
                        g.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                        itemTextColor = SystemColors.HighlightText;
                    }
                    else if ((e.State & DrawItemState.Disabled) != 0 || (e.State & DrawItemState.Grayed) != 0)
                        itemTextColor = DisabledForeColor.IsEmpty ? SystemColors.ControlDark : DisabledForeColor;
                    else if (this.ForeColor.IsEmpty)
                        itemTextColor = SystemColors.ControlText;
                    else
                        itemTextColor = this.ForeColor;
                }

                if ((e.State & DrawItemState.Focus) != 0)
                    DrawFocusRectangle(e);

                Rectangle itemBounds = e.Bounds;
                // List items, as opposed to the edit portion, are inset horizontally: by 3 pixels
                // in the Office 2007 style and by 2 otherwise.
                if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
                {
                    if (BarFunctions.IsOffice2007Style(Style))
                        itemBounds.Inflate(-3, 0);
                    else
                        itemBounds.Inflate(-2, 0);
                }

                TextDrawing.DrawString(g, text, this.Font, itemTextColor, itemBounds,
                                       eTextFormat.NoClipping | eTextFormat.NoPrefix);
            }
            /// <summary>
            /// Draws a focus rectangle only around the edit portion, grown by 2 pixels, and only
            /// when focus cues are on and the state does not suppress the rectangle.
            /// </summary>
            private void DrawFocusRectangle(DrawItemEventArgs e)
            {
                if (this.FocusCuesEnabled &&
                    (e.State & DrawItemState.Focus) == DrawItemState.Focus &&
                    (e.State & DrawItemState.NoFocusRect) != DrawItemState.NoFocusRect)
                {
                    if ((e.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                    {
                        Rectangle r = e.Bounds;
                        r.Inflate(2, 2);
                        ControlPaint.DrawFocusRectangle(e.Graphics, r, e.ForeColor, e.BackColor);
                    }
                }
            }
            /// <summary>
            /// Paints a shape filled from the color table. It uses either a single background, or a
            /// top and bottom pair split at 35% of the height, plus optional elliptical highlights
            /// and outer and inner borders.
            /// </summary>
            private static void PaintBackground(System.Drawing.Graphics g, Office2007ButtonItemStateColorTable stateColors, 
                Rectangle r, IShapeDescriptor shape, bool isDefault, bool paintBorder)
            {
                // For a 20-pixel-high item the top band r2 is 7 pixels (20 × 0.35) and
                // bottomHeight is 13 pixels (20 × 0.65).
                float gradientRatio = .35f;
                float bottomGradientRatio = 1.0f - gradientRatio;
                Rectangle actualRectangle = r;
                if (shape.CanDrawShape(actualRectangle))
                {
                    if (stateColors != null)
                    {
                        Rectangle r2 = new Rectangle(actualRectangle.X, actualRectangle.Y, actualRectangle.Width, (int)(actualRectangle.Height * gradientRatio));

                        // When there is an outer border that will be painted, the fill shape is
                        // one pixel narrower.
                        if (!stateColors.OuterBorder.IsEmpty && paintBorder)
                            actualRectangle.Width--;

                        GraphicsPath shapePath = shape.GetShape(actualRectangle);

                        if (stateColors.Background != null)
                        {
                            if (shapePath != null)
                            {
                                if (stateColors.Background.End.IsEmpty)
                                {
                                    using (SolidBrush bgBrush = new SolidBrush(stateColors.Background.Start))
                                        g.FillPath(bgBrush, shapePath);
                                }
                                else
                                {
                                    using (LinearGradientBrush brush = new LinearGradientBrush(actualRectangle, stateColors.Background.Start, stateColors.Background.End, stateColors.Background.GradientAngle))
                                        g.FillPath(brush, shapePath);
                                }

                                shapePath.Dispose();
                            }
                        }
                        else
                        {
                            if (shapePath != null && stateColors.TopBackground != null && stateColors.BottomBackground != null)
                            {
                                if (stateColors.TopBackground.End.IsEmpty && stateColors.BottomBackground.End.IsEmpty)
                                {
                                    if (stateColors.TopBackground.Start == stateColors.BottomBackground.Start)
                                    {
                                        using (SolidBrush bgBrush = new SolidBrush(stateColors.TopBackground.Start))
                                            g.FillPath(bgBrush, shapePath);
                                    }
                                    else
                                    {
                                        using (LinearGradientBrush brush = new LinearGradientBrush(actualRectangle, stateColors.TopBackground.Start, stateColors.BottomBackground.Start, stateColors.TopBackground.GradientAngle))
                                            g.FillPath(brush, shapePath);
                                    }
                                }
                                else
                                {
                                    using (LinearGradientBrush brush = new LinearGradientBrush(actualRectangle, stateColors.TopBackground.Start, stateColors.BottomBackground.End, stateColors.TopBackground.GradientAngle))
                                    {
                                        // Repeating position 0.35 for two colors makes a hard
                                        // switch from the top gradient to the bottom gradient at
                                        // 35% of the height, instead of a blend.
                                        ColorBlend BkBlend = new ColorBlend(4);
                                        BkBlend.Colors = new Color[]{stateColors.TopBackground.Start, 
                                                                stateColors.TopBackground.End,
                                                                stateColors.BottomBackground.Start,
                                                                stateColors.BottomBackground.End};
                                        BkBlend.Positions = new float[] { 0, gradientRatio, gradientRatio, 1f };
                                        brush.InterpolationColors = BkBlend;
                                        g.FillPath(brush, shapePath);
                                    }
                                }
                                shapePath.Dispose();
                            }

                            if (stateColors.TopBackgroundHighlight != null && !stateColors.TopBackgroundHighlight.IsEmpty)
                            {
                                // The top highlight is an ellipse over the whole rectangle whose
                                // gradient centers at the bottom middle. Only the top band r2 is
                                // filled with it.
                                Rectangle greenCircle = new Rectangle(actualRectangle.X, actualRectangle.Y, actualRectangle.Width, actualRectangle.Height);
                                GraphicsPath path = new GraphicsPath();
                                path.AddEllipse(greenCircle);
                                PathGradientBrush circleBrush = new PathGradientBrush(path);
                                circleBrush.CenterColor = stateColors.TopBackgroundHighlight.Start;
                                circleBrush.SurroundColors = new Color[] { stateColors.TopBackgroundHighlight.End };
                                circleBrush.CenterPoint = new PointF(greenCircle.X + greenCircle.Width / 2, actualRectangle.Bottom);
                                var circleBlend = new Blend();
                                circleBlend.Factors = new float[]{0f, .5f, 1f}; 
                                circleBlend.Positions = new float[]{0f, .4f, 1f};
                                circleBrush.Blend = circleBlend;
                                g.FillRectangle(circleBrush, r2);
                                circleBrush.Dispose();
                                path.Dispose();
                            }

                            int bottomHeight = (int)(actualRectangle.Height * bottomGradientRatio);

                            // r2 is reused as the bottom band, from the end of the top band down
                            // to the bottom of the rectangle.
                            r2 = new Rectangle(actualRectangle.X, actualRectangle.Y + r2.Height, actualRectangle.Width, actualRectangle.Height - r2.Height);

                            if (stateColors.BottomBackgroundHighlight != null && !stateColors.BottomBackgroundHighlight.IsEmpty)
                            {
                                // The bottom highlight ellipse starts 2 pixels above the bottom
                                // band and is 4 pixels taller than the rectangle. Its blend stops
                                // at 0.6, so the surround color is never fully reached.
                                Rectangle greenCircle = new Rectangle(actualRectangle.X, actualRectangle.Y + bottomHeight - 2, actualRectangle.Width, actualRectangle.Height + 4);
                                GraphicsPath path = new GraphicsPath();
                                path.AddEllipse(greenCircle);
                                PathGradientBrush circleBrush = new PathGradientBrush(path);
                                circleBrush.CenterColor = stateColors.BottomBackgroundHighlight.Start;
                                circleBrush.SurroundColors = new Color[] { stateColors.BottomBackgroundHighlight.End };
                                circleBrush.CenterPoint = new PointF(greenCircle.X + greenCircle.Width / 2, actualRectangle.Bottom);
                                var circleBlend = new Blend();
                                circleBlend.Factors = new float[]{0f, .5f, .6f}; 
                                circleBlend.Positions = new float[]{0f, .4f, 1f};
                                circleBrush.Blend = circleBlend;
                                g.FillRectangle(circleBrush, r2);
                                circleBrush.Dispose();
                                path.Dispose();
                            }
                        }

                        // Paint the borders
                        if (paintBorder)
                        {
                            // The smoothing mode is saved so it can be restored after the
                            // anti-aliased border drawing.
                            var sm = g.SmoothingMode;
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            if (!stateColors.OuterBorder.IsEmpty && stateColors.OuterBorderWidth > 0)
                            {
                                Rectangle borderR = r;
                                // The border rectangle is shrunk by one pixel in width and height
                                // so the stroke stays inside the bounds.
                                borderR.Width--;
                                borderR.Height--;

                                if (shape is EllipticalShapeDescriptor)
                                {
                                    if (stateColors.OuterBorder.End.IsEmpty)
                                    {
                                        borderR.Width -= stateColors.OuterBorderWidth / 2;
                                        borderR.Height -= stateColors.OuterBorderWidth / 2;
                                        using (Pen borderPen = new Pen(stateColors.OuterBorder.Start, stateColors.OuterBorderWidth))
                                        {
                                            g.DrawEllipse(borderPen, borderR);
                                        }
                                    }
                                    else
                                    {
                                        GraphicsPath rPath = shape.GetShape(borderR);
                                        if (rPath != null)
                                        {
                                            DisplayHelp.DrawGradientPath(g, rPath, r, stateColors.OuterBorder, stateColors.OuterBorderWidth);
                                            rPath.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    GraphicsPath rPath = shape.GetShape(borderR);
                                    if (rPath != null)
                                    {
                                        DisplayHelp.DrawGradientPath(g, rPath, r, stateColors.OuterBorder, stateColors.OuterBorderWidth);
                                        rPath.Dispose();
                                    }
                                }

                                // Default items get two more rectangles at half alpha (128), each
                                // inset one pixel further. The call in DrawObjectItem passes
                                // false, so they are not drawn there.
                                if (isDefault)
                                {
                                    Color secondBorder = Color.FromArgb(128, stateColors.OuterBorder.Start);
                                    r.Inflate(-1, -1);
                                    DisplayHelp.DrawRectangle(g, secondBorder, r);
                                    r.Inflate(-1, -1);
                                    DisplayHelp.DrawRectangle(g, secondBorder, r);
                                }
                            }

                            // The inner border is drawn only for non-default items, one pixel
                            // inside the outer border.
                            if (!isDefault && !stateColors.InnerBorder.IsEmpty)
                            {
                                Rectangle borderR = r;
                                borderR.Inflate(-1, -1);
                                borderR.Width--;
                                borderR.Height--;
                                using (GraphicsPath rPath = shape.GetInnerShape(borderR, 1))
                                {
                                    DisplayHelp.DrawGradientPath(g, rPath, borderR, stateColors.InnerBorder, 1);
                                }
                            }
                            g.SmoothingMode = sm;
                        }
                    }
                }
            }
            #endregion

        }
    }
}
