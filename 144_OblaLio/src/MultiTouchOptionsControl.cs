/*
 * Shows the multi-touch options and lets the user change them. OnLoad copies the stored values
 * from UserSettings.Default into private fields, fills the two combo boxes and an eight-entry
 * table of direction check boxes, and only then hooks up the event handlers. The handlers change
 * only those fields and which controls are enabled or visible. SaveChanges then writes back each
 * field that differs from its stored value. The edge-loop check box is the exception: it is
 * data-bound straight to its setting, so it bypasses SaveChanges. The query-direction group and
 * the gizmo group take turns in one shared location, and the chosen style decides which of the two
 * is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// This class displays the user's Multi-Touch options.
    /// </summary>
    internal class MultiTouchOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Entry i is the check box for MultiTouchQueryNextDirection value i. The order in which
        /// OnLoad fills it (N, NE, E, SE, S, SW, W, NW) therefore fixes the mapping in both
        /// directions: selecting a box on load, and turning a clicked box back into a direction.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX[] directionTable = new DevComponents.DotNetBar.Controls.CheckBoxX[8];
        /// <summary>
        /// Maps the style combo's display text to a style. It is keyed by the two resource strings,
        /// so those strings must differ, or the second Add throws ArgumentException.
        /// </summary>
        private Dictionary<string, MultiTouchStyle> styleTable = new Dictionary<string, MultiTouchStyle>();
        /// <summary>
        /// Fields 19 to 24 hold pending values. The handlers edit them and SaveChanges compares
        /// them with UserSettings.Default.
        /// </summary>
        private Boolean isMultiTouchEnabled;
        private Boolean showTouchSpot;
        private int displayId;
        private MultiTouchStyle multiTouchStyle;
        private MultiTouchQueryNextDirection multiTouchQueryNextDirection;
        private MultiTouchGizmo multiTouchGizmo;
        /// <summary>
        /// The designer position of queryDirectionGroupBox, captured before either group is moved.
        /// Whichever group is visible is placed here, so both groups occupy the same spot.
        /// </summary>
        private Point groupLocation;
        private System.ComponentModel.IContainer components;

        public MultiTouchOptionsControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer, stop here so that no settings are read and no handlers are
            // attached.
            if (DesignMode)
                return;

            isMultiTouchEnabled = UserSettings.Default.MultiTouch;
            showTouchSpot = UserSettings.Default.ShowTouchSpots;
            multiTouchStyle = UserSettings.Default.MultiTouchStyle;
            multiTouchGizmo = UserSettings.Default.MultiTouchGizmo;
            multiTouchQueryNextDirection = UserSettings.Default.MultiTouchQueryNextDirection;
            groupLocation = queryDirectionGroupBox.Location;

            // Two-way binding, so this setting is written as soon as the box changes, not in
            // SaveChanges.
            selectEdgeLoopsCheckBox.DataBindings.Add("Checked", UserSettings.Default, "SelectEdgeLoopsMultiTouch");

            // Checked is set before the handler is attached, so this first assignment does not run
            // the handler.
            enableMultiTouchCheckBox.Checked = isMultiTouchEnabled;
            enableMultiTouchCheckBox.CheckValueChanged += new EventHandler(enableMultiTouchCheckBox_CheckValueChanged);

            // The order matters here. The touch-spot handler flips showTouchSpot instead of
            // reading Checked, so attaching it first would invert the loaded value.
            showTouchSpotsCheckBox.Checked = showTouchSpot;
            showTouchSpotsCheckBox.CheckValueChanged += new EventHandler(showTouchSpotsCheckBox_CheckValueChanged);

            int i;
            int j;

            // Adds one item per screen (0 to n-1). No item is selected here, so displayId keeps
            // its default of 0.
            for (j = 0; j < Screen.AllScreens.Length; ++j)
                displayIdComboBox.Items.Add(j);

            // Used to set query direction.
            j = 0;
            // Each box is stored and then hooked to the shared direction handler. The index
            // written here is the direction value that the handler will compute for that box.
            directionTable[j++] = queryDirectionNorthCheckBox;
            queryDirectionNorthCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionNorthEastCheckBox;
            queryDirectionNorthEastCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionEastCheckBox;
            queryDirectionEastCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionSouthEastCheckBox;
            queryDirectionSouthEastCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionSouthCheckBox;
            queryDirectionSouthCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionSouthWestCheckBox;
            queryDirectionSouthWestCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionWestCheckBox;
            queryDirectionWestCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);
            directionTable[j++] = queryDirectionNorthWestCheckBox;
            queryDirectionNorthWestCheckBox.CheckedChanged += new EventHandler(queryDirectionCheckBox_CheckedChanged);

            // i stays 0 unless a later match changes it, so any style other than the two listed
            // selects the first entry.
            i = 0;
            // Add Default Multi-Touch Style.
            j = useStyleComboBox.Items.Add(Resources.MultiTouchStyleDefault);
            if (multiTouchStyle == MultiTouchStyle.OblaLio)
                i = j;

            // Add Alternative Multi-Touch Style.
            j = useStyleComboBox.Items.Add(Resources.MultiTouchStyleAlternative);
            if (multiTouchStyle == MultiTouchStyle.Respec)
                i = j;

            // Set selected style.
            useStyleComboBox.SelectedIndex = i;

            // Fills the style table.
            styleTable.Add(Resources.MultiTouchStyleDefault, MultiTouchStyle.OblaLio);
            // The table is filled after SelectedIndex is set but before the style handler is
            // attached. An earlier hookup would run a lookup against an empty table and throw
            // KeyNotFoundException.
            styleTable.Add(Resources.MultiTouchStyleAlternative, MultiTouchStyle.Respec);

            // Register event handlers.
            displayIdComboBox.SelectedIndexChanged += new EventHandler(displayIdComboBox_SelectedIndexChanged);
            useStyleComboBox.SelectedIndexChanged += new EventHandler(useStyleComboBox_SelectedIndexChanged);

            // Select query direction.
            directionTable[(int)UserSettings.Default.MultiTouchQueryNextDirection].Checked = true;

            // Exactly one of the two groups ends up visible at groupLocation. The same rule is
            // repeated in useStyleComboBox_SelectedIndexChanged.
            gizmoConfigGroupBox.Visible = false;
            if (multiTouchStyle == MultiTouchStyle.OblaLio)
            {
                queryDirectionGroupBox.Location = groupLocation;
                queryDirectionGroupBox.Visible = true;
            }
            else
            {
                queryDirectionGroupBox.Visible = false;
                gizmoConfigGroupBox.Location = groupLocation;
                gizmoConfigGroupBox.Visible = true;
            }

            // The preview is built from the base gizmo image and the current gizmo choice.
            touchGizmoPictureBox.Image = GraphicsSceneContext.GetMultiTouchGizmoPreview(ImageResources.MultiTouchGizmoPreview, multiTouchGizmo);
            // The box is checked only for DynamicRenderMode. As above, Checked is set before the
            // handler is attached.
            switchButtonsCheckBox.Checked = (multiTouchGizmo == MultiTouchGizmo.DynamicRenderMode);
            switchButtonsCheckBox.CheckedChanged += new EventHandler(switchButtonsCheckBox_CheckedChanged);

            // Enable controls according to the multi-touch setting.
            showTouchSpotsCheckBox.Enabled = isMultiTouchEnabled;
            gizmoConfigGroupBox.Enabled = isMultiTouchEnabled;
            queryDirectionGroupBox.Enabled = isMultiTouchEnabled;
            displayIdComboBox.Enabled = isMultiTouchEnabled;
            useStyleComboBox.Enabled = isMultiTouchEnabled;

            FormHelper.PositionControlToRight(useDisplayLabel, displayIdComboBox, 10);
            FormHelper.PositionControlToRight(useStyleLabel, useStyleComboBox, 10);
        }

        // Handler for showTouchSpots CheckBox.
        private void showTouchSpotsCheckBox_CheckValueChanged(object sender, EventArgs e)
        {
            // toggle the setting, it will be saved in SaveChanges
            showTouchSpot = !showTouchSpot;
        }

        // Handle for use dynamic render button checkbox.
        private void switchButtonsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only switchButtonsCheckBox is wired to this handler, so the cast of sender yields
            // that box.
            if ((sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked)
                multiTouchGizmo = MultiTouchGizmo.DynamicRenderMode;
            else
                multiTouchGizmo = MultiTouchGizmo.Selection;

            // The preview is redrawn at once so the user sees the choice before saving.
            touchGizmoPictureBox.Image = GraphicsSceneContext.GetMultiTouchGizmoPreview(ImageResources.MultiTouchGizmoPreview, multiTouchGizmo);
        }

        // Event handler for enable multi-touch check box.
        private void enableMultiTouchCheckBox_CheckValueChanged(object sender, EventArgs e)
        {
            // Enable or disable all other controls.
            if (isMultiTouchEnabled != (sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked)
            {
                // Only a real change in the check state updates the field and toggles the
                // dependent controls.
                isMultiTouchEnabled = (sender as DevComponents.DotNetBar.Controls.CheckBoxX).Checked;
                showTouchSpotsCheckBox.Enabled = isMultiTouchEnabled;
                gizmoConfigGroupBox.Enabled = isMultiTouchEnabled;
                queryDirectionGroupBox.Enabled = isMultiTouchEnabled;
                displayIdComboBox.Enabled = isMultiTouchEnabled;
                useStyleComboBox.Enabled = isMultiTouchEnabled;
            }
        }

        // Event handler for direction check box.
        private void queryDirectionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A linear search finds the sender's index in directionTable. For example, a click on
            // the South box breaks out at i = 4, so the direction becomes value 4. A sender not in
            // the table leaves i at 8.
            int i = 0;

            foreach (DevComponents.DotNetBar.Controls.CheckBoxX objectToCompare in directionTable)
            {
                if (objectToCompare == (sender as DevComponents.DotNetBar.Controls.CheckBoxX))
                    break;

                ++i;
            }

            MultiTouchQueryNextDirection direction = (MultiTouchQueryNextDirection)i;
            if (multiTouchQueryNextDirection != direction)
                multiTouchQueryNextDirection = direction;
        }

        // Event handler for display id combo box.
        private void displayIdComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so displayId can become -1.
            DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
            if (displayId != comboBox.SelectedIndex)
                displayId = comboBox.SelectedIndex;
        }

        // Event handler for style combo box.
        private void useStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.ComboBoxEx comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
            // The lookup uses the display text, so every item in the combo must be a key of
            // styleTable; otherwise it throws KeyNotFoundException.
            MultiTouchStyle style = styleTable[comboBox.Text];
            if (multiTouchStyle != style)
            {
                // Hide and show query direction box if needed.
                multiTouchStyle = style;
                // These branches repeat the visibility rule from OnLoad for the newly chosen
                // style.
                if (multiTouchStyle == MultiTouchStyle.OblaLio)
                {
                    gizmoConfigGroupBox.Visible = false;
                    queryDirectionGroupBox.Location = groupLocation;
                    queryDirectionGroupBox.Visible = true;
                }
                else
                {
                    queryDirectionGroupBox.Visible = false;
                    gizmoConfigGroupBox.Location = groupLocation;
                    gizmoConfigGroupBox.Visible = true;
                }
            }
        }

        /// <summary>
        /// Each value is written only when it differs from the stored one. The live side effects
        /// (scene context and ribbon handlers) also run only on a change.
        /// </summary>
        public override bool SaveChanges()
        {
            // Save settings
            if (isMultiTouchEnabled != UserSettings.Default.MultiTouch)
            {
                UserSettings.Default.MultiTouch = isMultiTouchEnabled;
                // Pushes the new state to the scene and to the main form's ribbon bubble handlers
                // so it takes effect without a restart.
                GraphicsSceneContext.EnableMultiTouch(isMultiTouchEnabled);
                Application.Instance.ApplicationForm.EnableRibbonBubbleHandlers(isMultiTouchEnabled);
            }

            if (UserSettings.Default.ShowTouchSpots != showTouchSpot)
                UserSettings.Default.ShowTouchSpots = showTouchSpot;

            if (multiTouchStyle != UserSettings.Default.MultiTouchStyle)
            {
                UserSettings.Default.MultiTouchStyle = multiTouchStyle;
                // The scene's current style is updated along with the stored setting.
                GraphicsSceneContext.MultiTouchStyle = multiTouchStyle;
            }

            if (multiTouchGizmo != UserSettings.Default.MultiTouchGizmo)
            {
                UserSettings.Default.MultiTouchGizmo = multiTouchGizmo;
                // The scene's gizmo is updated to the new choice.
                GraphicsSceneContext.UpdateMultiTouchGizmo(multiTouchGizmo);
            }

            if (multiTouchQueryNextDirection != UserSettings.Default.MultiTouchQueryNextDirection)
                UserSettings.Default.MultiTouchQueryNextDirection = multiTouchQueryNextDirection;

            // The base class's result is what the caller receives.
            return base.SaveChanges();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check keeps Dispose from
            // failing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiTouchOptionsControl));
            this.generalPanel = new DevComponents.DotNetBar.PanelEx();
            this.enableMultiTouchCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.displayIdComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.useDisplayLabel = new System.Windows.Forms.Label();
            this.useStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.useStyleLabel = new System.Windows.Forms.Label();
            this.settingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.queryDirectionGroupBox = new System.Windows.Forms.GroupBox();
            this.queryDirectionEastCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionSouthEastCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionSouthCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionSouthWestCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionWestCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionNorthWestCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionNorthCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionNorthEastCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.queryDirectionPictureBox = new System.Windows.Forms.PictureBox();
            this.gizmoConfigGroupBox = new System.Windows.Forms.GroupBox();
            this.touchGizmoPictureBox = new System.Windows.Forms.PictureBox();
            this.switchButtonsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.showTouchSpotsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.selectEdgeLoopsCheckBox = new OblaLio.Controls.SCCheckBoxX();
            this.queryDirectionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queryDirectionPictureBox)).BeginInit();
            this.gizmoConfigGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.touchGizmoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // generalPanel
            // 
            resources.ApplyResources(this.generalPanel, "generalPanel");
            this.generalPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.generalPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.generalPanel.Name = "generalPanel";
            this.generalPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.generalPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.generalPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.generalPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.generalPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.generalPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.generalPanel.Style.GradientAngle = 90;
            // 
            // enableMultiTouchCheckBox
            // 
            this.enableMultiTouchCheckBox.BackgroundStyle.Class = Resources.String1;
            this.enableMultiTouchCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.enableMultiTouchCheckBox, "enableMultiTouchCheckBox");
            this.enableMultiTouchCheckBox.Name = "enableMultiTouchCheckBox";
            // 
            // displayIdComboBox
            // 
            this.displayIdComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.displayIdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayIdComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.displayIdComboBox, "displayIdComboBox");
            this.displayIdComboBox.Name = "displayIdComboBox";
            // 
            // useDisplayLabel
            // 
            resources.ApplyResources(this.useDisplayLabel, "useDisplayLabel");
            this.useDisplayLabel.Name = "useDisplayLabel";
            this.useDisplayLabel.UseMnemonic = false;
            // 
            // useStyleComboBox
            // 
            this.useStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.useStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.useStyleComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.useStyleComboBox, "useStyleComboBox");
            this.useStyleComboBox.Name = "useStyleComboBox";
            // 
            // useStyleLabel
            // 
            resources.ApplyResources(this.useStyleLabel, "useStyleLabel");
            this.useStyleLabel.Name = "useStyleLabel";
            this.useStyleLabel.UseMnemonic = false;
            // 
            // settingsPanel
            // 
            resources.ApplyResources(this.settingsPanel, "settingsPanel");
            this.settingsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.settingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.settingsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.settingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.settingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.settingsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.settingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.settingsPanel.Style.GradientAngle = 90;
            // 
            // queryDirectionGroupBox
            // 
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionEastCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionSouthEastCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionSouthCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionSouthWestCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionWestCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionNorthWestCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionNorthCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionNorthEastCheckBox);
            this.queryDirectionGroupBox.Controls.Add(this.queryDirectionPictureBox);
            resources.ApplyResources(this.queryDirectionGroupBox, "queryDirectionGroupBox");
            this.queryDirectionGroupBox.Name = "queryDirectionGroupBox";
            this.queryDirectionGroupBox.TabStop = false;
            this.queryDirectionGroupBox.UseCompatibleTextRendering = true;
            // 
            // queryDirectionEastCheckBox
            // 
            this.queryDirectionEastCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionEastCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionEastCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionEastCheckBox, "queryDirectionEastCheckBox");
            this.queryDirectionEastCheckBox.Name = "queryDirectionEastCheckBox";
            this.queryDirectionEastCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionSouthEastCheckBox
            // 
            this.queryDirectionSouthEastCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionSouthEastCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionSouthEastCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionSouthEastCheckBox, "queryDirectionSouthEastCheckBox");
            this.queryDirectionSouthEastCheckBox.Name = "queryDirectionSouthEastCheckBox";
            this.queryDirectionSouthEastCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionSouthCheckBox
            // 
            this.queryDirectionSouthCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionSouthCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionSouthCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionSouthCheckBox, "queryDirectionSouthCheckBox");
            this.queryDirectionSouthCheckBox.Name = "queryDirectionSouthCheckBox";
            this.queryDirectionSouthCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionSouthWestCheckBox
            // 
            this.queryDirectionSouthWestCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.queryDirectionSouthWestCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionSouthWestCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionSouthWestCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionSouthWestCheckBox, "queryDirectionSouthWestCheckBox");
            this.queryDirectionSouthWestCheckBox.Name = "queryDirectionSouthWestCheckBox";
            this.queryDirectionSouthWestCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionWestCheckBox
            // 
            this.queryDirectionWestCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionWestCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionWestCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionWestCheckBox, "queryDirectionWestCheckBox");
            this.queryDirectionWestCheckBox.Name = "queryDirectionWestCheckBox";
            this.queryDirectionWestCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionNorthWestCheckBox
            // 
            this.queryDirectionNorthWestCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionNorthWestCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionNorthWestCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionNorthWestCheckBox, "queryDirectionNorthWestCheckBox");
            this.queryDirectionNorthWestCheckBox.Name = "queryDirectionNorthWestCheckBox";
            this.queryDirectionNorthWestCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionNorthCheckBox
            // 
            this.queryDirectionNorthCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionNorthCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionNorthCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionNorthCheckBox, "queryDirectionNorthCheckBox");
            this.queryDirectionNorthCheckBox.Name = "queryDirectionNorthCheckBox";
            this.queryDirectionNorthCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionNorthEastCheckBox
            // 
            this.queryDirectionNorthEastCheckBox.BackgroundStyle.Class = Resources.String1;
            this.queryDirectionNorthEastCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryDirectionNorthEastCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.queryDirectionNorthEastCheckBox, "queryDirectionNorthEastCheckBox");
            this.queryDirectionNorthEastCheckBox.Name = "queryDirectionNorthEastCheckBox";
            this.queryDirectionNorthEastCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // queryDirectionPictureBox
            // 
            resources.ApplyResources(this.queryDirectionPictureBox, "queryDirectionPictureBox");
            this.queryDirectionPictureBox.Image = global::OblaLio.Properties.ImageResources.MultiTouchQueryDirection;
            this.queryDirectionPictureBox.Name = "queryDirectionPictureBox";
            this.queryDirectionPictureBox.TabStop = false;
            // 
            // gizmoConfigGroupBox
            // 
            this.gizmoConfigGroupBox.Controls.Add(this.touchGizmoPictureBox);
            this.gizmoConfigGroupBox.Controls.Add(this.switchButtonsCheckBox);
            resources.ApplyResources(this.gizmoConfigGroupBox, "gizmoConfigGroupBox");
            this.gizmoConfigGroupBox.Name = "gizmoConfigGroupBox";
            this.gizmoConfigGroupBox.TabStop = false;
            this.gizmoConfigGroupBox.UseCompatibleTextRendering = true;
            // 
            // touchGizmoPictureBox
            // 
            resources.ApplyResources(this.touchGizmoPictureBox, "touchGizmoPictureBox");
            this.touchGizmoPictureBox.Image = global::OblaLio.Properties.ImageResources.MultiTouchGizmoPreview;
            this.touchGizmoPictureBox.Name = "touchGizmoPictureBox";
            this.touchGizmoPictureBox.TabStop = false;
            // 
            // switchButtonsCheckBox
            // 
            this.switchButtonsCheckBox.BackgroundStyle.Class = Resources.String1;
            this.switchButtonsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.switchButtonsCheckBox, "switchButtonsCheckBox");
            this.switchButtonsCheckBox.Name = "switchButtonsCheckBox";
            this.switchButtonsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // showTouchSpotsCheckBox
            // 
            this.showTouchSpotsCheckBox.BackgroundStyle.Class = Resources.String1;
            this.showTouchSpotsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.showTouchSpotsCheckBox, "showTouchSpotsCheckBox");
            this.showTouchSpotsCheckBox.Name = "showTouchSpotsCheckBox";
            // 
            // selectEdgeLoopsCheckBox
            // 
            this.selectEdgeLoopsCheckBox.BackgroundStyle.Class = Resources.String1;
            this.selectEdgeLoopsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.selectEdgeLoopsCheckBox, "selectEdgeLoopsCheckBox");
            this.selectEdgeLoopsCheckBox.Name = "selectEdgeLoopsCheckBox";
            // 
            // MultiTouchOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectEdgeLoopsCheckBox);
            this.Controls.Add(this.showTouchSpotsCheckBox);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.useStyleComboBox);
            this.Controls.Add(this.useStyleLabel);
            this.Controls.Add(this.gizmoConfigGroupBox);
            this.Controls.Add(this.queryDirectionGroupBox);
            this.Controls.Add(this.displayIdComboBox);
            this.Controls.Add(this.useDisplayLabel);
            this.Controls.Add(this.enableMultiTouchCheckBox);
            this.Controls.Add(this.generalPanel);
            this.Name = "MultiTouchOptionsControl";
            this.Controls.SetChildIndex(this.generalPanel, 0);
            this.Controls.SetChildIndex(this.enableMultiTouchCheckBox, 0);
            this.Controls.SetChildIndex(this.useDisplayLabel, 0);
            this.Controls.SetChildIndex(this.displayIdComboBox, 0);
            this.Controls.SetChildIndex(this.queryDirectionGroupBox, 0);
            this.Controls.SetChildIndex(this.gizmoConfigGroupBox, 0);
            this.Controls.SetChildIndex(this.useStyleLabel, 0);
            this.Controls.SetChildIndex(this.useStyleComboBox, 0);
            this.Controls.SetChildIndex(this.settingsPanel, 0);
            this.Controls.SetChildIndex(this.showTouchSpotsCheckBox, 0);
            this.Controls.SetChildIndex(this.selectEdgeLoopsCheckBox, 0);
            this.queryDirectionGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.queryDirectionPictureBox)).EndInit();
            this.gizmoConfigGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.touchGizmoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer-created controls, built and laid out in InitializeComponent.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx generalPanel;
        private OblaLio.Controls.SCCheckBoxX enableMultiTouchCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx displayIdComboBox;
        private System.Windows.Forms.Label useDisplayLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx useStyleComboBox;
        private System.Windows.Forms.Label useStyleLabel;
        private DevComponents.DotNetBar.PanelEx settingsPanel;
        private GroupBox queryDirectionGroupBox;
        private PictureBox queryDirectionPictureBox;
        /// <summary>
        /// The declaration order here differs from the directionTable order. Only the table order
        /// in OnLoad defines the direction values.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionNorthEastCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionEastCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionSouthEastCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionSouthCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionSouthWestCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionWestCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionNorthWestCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX queryDirectionNorthCheckBox;
        private GroupBox gizmoConfigGroupBox;
        private PictureBox touchGizmoPictureBox;
        private OblaLio.Controls.SCCheckBoxX switchButtonsCheckBox;
        private OblaLio.Controls.SCCheckBoxX showTouchSpotsCheckBox;
        private OblaLio.Controls.SCCheckBoxX selectEdgeLoopsCheckBox;
    }
}
