/*
 * Builds the grid analysis options: wire and shaded mode buttons, and an indented shading group
 * with a texture combo and preview image, a scale input with a slider and a reset button, and a
 * colour input. The Mode field chooses the surface display, and each place that changes it enables
 * the shading group only for ShadedSurface. The texture choice drives the preview image and
 * enables the colour input only for Checker. The slider adjusts the scale relative to the value
 * captured when a change begins, and each change refreshes the page view of Window.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool options type to be used with the extended options panel.
    /// </summary>
    class AnalysisGridToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IAnalysisGridOptions
    {
        readonly IInteractionWindow Window;
        readonly OblaLio.UICommands.UICommand AnalysisGridToolShading;
        readonly OblaLio.UICommands.UICommand AnalysisGridToolWire;
        readonly OblaLio.UICommands.UICommand AnalysisGridToolResetScale;
        readonly IOptionGroup ShadingOptions;
        readonly IImageOption TextureImage;
        /// <summary>
        /// Written only by the wire and shading handlers and the ShowFaceGridAs setter; the
        /// constructor never assigns it, so it starts at the enum's default value.
        /// </summary>
        AnalysisGridShowFaceGridAs Mode;
        readonly IEnumComboOption<AnalysisGridShowFaceGridShadingAs> TextureCombo;
        readonly INumericInputOption ShadingScale;
        readonly IColorOption ShadingColor;
        readonly ISliderOption<int> ScaleDropdown;

        /// <summary>
        /// Used by AutoScale when there is no window or selected view; MinimumScaleValue is the
        /// lower bound of the input and of slider results.
        /// </summary>
        private static readonly double DefaultScaleValue = 0.001;
        private static readonly double MinimumScaleValue = 0;
        /// <summary>
        /// The scale captured when a slider change begins; slider offsets are added to it rather
        /// than to the current value, so repeated change events in one drag do not pile up. It is 0
        /// until the first capture.
        /// </summary>
        private double lastValue;

        /// <summary>
        /// Builds the group as the HUD builds its own: the wire and shading commands, then an indented
        /// shading group holding texture, scale and colour. The scale starts at the automatic scale.
        /// </summary>
        public AnalysisGridToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive, IInteractionWindow window)
            : base(panel)
        {
            Window = window;
            AnalysisGridToolWire = UICommandHelper.SetCommandHandlers("AnalysisGridToolWire", new UICommandEventHandler(AnalysisGridToolWire_Execute), new EventHandler(AnalysisGridToolWire_Update));
            AnalysisGridToolShading = UICommandHelper.SetCommandHandlers("AnalysisGridToolShading", new UICommandEventHandler(AnalysisGridToolShading_Execute), new EventHandler(AnalysisGridToolShading_Update));
            // The reset scale command gets only an Execute handler, so it has no Update handler to
            // keep in step.
            AnalysisGridToolResetScale = UICommandHelper.SetCommandHandlers("AnalysisGridToolResetScale", new UICommandEventHandler(AnalysisGridToolResetScale_Execute));

            IOptionGroup modeCommands = CreateItemContainer(OptionGroupOrientation.Horizontal);
            modeCommands.SubItems.Add(CreateButton(AnalysisGridToolWire.CommandName));
            modeCommands.SubItems.Add(CreateButton(AnalysisGridToolShading.CommandName));

            // index counts up across rows, giving texture 0, scale 1 and colour 2 even though they
            // sit in separate containers.
            int index = 0;
            IOptionGroup textureRow = CreateItemContainer(OptionGroupOrientation.Horizontal);
            TextureCombo = CreateEnumComboInput<AnalysisGridShowFaceGridShadingAs>(textureRow.SubItems, () => Resources.AnalysisGridToolShadingTextureLabel, new TextureTypeConverter(), hasIsActive, index++, 0);
            TextureImage = CreateImage(null);
            textureRow.SubItems.Add(TextureImage);

            IOptionGroup scaleRow = CreateItemContainer(OptionGroupOrientation.Horizontal);
            ShadingScale = CreateTextInput(scaleRow.SubItems, OptionValueType.OriginalUnits, () => Resources.AnalysisGridToolShadingScaleLabel, hasIsActive, index++, 0, false);
            ShadingScale.MinimumValue = MinimumScaleValue;
            // The starting scale follows the selected view's pixel size through AutoScale, or
            // 0.001 when there is no view.
            ShadingScale.SetValue(AutoScale(window));
            ScaleDropdown = CreateSliderDropdownButton(hasIsActive, 0);
            // ValueBeforeChange captures the scale at the start of a slider change; ValueChanging
            // and ValueChanged share one handler, so the scale updates during the drag and once
            // more at its end.
            ScaleDropdown.ValueBeforeChange += new EventHandler(ScaleDropdown_ValueBeforeChange);
            ScaleDropdown.ValueChanging += new EventHandler(ScaleDropdown_ValueChange);
            ScaleDropdown.ValueChanged += new EventHandler(ScaleDropdown_ValueChange);
            scaleRow.SubItems.Add(ScaleDropdown);
            scaleRow.SubItems.Add(CreateButton(AnalysisGridToolResetScale.CommandName, OptionButtonStyle.Icon));

            IOptionGroup colorRow = CreateItemContainer(OptionGroupOrientation.Vertical);
            ShadingColor = CreateColorDropdown(colorRow.SubItems, () => Resources.AnalysisGridToolShadingColorLabel, hasIsActive, index++);
            IsDefaultGridColor = true;

            ShadingOptions = CreateItemContainer(OptionGroupOrientation.Vertical);
            ShadingOptions.SubItems.Add(textureRow);
            ShadingOptions.SubItems.Add(scaleRow);
            ShadingOptions.SubItems.Add(colorRow);

            SubItems.Add(modeCommands);
            SubItems.Add(CreateIndentedContainer(ShadingOptions));

            // Applies the texture and mode rules once here, so the controls match the starting
            // texture and mode before any value change.
            UpdateTextureImage();
            ShadingColor.Enabled = TextureCombo.EnumValue == AnalysisGridShowFaceGridShadingAs.Checker;
            ShadingOptions.Enabled = Mode == AnalysisGridShowFaceGridAs.ShadedSurface;
        }

        public double GetGridToolDefaultScale => DefaultScaleValue;
        public double GetGridToolMinScale => MinimumScaleValue;

        public double ShadingScaleValue
        {
            get => ShadingScale.Value;
            set => ShadingScale.Value = value;
        }

        #region IAnalysisGridOptions

        /// <summary>
        /// Puts the scale back to the automatic value for the current view and refreshes the page.
        /// </summary>
        private void AnalysisGridToolResetScale_Execute(object sender, UICommandEventArgs e)
        {
            ShadingScale.SetValue(AutoScale(Window));
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        public double GetAutoScale => AutoScale(Window);

        /// <summary>
        /// The net result is 15 times the pixel size of the selected view: with a pixel size of
        /// 0.002, textureWidth is 1 / 0.002 / 15, about 33.3, and the result is 0.03. A null window
        /// or a null selected view falls back to DefaultScaleValue.
        /// </summary>
        public static double AutoScale(IInteractionWindow window)
        {
            if (window == null)
            {
                return DefaultScaleValue;
            }

            GraphicsScene scene = window.SelectedView;
            if (scene == null)
            {
                return DefaultScaleValue;
            }

            double textureWidth = 1 / scene.PixelSize / 15;
            return 1 / textureWidth;
        }

        /// <summary>
        /// Maps the slider position to a signed square, so small moves give fine steps: position 50
        /// gives 0.25 and adds 0.00025, and position -100 gives -1 and subtracts 0.001. From a
        /// captured 0.03 these give 0.03025 and 0.029; any result below MinimumScaleValue is
        /// clamped to it.
        /// </summary>
        private void ScaleDropdown_ValueChange(object sender, EventArgs e)
        {
            bool isNegative = ScaleDropdown.Value < 0;
            double newValue = Math.Pow(ScaleDropdown.Value / 100.0, 2) * (isNegative ? -1 : 1);
            double sliderValue = lastValue + newValue * 0.001;
            sliderValue = Math.Max(MinimumScaleValue, sliderValue);
            ShadingScale.SetValue(sliderValue);
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        private void ScaleDropdown_ValueBeforeChange(object sender, EventArgs e)
        {
            lastValue = ShadingScale.Value;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // On an explicit dispose, removes every handler added in the constructor, including
            // the three slider events.
            if (disposing)
            {
                AnalysisGridToolWire.Execute -= new UICommandEventHandler(AnalysisGridToolWire_Execute);
                AnalysisGridToolWire.Update -= new EventHandler(AnalysisGridToolWire_Update);
                AnalysisGridToolShading.Execute -= new UICommandEventHandler(AnalysisGridToolShading_Execute);
                AnalysisGridToolShading.Update -= new EventHandler(AnalysisGridToolShading_Update);

                ScaleDropdown.ValueBeforeChange -= new EventHandler(ScaleDropdown_ValueBeforeChange);
                ScaleDropdown.ValueChanging -= new EventHandler(ScaleDropdown_ValueChange);
                ScaleDropdown.ValueChanged -= new EventHandler(ScaleDropdown_ValueChange);
                AnalysisGridToolResetScale.Execute -= new UICommandEventHandler(AnalysisGridToolResetScale_Execute);
            }
        }

        /// <summary>
        /// A texture change refreshes the preview and enables the colour input only for Checker,
        /// and a colour change marks the grid colour as no longer the default. Every change, from
        /// any input, ends with a page view refresh.
        /// </summary>
        public override void OnValueChanged(IOption source)
        {
            base.OnValueChanged(source);

            if (source == TextureCombo)
            {
                UpdateTextureImage();
                ShadingColor.Enabled = TextureCombo.EnumValue == AnalysisGridShowFaceGridShadingAs.Checker;
            }
            else if (source == ShadingColor)
            {
                IsDefaultGridColor = false;
            }
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        /// <summary>
        /// Only Grid and Checker set an image; any other value leaves the preview as it was.
        /// </summary>
        private void UpdateTextureImage()
        {
            switch (TextureCombo.EnumValue)
            {
                case AnalysisGridShowFaceGridShadingAs.Grid:
                    TextureImage.Value = ImageResources.FaceGridTextureGrid;
                    break;
                case AnalysisGridShowFaceGridShadingAs.Checker:
                    TextureImage.Value = ImageResources.FaceGridTextureChecker;
                    break;
            }
        }

        /// <summary>
        /// Both mode commands take their checked state from Mode, so exactly one of them is checked
        /// whenever Mode holds one of these two values.
        /// </summary>
        private void AnalysisGridToolWire_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = Mode == AnalysisGridShowFaceGridAs.WireframeSurface;
        }

        /// <summary>
        /// Choosing wireframe disables the whole shading group, with its texture, scale and colour
        /// rows, then refreshes the page.
        /// </summary>
        private void AnalysisGridToolWire_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            Mode = AnalysisGridShowFaceGridAs.WireframeSurface;
            ShadingOptions.Enabled = false;
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        private void AnalysisGridToolShading_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = Mode == AnalysisGridShowFaceGridAs.ShadedSurface;
        }

        /// <summary>
        /// Choosing shaded enables the shading group again and refreshes the page.
        /// </summary>
        private void AnalysisGridToolShading_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            Mode = AnalysisGridShowFaceGridAs.ShadedSurface;
            ShadingOptions.Enabled = true;
            Window.UpdateScenes(UpdateSceneType.PageView);
        }

        /// <summary>
        /// A structure that holds a grid texture pattern and the name to display in the combo box.
        /// </summary>
        public class TextureTypeConverter : MappedEnumConverter
        {
            public TextureTypeConverter()
            {
                AddMapping(AnalysisGridShowFaceGridShadingAs.Checker, Resources.AnalysisGridToolTextureCheckerEnumValue);
                AddMapping(AnalysisGridShowFaceGridShadingAs.Grid, Resources.AnalysisGridToolTextureGridEnumValue);
            }
        }

        protected override string HeaderText => Resources.AnalysisGridToolGroupHeaderText;
        protected override string HeaderImageKey => "OptionsGear";

        public IEnumComboOption<AnalysisGridShowFaceGridShadingAs> TextureComboOptions => TextureCombo;

        /// <summary>
        /// Reads as the reciprocal of the scale input, so a scale of 0.03 gives about 33.3, and a
        /// scale of 0, which the minimum allows, gives float positive infinity. The setter writes
        /// only when ApplicationHelper.Instance.IsDisco is true and the value is not -1, and then
        /// stores the value in the scale input as given; otherwise it does nothing.
        /// </summary>
        public float FaceGridShadingTextureScale
        {
            get => 1.0f / (float)ShadingScale.Value;
            set
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    if (value != -1)
                    {
                        ShadingScale.Value = value;
                    }
                }
            }
        }

        public Color GridColor
        {
            get => ShadingColor.Value;
            set => ShadingColor.Value = value;
        }

        /// <summary>
        /// Starts true in the constructor and is cleared in OnValueChanged when the user picks a
        /// colour.
        /// </summary>
        public bool IsDefaultGridColor { get; set; }

        /// <summary>
        /// Setting the mode from outside applies the same shading group enabling as the command
        /// handlers, but does not refresh the scene.
        /// </summary>
        public AnalysisGridShowFaceGridAs ShowFaceGridAs
        {
            get => Mode;
            set
            {
                Mode = value;
                ShadingOptions.Enabled = (Mode == AnalysisGridShowFaceGridAs.ShadedSurface);
            }
        }

        /// <summary>
        /// Setting the texture also refreshes the preview image.
        /// </summary>
        public AnalysisGridShowFaceGridShadingAs ShowFaceGridShadingAs
        {
            get => TextureCombo.EnumValue;
            set
            {
                TextureCombo.SetEnumValue(value);
                UpdateTextureImage();
            }
        }

        /// <summary>
        /// Always reports true; any value assigned is discarded.
        /// </summary>
        public bool ShowGrid
        {
            get => true;
            set { }
        }
    }
}
