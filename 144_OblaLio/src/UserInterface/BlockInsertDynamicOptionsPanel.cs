/*
 * Builds three option groups for a block insertion tool's dynamic options panel. Each group
 * creates its controls in its constructor, adds them to SubItems in display order, and exposes
 * them through read-only properties so the tool can read or hook them. The creation group holds
 * two radio buttons for choosing between the sheet and the view. The general group holds rotation,
 * scale and text height inputs. The placement group holds an override check box followed by three
 * indented check boxes. None of the groups shows a header image.
 */
using Unity;
using OblaLio.UserInterface;
using System.Windows.Forms;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// The two choices are radio buttons, but they are stored and exposed as ICheckBoxOption; the
    /// handler parameter is not used here.
    /// </summary>
    internal class InsertBlockCreationPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly ICheckBoxOption modelSpaceCheckBox;
        private readonly ICheckBoxOption sheetSpaceCheckBox;

        public InsertBlockCreationPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The sheet option is created and added first, so it appears above the in-view option.
            this.sheetSpaceCheckBox = CreateRadioButton("InsertSymbolOnSheet");
            this.modelSpaceCheckBox = CreateRadioButton("InsertSymbolInsideView");
            SubItems.Add(this.sheetSpaceCheckBox);
            SubItems.Add(this.modelSpaceCheckBox);
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.CreationOptions; }
        }
        protected override System.Drawing.Image HeaderImage
        {
            get { return null; }
        }
        public ICheckBoxOption ModelSpaceCheckBox { get { return this.modelSpaceCheckBox; } }
        public ICheckBoxOption SheetSpaceCheckBox { get { return this.sheetSpaceCheckBox; } }
    }


    internal class InsertBlockOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption rotateField;
        private readonly IInputOptionWithCheck scaleField;
        private readonly ICheckBoxOption useCurrentTextHeightCheckBox;

        /// <summary>
        /// The handler is passed to the input fields it builds, which the creation and placement
        /// groups do not do.
        /// </summary>
        public InsertBlockOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // Rotation is an angle; the scale is a plain factor behind the InsertBlockScaleOption
            // check box; the text height check box is the InsertBlockTextHeightOption command the
            // tool hooks.
            this.rotateField = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.Rotation, handler, 0);
            // Scale starts at 1 and rotation at 0. Both inputs receive SubItems directly, so they
            // are not added again here, unlike the check box that follows.
            this.scaleField = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Double, handler, 1, "InsertBlockScaleOption");
            this.useCurrentTextHeightCheckBox = CreateCheckBox("InsertBlockTextHeightOption");
            SubItems.Add(this.useCurrentTextHeightCheckBox);
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.GeneralOptionsGroup; }
        }
        protected override System.Drawing.Image HeaderImage
        {
            get { return null; }
        }
        public IInputOptionWithCheck ScaleField { get { return this.scaleField; } }
        public ICheckBoxOption UseCurrentTextHeightCheckBox { get { return this.useCurrentTextHeightCheckBox; } }
        public INumericInputOption RotateField { get { return this.rotateField; } }
    }

    internal class InsertBlockPlacementPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly ICheckBoxOption useOverrideSettings;
        private readonly ICheckBoxOption allowAttachToGeometry;
        private readonly ICheckBoxOption orientPlacementToGeometry;
        private readonly ICheckBoxOption maintainUpwardDirection;

        public InsertBlockPlacementPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The override check box is added at the top level. The three check boxes after it are
            // each wrapped in an indented container so they show as subordinate to it.
            this.useOverrideSettings = CreateCheckBox("OverrideSymbolAttachment");
            this.allowAttachToGeometry = CreateCheckBox("InsertBlockAllowAttachToGeometry");
            this.orientPlacementToGeometry = CreateCheckBox("InsertBlockOrientPlacementNormalToGeometry");
            this.maintainUpwardDirection = CreateCheckBox("InsertBlockMaintainUpwardOrientation");
            SubItems.Add(this.useOverrideSettings);
            SubItems.Add(CreateIndentedContainer(this.allowAttachToGeometry));
            SubItems.Add(CreateIndentedContainer(this.orientPlacementToGeometry));
            SubItems.Add(CreateIndentedContainer(this.maintainUpwardDirection));
        }

        /// <summary>
        /// The header text comes from the resources, and there is no header image.
        /// </summary>
        protected override string HeaderText { get { return Properties.Resources.InsertSymbolToolPlacementOptions; } }
        protected override System.Drawing.Image HeaderImage { get { return null; } }
        public ICheckBoxOption UseOverrideSettings { get { return this.useOverrideSettings; } }
        public ICheckBoxOption AllowAttachToGeometry { get { return this.allowAttachToGeometry; } }
        public ICheckBoxOption OrientPlacementToGeometry { get { return this.orientPlacementToGeometry; } }
        public ICheckBoxOption MaintainUpwardDirection { get { return this.maintainUpwardDirection; } }
    }
}
