/*
 * Handles the panel's settings for single-sided draft colors, reflection (zebra) stripe colors and
 * density, and how face grids are shown. Each color picker works in a pair: its PopupOpen handler
 * loads the stored color into the picker while a guard flag is set, and its SelectedColorChanged
 * handler acts only when that flag is clear. Acting means storing the color, clearing the matching
 * default flag, repainting the swatch image and closing the popup. Stripe density and grid texture
 * scale are kept as integer slider values and turned into float factors by powers of two. Most
 * handlers that change a setting finish by asking the active window, cast to IHostWindow, to
 * redraw its scenes.
 */
namespace OblaLio.UserInterface
{
    using DevComponents.DotNetBar;
    using OblaLio.UserInterface;
    using OblaLio.UICommands;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AnalysisToolsOptionsPanel : BaseToolOptionsPanel, IAnalysisDeviationOptions, IAnalysisOptions, IAnalysisFaceCurvatureOptions, IAnalysisEdgeCurvatureOptions, IAnalysisGridOptions, IAnalysisDraftOptions, IAnalysisNormalOptions, IAnalysisDihedralOptions, IAnalysisReflectionOptions
    {
        #region Single Sided Draft
        /// <summary>
        /// Setting SelectedColor here can raise SelectedColorChanged. The guard flag is true only
        /// around that assignment, so the change handler ignores it and opening the popup does not
        /// mark the positive color as user-chosen.
        /// </summary>
        private void draftPositiveColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx draftColorPickerDropDown = sender as ColorPickerDropDownEx;
            draftPositiveColorPickerDropDownPopupOpen = true;
            draftColorPickerDropDown.SelectedColor = draftPositiveColor;
            draftPositiveColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Runs only for a real user pick. It stores the color, marks it non-default, redraws the
        /// swatch bitmap, shows that bitmap on the drop-down and closes the popup before the scenes
        /// are redrawn.
        /// </summary>
        private void draftPositiveColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!draftPositiveColorPickerDropDownPopupOpen)
            {
                ColorPickerDropDownEx draftColorPickerDropDown = sender as ColorPickerDropDownEx;
                draftPositiveColor = draftColorPickerDropDown.SelectedColor;
                isDefaultDraftPositiveColor = false;
                // UpdateImage fills the existing swatch bitmap with the new color. The bitmap is
                // then assigned back to Image so the drop-down displays it.
                UpdateImage(draftPositiveDropDownImage, draftPositiveColor);
                draftPositiveColorPickerDropDown.Image = draftPositiveDropDownImage;
                draftColorPickerDropDown.ClosePopup();

                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
            }
        }

        /// <summary>
        /// Mirrors the positive handler but uses the negative color and its own guard flag, so each
        /// picker's echo is ignored independently.
        /// </summary>
        private void draftNegativeColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx draftColorPickerDropDown = sender as ColorPickerDropDownEx;
            draftNegativeColorPickerDropDownPopupOpen = true;
            draftColorPickerDropDown.SelectedColor = draftNegativeColor;
            draftNegativeColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Same sequence as the positive picker, applied to draftNegativeColor and its default flag
        /// and swatch.
        /// </summary>
        private void draftNegativeColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!draftNegativeColorPickerDropDownPopupOpen)
            {
                ColorPickerDropDownEx draftColorPickerDropDown = sender as ColorPickerDropDownEx;
                draftNegativeColor = draftColorPickerDropDown.SelectedColor;
                isDefaultDraftNegativeColor = false;
                UpdateImage(draftNegativeDropDownImage, draftNegativeColor);
                draftNegativeColorPickerDropDown.Image = draftNegativeDropDownImage;
                draftColorPickerDropDown.ClosePopup();

                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
            }
        }

        /// <summary>
        /// Does nothing unless the active window's current tool is an AnalysisDraftTool; any other
        /// tool, or none, gives null from the cast.
        /// </summary>
        private void UpdateDraftCurves()
        {
            AnalysisDraftTool draftTool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as AnalysisDraftTool;
            if (draftTool != null)
                draftTool.UpdateDraftCurves();
        }

        #endregion

        #region Reflection Lines

        /// <summary>
        /// Resolves each stripe color to either its default or the user's choice, then passes both
        /// to the zebra texture. Every stripe color handler in this file calls this before
        /// UpdateScenes.
        /// </summary>
        private void UpdateReflectionImage()
        {
            // Once the default button has been used, stripeLightColor holds Color.Empty, so the
            // flag, not the stored color, decides which value is used.
            Color firstColor = (isDefaultStripeLightColor ? defaultStripeLightColor : stripeLightColor);
            Color secondColor = (isDefaultStripeDarkColor ? defaultStripeDarkColor : stripeDarkColor);

            GraphicsSceneContext.UpdateZebra(firstColor, secondColor);
        }

        /// <summary>
        /// Resets the light stripe to its default. The field is cleared, the flag is set, and the
        /// prebuilt default swatch is shown instead of the custom one.
        /// </summary>
        private void StripeLightColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            stripeLightColor = Color.Empty;
            isDefaultStripeLightColor = true;
            stripeLightColorPickerDropDown.Image = defaultStripeLightDropDownImage;
            UpdateReflectionImage();
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Same reset as the light stripe, applied to the dark stripe color, flag and swatch.
        /// </summary>
        private void StripeDarkColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            stripeDarkColor = Color.Empty;
            isDefaultStripeDarkColor = true;
            stripeDarkColorPickerDropDown.Image = defaultStripeDarkDropDownImage;
            UpdateReflectionImage();
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Density is 2^(value/20), so each step scales it by about 1.035 and 20 steps halve or
        /// double it. For example, a value of 0 gives 1.0 and a value of -20 gives 0.5.
        /// </summary>
        private void stripeDensityMinusButtonItem_Click(object sender, EventArgs e)
        {
            stripeDensitySliderItemValue--;
            this.reflectionDensity = (float)Math.Pow(2d, stripeDensitySliderItemValue / 20d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// One step up multiplies density by 2^(1/20). For example, going from 19 to 20 gives
        /// exactly 2.0.
        /// </summary>
        private void stripeDensityPlusButtonItem_Click(object sender, EventArgs e)
        {
            stripeDensitySliderItemValue++;
            this.reflectionDensity = (float)Math.Pow(2d, stripeDensitySliderItemValue / 20d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// The minus and plus buttons change the stored value without moving the slider. Copying
        /// the value in on mouse down keeps a drag starting from the current density.
        /// </summary>
        private void stripeDensityDropButtonItem_MouseDown(object sender, MouseEventArgs e)
        {
            this.stripeDensityDropButtonItem.Value = stripeDensitySliderItemValue;
        }

        /// <summary>
        /// Fires repeatedly while dragging, so density and the scenes follow the slider live.
        /// </summary>
        private void stripeDensityDropButtonItem_OnValueChanging(object sender, EventArgs e)
        {
            stripeDensitySliderItemValue = this.stripeDensityDropButtonItem.Value;
            this.reflectionDensity = (float)Math.Pow(2d, stripeDensitySliderItemValue / 20d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Repeats the same mapping for the value the slider ends on.
        /// </summary>
        private void stripeDensityDropButtonItem_OnValueChanged(object sender, EventArgs e)
        {
            stripeDensitySliderItemValue = this.stripeDensityDropButtonItem.Value;
            this.reflectionDensity = (float)Math.Pow(2d, stripeDensitySliderItemValue / 20d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Uses the same guard pattern as the draft pickers, so loading the stored light color does
        /// not count as a user choice.
        /// </summary>
        private void stripeLightColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx reflectionLinesColorPickerDropDown = sender as ColorPickerDropDownEx;
            stripeLightColorPickerDropDownPopupOpen = true;
            reflectionLinesColorPickerDropDown.SelectedColor = stripeLightColor;
            stripeLightColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Unlike the draft pickers, this also rebuilds the zebra texture, because the stripe
        /// colors live in that texture.
        /// </summary>
        private void stripeLightColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!stripeLightColorPickerDropDownPopupOpen)
            {
                ColorPickerDropDownEx reflectionLinesColorPickerDropDown = sender as ColorPickerDropDownEx;
                this.stripeLightColor = reflectionLinesColorPickerDropDown.SelectedColor;
                isDefaultStripeLightColor = false;
                UpdateImage(stripeLightDropDownImage, stripeLightColor);
                stripeLightColorPickerDropDown.Image = stripeLightDropDownImage;
                reflectionLinesColorPickerDropDown.ClosePopup();

                UpdateReflectionImage();
                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
            }
        }

        /// <summary>
        /// Guarded load of the stored dark color into the picker.
        /// </summary>
        private void stripeDarkColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx reflectionLinesColorPickerDropDown = sender as ColorPickerDropDownEx;
            stripeDarkColorPickerDropDownPopupOpen = true;
            reflectionLinesColorPickerDropDown.SelectedColor = stripeDarkColor;
            stripeDarkColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Stores the user's dark color, marks it non-default, refreshes the swatch, rebuilds the
        /// zebra texture and redraws.
        /// </summary>
        private void stripeDarkColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!stripeDarkColorPickerDropDownPopupOpen)
            {
                ColorPickerDropDownEx reflectionLinesColorPickerDropDown = sender as ColorPickerDropDownEx;
                this.stripeDarkColor = reflectionLinesColorPickerDropDown.SelectedColor;
                isDefaultStripeDarkColor = false;
                UpdateImage(stripeDarkDropDownImage, stripeDarkColor);
                stripeDarkColorPickerDropDown.Image = stripeDarkDropDownImage;
                reflectionLinesColorPickerDropDown.ClosePopup();

                UpdateReflectionImage();
                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
            }
        }
        #endregion

        #region Grid Texture
        /// <summary>
        /// Resets only the integer slider value. faceGridShadingTextureScale is left as it is until
        /// a scale handler recomputes it, and a value of 0 then maps to 2^0 = 1.
        /// </summary>
        private void SetFaceGridShadingTextureScaleValue()
        {
            faceGridShadingScaleSliderItemValue = 0;
        }
        /// <summary>
        /// The shading and wire commands read the same showFaceGridAs field, so at most one of them
        /// shows as checked.
        /// </summary>
        private void AnalysisGridShadingUpdate(object sender, EventArgs e)
        {
            UICommand grid = sender as UICommand;
            grid.Checked = showFaceGridAs == AnalysisGridShowFaceGridAs.AsShading;
        }

        /// <summary>
        /// Shading mode turns off the wire density controls and turns on the texture pattern and
        /// scale controls, the reverse of AnalysisGridWireExecute.
        /// </summary>
        public void AnalysisGridShadingExecute(object sender, UICommandEventArgs e)
        { 
            showFaceGridAs = AnalysisGridShowFaceGridAs.AsShading;
            this.faceGridWireDensityLabelItem.Enabled = false;
            this.dencityMinusButtonItem.Enabled = false;
            this.dencityPlusButtonItem.Enabled = false;
            this.dencityDropButtonItem.Enabled = false;

            this.faceGridShadingTextureLabelItem.Enabled = true;
            this.faceGridShadingTextureScaleLabelItem.Enabled = true;
            this.scaleMinusButtonItem.Enabled = true;
            this.scalePlusButtonItem.Enabled = true;
            this.scaleDropButtonItem.Enabled = true;
            this.faceGridShadingTextureButtonItem.Enabled = true;
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        private void AnalysisGridWireUpdate(object sender, EventArgs e)
        {
            UICommand grid = sender as UICommand;
            grid.Checked = showFaceGridAs == AnalysisGridShowFaceGridAs.AsWireframe;
        }

        public void AnalysisGridWireExecute(object sender, UICommandEventArgs e)
        {
            // Wire mode disables the texture and scale controls and enables the wire density
            // controls.
            showFaceGridAs = AnalysisGridShowFaceGridAs.AsWireframe;
            this.faceGridShadingTextureLabelItem.Enabled = false;
            this.faceGridShadingTextureScaleLabelItem.Enabled = false;
            this.scaleMinusButtonItem.Enabled = false;
            this.scalePlusButtonItem.Enabled = false;
            this.scaleDropButtonItem.Enabled = false;
            this.faceGridShadingTextureButtonItem.Enabled = false;

            this.faceGridWireDensityLabelItem.Enabled = true;
            this.dencityMinusButtonItem.Enabled = true;
            this.dencityPlusButtonItem.Enabled = true;
            this.dencityDropButtonItem.Enabled = true;
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Syncs the slider to the stored value before a drag, because the minus and plus buttons
        /// change it without moving the slider.
        /// </summary>
        private void ScaleDropButtonItem_MouseDown(object sender, MouseEventArgs e)
        {
            this.scaleDropButtonItem.Value = faceGridShadingScaleSliderItemValue;
        }

        private void ScaleDropButtonItem_OnValueChanging(object sender, EventArgs e)
        {
            faceGridShadingScaleSliderItemValue = this.scaleDropButtonItem.Value;
            // Scale is 2^(-value/50), so a higher slider value gives a smaller scale. For example,
            // 50 gives 0.5, -50 gives 2 and 0 gives 1.
            this.faceGridShadingTextureScale = (float)Math.Pow(2d, -faceGridShadingScaleSliderItemValue / 50d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Applies the same mapping to the final slider value.
        /// </summary>
        private void ScaleDropButtonItem_OnValueChanged(object sender, EventArgs e)
        {
            faceGridShadingScaleSliderItemValue = this.scaleDropButtonItem.Value;
            this.faceGridShadingTextureScale = (float)Math.Pow(2d, -faceGridShadingScaleSliderItemValue / 50d);

           ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Grid and checker are exclusive choices, so their Checked states are set opposite each
        /// other. The parent button takes the chosen item's image so the current pattern stays
        /// visible after the popup closes.
        /// </summary>
        private void faceGridShadingTextureGridButtonItem_Click(object sender, EventArgs e)
        { 
            showFaceGridShadingAs = AnalysisGridShowFaceGridShadingAs.AsGrid;
            this.faceGridShadingTextureGridButtonItem.Checked = true;
            this.faceGridShadingTextureCheckerButtonItem.Checked = false;
            this.faceGridShadingTextureButtonItem.Image = this.faceGridShadingTextureGridButtonItem.Image;
            this.faceGridShadingTextureButtonItem.ClosePopup();
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Checker counterpart of the grid handler. It sets the mode, swaps the checked states,
        /// copies the image and closes the popup.
        /// </summary>
        private void faceGridShadingTextureCheckerButtonItem_Click(object sender, EventArgs e)
        { 
            showFaceGridShadingAs = AnalysisGridShowFaceGridShadingAs.AsChecker;
            this.faceGridShadingTextureCheckerButtonItem.Checked = true;
            this.faceGridShadingTextureGridButtonItem.Checked = false;
            this.faceGridShadingTextureButtonItem.Image = this.faceGridShadingTextureCheckerButtonItem.Image;
            this.faceGridShadingTextureButtonItem.ClosePopup();
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Lowering the slider value raises the scale by a factor of 2^(1/50), about 1.014, because
        /// the exponent is negated.
        /// </summary>
        private void scaleMinusButtonItem_Click(object sender, EventArgs e)
        {
            faceGridShadingScaleSliderItemValue--;
            this.faceGridShadingTextureScale = (float)Math.Pow(2d, -faceGridShadingScaleSliderItemValue / 50d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        /// <summary>
        /// Raising the value shrinks the scale by the same factor of 2^(1/50).
        /// </summary>
        private void scalePlusButtonItem_Click(object sender, EventArgs e)
        {
            faceGridShadingScaleSliderItemValue++;
            this.faceGridShadingTextureScale = (float)Math.Pow(2d, -faceGridShadingScaleSliderItemValue / 50d);
            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }

        #endregion

        /// <summary>
        /// Releases the designer's component container only when disposing is true and the
        /// container exists, then always hands off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
