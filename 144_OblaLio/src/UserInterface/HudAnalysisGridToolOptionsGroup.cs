using System.Collections.ObjectModel;
using System.Drawing;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    sealed class HudAnalysisGridToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public double DefaultScaleValue;

        public IImageOption hudTextureImage;
        public IEnumComboOption<AnalysisGridShowFaceGridShadingAs> hudTextureCombo;
        public INumericInputOption hudShadingScale;
        public ISliderOption<int> hudScaleDropdown;
        public IColorOption hudShadingColor;
        public IOptionGroup HudShadeOptionGroup;
        public IComboExtendedOption<UICommand> commonCommandsButton;

        public readonly UICommand CommandGridWire;
        public readonly UICommand CommandGridShade;
        public readonly UICommand hudAnalysisGridToolResetScale;
        public double? lastScaleValue;

        /// <summary>
        /// The wire, shade and reset-scale commands the tool hangs its handlers on, looked up by
        /// name (made and registered when none of that name is there yet).
        /// </summary>
        public HudAnalysisGridToolOptionsGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            CommandGridWire = UICommandManager.Instance.GetUICommand("HudAnalysisGridToolWire") ?? UICommandHelper.AddCommand("HudAnalysisGridToolWire");
            CommandGridShade = UICommandManager.Instance.GetUICommand("HudAnalysisGridToolShade") ?? UICommandHelper.AddCommand("HudAnalysisGridToolShade");
            hudAnalysisGridToolResetScale = UICommandManager.Instance.GetUICommand("HudAnalysisGridToolResetScale") ?? UICommandHelper.AddCommand("HudAnalysisGridToolResetScale");
        }

        /// <summary>
        /// Builds the HUD grid controls: a wire or shade command list, then an indented shade group
        /// holding texture, scale and colour.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOption, AnalysisGridToolHandler handler)
        {
            IDynamicToolOptionsPanelGroup hudFirstGroup = extendedOption.CreateGroup(true);
            IOptionGroup commonCommandsOptionGroup = hudFirstGroup.CreateItemContainer(OptionGroupOrientation.Vertical);

            Collection<UICommand> commands = new Collection<UICommand>
                {
                    CommandGridWire,
                    CommandGridShade
                };
            
            commonCommandsButton = hudFirstGroup.CreateCommandListInput(commonCommandsOptionGroup.SubItems, () => "", commands, handler, 0, 0, false);
            commonCommandsButton.UpdateItems(commands);

            // This container is public so its Enabled state can follow wireframe or shaded mode,
            // as the panel does with ShadingOptions.
            HudShadeOptionGroup = hudFirstGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
            int index = 0;
            // The texture row and the scale row are horizontal so that the image, slider and reset
            // button sit beside their inputs.
            IOptionGroup hudGridOptions = hudFirstGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
            hudTextureCombo = hudFirstGroup.CreateEnumComboInput<AnalysisGridShowFaceGridShadingAs>(hudGridOptions.SubItems, () => Resources.AnalysisGridToolShadingTextureLabel, new AnalysisGridToolOptionsGroup.TextureTypeConverter(), handler, index++, 0);
            hudTextureCombo.OverlayHelpId = "AnalysisGridToolTexture";
            hudTextureImage = hudFirstGroup.CreateImage(image: null, path: "Grid3Icon");
            hudGridOptions.SubItems.Add(hudTextureImage);

            IOptionGroup hudScaleOptions = hudFirstGroup.CreateItemContainer(OptionGroupOrientation.Horizontal);
            hudShadingScale = hudFirstGroup.CreateTextInput(hudScaleOptions.SubItems, OptionValueType.OriginalUnits, () => Resources.AnalysisGridToolShadingScaleLabel, handler, index++, 0, false);
            hudShadingScale.OverlayHelpId = "AnalysisGridToolScale";
            // The slider drops down next to the scale text box and is added after it, so it
            // appears to its right.
            hudScaleDropdown = hudFirstGroup.CreateSliderDropdownButton(handler, 0);
            hudScaleOptions.SubItems.Add(hudScaleDropdown);
            hudScaleOptions.SubItems.Add(hudFirstGroup.CreateButton(hudAnalysisGridToolResetScale.CommandName, OptionButtonStyle.Icon));

            IOptionGroup hudScaleColor = hudFirstGroup.CreateItemContainer(OptionGroupOrientation.Vertical);
            hudShadingColor = hudFirstGroup.CreateColorDropdown(hudScaleColor.SubItems, () => Resources.AnalysisGridToolShadingColorLabel, handler, index++);
            hudShadingColor.OverlayHelpId = "AnalysisGridToolColor";

            // Only the shade group is indented under the command list, which shows these options
            // as belonging to shaded mode.
            HudShadeOptionGroup.SubItems.AddRange(new IOption[]
            {
                hudGridOptions, hudScaleOptions, hudScaleColor
            });

            SubItems.Add(commonCommandsOptionGroup);
            SubItems.Add(CreateIndentedContainer(HudShadeOptionGroup));
        }

        protected override string HeaderText => "";
    }
}
