/*
 * Keeps the deviation controls of the analysis options panel in step with the active
 * AnalysisDeviationData: color pickers, the tolerance and color-transition sliders, the tolerance
 * and sampling text boxes, and the sampling-mode check boxes. User edits become deviation
 * commands. The public On... callbacks write each value into the data, optionally move the
 * control, and repaint the active window. Guard flags stop control updates made by the panel
 * itself from re-entering the handlers. Sampling length and percentage are linked through
 * SourceDiameter (length = percentage × diameter), and cached "screen" values hold what each text
 * box currently shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Customization;
using DevComponents.DotNetBar;
using Drawing = System.Drawing;

using Unity;

using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.Numeric;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	public partial class AnalysisToolsOptionsPanel : BaseToolOptionsPanel, IAnalysisDeviationOptions, 
                                                                   IAnalysisOptions, 
                                                                   IAnalysisFaceCurvatureOptions,
                                                                   IAnalysisEdgeCurvatureOptions, 
                                                                   IAnalysisGridOptions,
                                                                   IAnalysisDraftOptions,
																   IAnalysisNormalOptions,
                                                                   IAnalysisDihedralOptions,
																   IAnalysisReflectionOptions
    {
        #region IAnalysisDeviationOptions Members

        /// <summary>
        /// Stores the color on the panel and redraws the picker's swatch even when there is no
        /// deviation data. Only when data exists is the color copied into it and the scene
        /// repainted.
        /// </summary>
        public void OnDeviationWithinToleranceColorChanged(Color color)
        {
            for (; ; )
            {
                DeviationEqlColor = color;
                UpdateImage(deviationEqlColorPickerDropDown.Image, color);
                deviationEqlColorPickerDropDown.Refresh();

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.EqlColor = color;

                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                }
                return;
            }
        }

        /// <summary>
        /// Applies a new color transition to the deviation data and repaints. When updateControl is
        /// set, it also moves the slider to match.
        /// </summary>
        public void OnDeviationColorTransitionChanged(float transition, bool updateControl)
        {
            for (; ; )
            {
                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.ColorTransition = transition;

                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                }

                if (updateControl)
                {
                    ignoreDeviationTolerance = true;
                    // The slider works in percent with half-up rounding: a transition of 0.375
                    // gives 37.5 + 0.5 = 38.
                    deviationColorTransitionSliderItem.Value = (int)(transition * 100 + 0.5);
                    ignoreDeviationTolerance = false;
                }
                return;
            }
        }

        /// <summary>
        /// Stores the tolerance on the panel, then, only when deviation data exists, pushes it into
        /// the data, rewrites the text box and optionally moves the slider before repainting. With
        /// no data, only the panel value changes.
        /// </summary>
        public void OnDeviationToleranceChanged(double tolerance, bool updateControl)
        {
            for (; ; )
            {
                DeviationTolerance = tolerance;

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.Tolerance = tolerance;

                    // The tolerance is assigned first so that UpdateTolerance works from the new
                    // value.
                    data.UpdateTolerance();

                    IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                    // The text is formatted in the window's current units and parsed back into
                    // screenDeviationTolerance. ReadToleranceText compares typed text against this
                    // displayed value, not the unrounded double, so committing unchanged text
                    // issues no command.
                    deviationToleranceTextBoxItem.TextBox.Text = OblaLio.Numeric.Length.Format(tolerance, units, OblaLio.Numeric.Length.FormatOptions.Default, false, true);
                    OblaLio.Numeric.Length.Parse(deviationToleranceTextBoxItem.TextBox.Text, units, out screenDeviationTolerance);

                    if (updateControl)
                    {
                        ignoreDeviationTolerance = true;
                        // The slider spans 0..200 relative to AbsDistance, so the full range
                        // reaches twice the absolute distance. For example, tolerance 0.25 with
                        // AbsDistance 1 gives 50.5, which truncates to 50. A zero AbsDistance maps
                        // to 0 instead of dividing by zero.
                        deviationToleranceSliderItem.Value = data.AbsDistance == 0 ? 0 : (int)(tolerance / data.AbsDistance * 200 + 0.5);
                        ignoreDeviationTolerance = false;
                    }

                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                }
                return;
            }
        }

        /// <summary>
        /// Reacts to a sampling-mode change. The deviation data is resampled only when the new mode
        /// would actually sample differently from the old one.
        /// </summary>
        public void OnDeviationSamplingModeChanged(AnalysisDeviationSamplingMode newMode, AnalysisDeviationSamplingMode oldMode, bool updateControl)
        {
            for (; ; )
            {
                if (updateControl)
                {
                    // Passing false updates the check boxes without issuing a second
                    // DeviationSamplingModeCommand.
                    SetSamplingMode(newMode, false);
                }

                AnalysisDeviationData data = DeviationData;
                // The mode is read from the panel's DeviationSamplingMode, which SetSamplingMode
                // has just set when updateControl is true.
                data.SamplingMode = DeviationSamplingMode;
                if (!data.IsEmpty)
                {
                    bool updateScene = false;

                    // Moving between Length and Percentage triggers resampling only if the stored
                    // length and percentage disagree by more than LengthAccuracy, because
                    // equivalent values sample the same way. Any other transition, such as to or
                    // from Body, always resamples.
                    if (newMode == AnalysisDeviationSamplingMode.Length)
                    {
                        if (oldMode == AnalysisDeviationSamplingMode.Percentage)
                        {
                            // For example, SamplingLength 2 and SourceDiameter 40 give 0.05. If
                            // SamplingPercentage is also 0.05, no resampling happens.
                            double percentage = data.SamplingLength / data.SourceDiameter;
                            if (percentage < (data.SamplingPercentage - Geometry.Accuracy.LengthAccuracy) || percentage > (data.SamplingPercentage + Geometry.Accuracy.LengthAccuracy))
                                updateScene = true;
                        }
                        else
                            updateScene = true;
                    }
                    else if (newMode == AnalysisDeviationSamplingMode.Percentage)
                    {
                        if (oldMode == AnalysisDeviationSamplingMode.Length)
                        {
                            double length = data.SamplingPercentage * data.SourceDiameter;
                            if (length < (data.SamplingLength - Geometry.Accuracy.LengthAccuracy) || length > (data.SamplingLength + Geometry.Accuracy.LengthAccuracy))
                                updateScene = true;
                        }
                        else
                            updateScene = true;
                    }
                    else
                        updateScene = true;

                    if (updateScene)
                    {
                        // Both helpers act only when the data is in the mode they check, so only
                        // the quantity derived from the active mode is refreshed before the tool
                        // regenerates the deviation data and the min/max boxes.
                        CheckUpdateSamplingPercentage(data);
                        CheckUpdateSamplingLength(data);
                        AnalysisDeviationTool tool = DeviationTool;
                        if (tool != null)
                        {
                            tool.UpdateDeviationData();
                            IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                            UpdateDeivationMinMaxControls(data, units);
                        }
                        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Takes a new sampling length into the data and refreshes the derived percentage. The data
        /// is resampled only when it is in Length mode.
        /// </summary>
        public void OnDeviationSamplingLengthChanged(double length, bool updateControl)
        {
            for (; ; )
            {
                if (updateControl)
                {
                    SetSamplingLength(length, false);
                }

                AnalysisDeviationData data = DeviationData;
                // This stores the panel's samplingLength field rather than the parameter; when
                // updateControl is true, SetSamplingLength has just copied the parameter into that
                // field.
                data.SamplingLength = samplingLength;
                if (!data.IsEmpty)
                {
                    CheckUpdateSamplingPercentage(data);
                    if (data.SamplingMode == AnalysisDeviationSamplingMode.Length)
                    {
                        AnalysisDeviationTool tool = DeviationTool;
                        if (tool != null)
                        {
                            tool.UpdateDeviationData();
                            IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                            UpdateDeivationMinMaxControls(data, units);
                        }
                        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Works like the length callback, but writes and resamples only when the panel's
        /// percentage differs from the one already stored in the data.
        /// </summary>
        public void OnDeviationSamplingPercentageChanged(double percentage, bool updateControl)
        {
            for (; ; )
            {
                if (updateControl)
                {
                    SetSamplingPercentage(percentage, false);
                }

                // Update visuals if something changes
                AnalysisDeviationData data = DeviationData;

                if (data.SamplingPercentage != samplingPercentage)
                {
                    data.SamplingPercentage = samplingPercentage;

                    if (!data.IsEmpty)
                    {
                        // The derived length is refreshed only when the data is in Percentage
                        // mode; the resampling step below has the same condition.
                        CheckUpdateSamplingLength(data);
                        if (data.SamplingMode == AnalysisDeviationSamplingMode.Percentage)
                        {
                            AnalysisDeviationTool tool = DeviationTool;
                            if (tool != null)
                            {
                                tool.UpdateDeviationData();
                                IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                                UpdateDeivationMinMaxControls(data, units);
                            }
                            InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Scene);
                        }
                    }
                }
                return;
            }
        }

        #endregion

        #region Shading/Wireframe Check Boxes

        /// <summary>
        /// Each shading or wireframe click sends its fixed graphics mode to the command. The state
        /// of the clicked box is not read.
        /// </summary>
        private void deviationShadingCheckBoxItem_Click(object sender, EventArgs e)
        {
            DeviationGraphicsCommand.Execute(AnalysisDeviationGraphicsMode.Shaded, false);
        }

        private void deviationWireCheckBoxItem_Click(object sender, EventArgs e)
        {
            DeviationGraphicsCommand.Execute(AnalysisDeviationGraphicsMode.Wireframe, false);
        }

        private void deviationPointsCheckBoxItem_Click(object sender, EventArgs e)
        {
            // Unlike the graphics boxes, the sampling-points command receives the box's current
            // checked state.
            DeviationShowSamplingPointsCommand.Execute(deviationPointsCheckBoxItem.Checked, false);
        }

        #endregion

        #region Deviation Tolerance Slider and Text Box Item

        /// <summary>
        /// This is the inverse of the mapping in OnDeviationToleranceChanged. For example, slider
        /// 50 with AbsDistance 1 gives 50 / 200 × 1 = 0.25. It is skipped while the panel moves the
        /// slider itself.
        /// </summary>
        private void deviationToleranceSliderItem_ValueChanged(object sender, EventArgs e)
        {
            if (!ignoreDeviationTolerance)
            {
                AnalysisDeviationData data = DeviationData;
                DeviationToleranceCommand.Execute(deviationToleranceSliderItem.Value / 200.0 * data.AbsDistance, false);
            }
        }
        private void deviationColorTransitionSliderItem_ValueChanged(object sender, EventArgs e)
        {
            if (!ignoreDeviationTolerance)
            {
                // The slider value is read back as a fraction: 38 becomes 0.38.
                DeviationColorTransitionCommand.Execute(deviationColorTransitionSliderItem.Value / 100.0F, false);
            }
        }

        /// <summary>
        /// Enter and Escape both commit the text. KeyData includes modifiers, so a combination such
        /// as Shift+Enter does not match. SuppressKeyPress keeps the key from reaching the text
        /// box.
        /// </summary>
        private void deviationToleranceTextBoxItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter || e.KeyData == Keys.Escape)
            {
                TryUpdateDeviationToleranceFromText();
                e.SuppressKeyPress = true;
            }
        }

        private void deviationToleranceTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            TryUpdateDeviationToleranceFromText();
        }

        /// <summary>
        /// Issues DeviationToleranceCommand only when the text parses to a value that differs from
        /// the displayed one. This path passes true where the slider passes false.
        /// </summary>
        private void TryUpdateDeviationToleranceFromText()
        {
            string text = deviationToleranceTextBoxItem.TextBox.Text;
            double newValue;
            if (ReadToleranceText(text, out newValue))
                DeviationToleranceCommand.Execute(newValue, true);
        }

        /// <summary>
        /// Returns true only when deviation data exists, the text is non-empty, it parses in the
        /// window's current units, and the result differs from screenDeviationTolerance. Every
        /// other path returns false with value set to -1. For example, if "1.000" is displayed and
        /// parsed as 1.0, committing it unchanged yields false.
        /// </summary>
        private bool ReadToleranceText(string text, out double value)
        {
            AnalysisDeviationData data = DeviationData;
            if (data != null)
            {
                value = data.Tolerance;
                double newValue;
                IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                if (text.Length > 0 && OblaLio.Numeric.Length.Parse(text, units, out newValue))
                {
                    if (screenDeviationTolerance != newValue)
                    {
                        value = newValue;
                        return true;
                    }
                }
            }
            value = -1;
            return false;
        }

        #endregion

        #region Negative Color and Color Picker

        /// <summary>
        /// Loads the stored color into the picker while deviationNegColorPickerDropDownPopupOpen is
        /// set. The SelectedColorChanged handler then ignores this change because the user did not
        /// make it.
        /// </summary>
        private void deviationNegColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx picker = deviationNegColorPickerDropDown;
            deviationNegColorPickerDropDownPopupOpen = true;
            picker.SelectedColor = deviationNegColor;
            deviationNegColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Handles a color the user picked: stores it, closes the popup and sends it to the
        /// inside-color command for the active window.
        /// </summary>
        private void deviationNegColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (!deviationNegColorPickerDropDownPopupOpen)
                {
                    ColorPickerDropDownEx dropDown = sender as ColorPickerDropDownEx;
#pragma warning disable 618
                    deviationNegColor = dropDown.SelectedColor;
                    dropDown.ClosePopup();
#pragma warning restore 618
                    DeviationInsideColorCommand.Execute(InteractionWindow.ActiveWindow, deviationNegColor);
                }
                return;
            }
        }

        /// <summary>
        /// Resets both the current inside color and the DeviationDefaultNegColor property to
        /// deviationDefaultNegColor. Only when data exists is the data and swatch updated, followed
        /// by a ScreenSpace repaint instead of a full Scene update.
        /// </summary>
        private void deviationNegColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            for (; ; )
            {
                deviationNegColor = DeviationDefaultNegColor = deviationDefaultNegColor;

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.NegColor = deviationNegColor;
                    UpdateImage(deviationNegColorPickerDropDown.Image, deviationNegColor);
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.ScreenSpace);
                }
                return;
            }
        }

        /// <summary>
        /// Uses the same guarded preload as the inside-color picker, here for deviationPosColor.
        /// </summary>
        private void deviationPosColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx picker = deviationPosColorPickerDropDown;
            deviationPosColorPickerDropDownPopupOpen = true;
            picker.SelectedColor = deviationPosColor;
            deviationPosColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Stores the picked outside color, closes the popup and sends the color to the
        /// outside-color command.
        /// </summary>
        private void deviationPosColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (!deviationPosColorPickerDropDownPopupOpen)
                {
                    ColorPickerDropDownEx dropDown = sender as ColorPickerDropDownEx;
#pragma warning disable 618
                    deviationPosColor = dropDown.SelectedColor;
                    dropDown.ClosePopup();
#pragma warning restore 618
                    DeviationOutsideColorCommand.Execute(InteractionWindow.ActiveWindow, deviationPosColor);
                }
                return;
            }
        }

        /// <summary>
        /// Resets both the outside color and DeviationDefaultPosColor to deviationDefaultPosColor.
        /// When data exists, it also updates the data and swatch and repaints screen space.
        /// </summary>
        private void deviationPosColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            for (; ; )
            {
                deviationPosColor = DeviationDefaultPosColor = deviationDefaultPosColor;

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.PosColor = deviationPosColor;
                    UpdateImage(deviationPosColorPickerDropDown.Image, deviationPosColor);
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.ScreenSpace);
                }
                return;
            }
        }

        /// <summary>
        /// Preloads the within-tolerance color from the DeviationEqlColor property, not from a
        /// field, under the same guard flag pattern.
        /// </summary>
        private void deviationEqlColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx picker = deviationEqlColorPickerDropDown;
            deviationEqlColorPickerDropDownPopupOpen = true;
            picker.SelectedColor = DeviationEqlColor;
            deviationEqlColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Stores the picked within-tolerance color on the property and forwards it to the command.
        /// That command's callback is OnDeviationWithinToleranceColorChanged.
        /// </summary>
        private void deviationEqlColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            for (; ; )
            {
                if (!deviationEqlColorPickerDropDownPopupOpen)
                {
                    ColorPickerDropDownEx dropDown = sender as ColorPickerDropDownEx;
#pragma warning disable 618
                    DeviationEqlColor = dropDown.SelectedColor;
                    dropDown.ClosePopup();
#pragma warning restore 618
                    DeviationWithinToleranceColorCommand.Execute(InteractionWindow.ActiveWindow, DeviationEqlColor);
                }
                return;
            }
        }

        /// <summary>
        /// Unlike the other two default buttons, this resets only the current within-tolerance
        /// color; no separate default property is written.
        /// </summary>
        private void deviationEqlColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            for (; ; )
            {
                DeviationEqlColor = deviationDefaultEqlColor;

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.EqlColor = DeviationEqlColor;
                    UpdateImage(deviationEqlColorPickerDropDown.Image, DeviationEqlColor);
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.ScreenSpace);
                }
                return;
            }
        }

        #endregion

        #region Transparent Target Checkbox
        /// <summary>
        /// These three properties read the check boxes directly, so they show what the panel
        /// displays, not the deviation data.
        /// </summary>
        public bool ShowTarget
        {
            get { return showTargetCheckBoxItem.Checked; }
        }

        public bool TransparentTarget
        {
            get { return transparentTargetCheckBoxItem.Checked; }
        }

        public bool ShowSamplingPoints
        {
            get { return deviationPointsCheckBoxItem.Checked; }
        }

        /// <summary>
        /// Applies the transparency flag to the data. For non-empty data with an active tool, it
        /// reapplies the target appearance with both ShowTarget and TransparentTarget together.
        /// </summary>
        public void OnDeviationTransparentTargetChanged(bool transparent, bool updateControl)
        {
            for (; ; )
            {
                if (updateControl)
                {
                    transparentTargetCheckBoxItem.Checked = transparent;
                }

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.TransparentTarget = transparent;
                    if (!data.IsEmpty)
                    {
                        AnalysisDeviationTool tool = DeviationTool;
                        if (tool != null)
                        {
                            tool.UpdateTargetAppearance(data.Target, data.ShowTarget, data.TransparentTarget);
                        }
                    }
                }
                return;
            }

        }

        /// <summary>
        /// Sends the box's new checked state to the command without moving the control again.
        /// </summary>
        private void transparentTargetCheckBoxItem_Click(object sender, EventArgs e)
        {
            DeviationTransparentTargetCommand.Execute(transparentTargetCheckBoxItem.Checked, false);
        }

        #endregion

        #region Sampling mode

        /// <summary>
        /// SetSamplingMode with execute true issues the mode command. The explicit unchecks below
        /// also run when the mode was already Body, a case in which SetSamplingMode touches no
        /// boxes.
        /// </summary>
        private void sampleBodyCheckBoxItem_Click(object sender, EventArgs e)
        {
            SetSamplingMode( AnalysisDeviationSamplingMode.Body, true );

            sampleLengthCheckBoxItem.Checked = false;
            samplePercentageCheckBoxItem.Checked = false;
        }

        private void sampleLengthCheckBoxItem_Click(object sender, EventArgs e)
        {
            SetSamplingMode( AnalysisDeviationSamplingMode.Length, true );

            sampleBodyCheckBoxItem.Checked = false;
            samplePercentageCheckBoxItem.Checked = false;
        }

        private void samplePercentageCheckBoxItem_Click(object sender, EventArgs e)
        {
            SetSamplingMode( AnalysisDeviationSamplingMode.Percentage, true );

            sampleBodyCheckBoxItem.Checked = false;
            sampleLengthCheckBoxItem.Checked = false;
        }

        /// <summary>
        /// Parses the length box and commits it only if it is a new valid length; otherwise the box
        /// is rewritten from samplingLength. Empty text means 0 (no length) only when the data is
        /// empty and the mode is not Length; otherwise empty text is rejected. Unparseable text,
        /// zero and negative values are also rejected, so typing "abc" simply restores the previous
        /// display.
        /// </summary>
        private void OnSampleLengthTextBoxItemChanged()
        {
            for (; ; )
            {
                double length = -1;
                string text = sampleLengthTextBoxItem.Text;
                if (string.IsNullOrEmpty(text))
                {
                    if (DeviationData.IsEmpty && DeviationSamplingMode != AnalysisDeviationSamplingMode.Length)
                    {
                        length = 0;
                    }
                }
                else
                {
                    IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                    if (!OblaLio.Numeric.Length.Parse(text, units, out length) || length <= 0)
                    {
                        length = -1;
                    }
                }

                // Comparing against samplingLengthScreen, the re-parsed displayed value, means
                // that leaving the box without editing does not issue a command.
                if (length >= 0 && length != this.samplingLengthScreen)
                {
                    SetSamplingLength(length, true);
                }
                else
                {
                    UpdateSamplingLengthTextBoxItem();
                }
                return;
            }
        }

        /// <summary>
        /// Parses the percentage box as a number in (0, 100], with an optional trailing "%", and
        /// stores it as a fraction: "12.5%" becomes 0.125. Empty text is rejected here, unlike in
        /// the length box. Rejected input is replaced by the current value.
        /// </summary>
        private void OnSamplePercentageTextBoxItemChanged()
        {
            for (; ; )
            {
                double percentage = -1;
                // Trailing spaces are trimmed before the "%", so "12.5% " still parses. A space
                // left before the "%" is accepted by double.TryParse's default style.
                string text = samplePercentageTextBoxItem.Text.TrimEnd(' ');
                text = text.TrimEnd('%');
                if (!string.IsNullOrEmpty(text))
                {
                    if (double.TryParse(text, out percentage) && percentage > 0.0 && percentage <= 100.0)
                    {
                        percentage /= 100.0;
                    }
                    else
                    {
                        percentage = -1;
                    }
                }

                if (percentage >= 0 && percentage != this.samplingPercentageScreen)
                {
                    SetSamplingPercentage(percentage, true);
                }
                else
                {
                    UpdateSamplingPercentageTextBoxItem();
                }
                return;
            }
        }

        /// <summary>
        /// Acts only when the mode changes. It records the old mode, stores the new one and checks
        /// exactly one of the three boxes. When execute is true, it issues a
        /// DeviationSamplingModeCommand carrying both modes. The Body box's enabled state is
        /// refreshed in every case.
        /// </summary>
        private void SetSamplingMode(AnalysisDeviationSamplingMode mode, bool execute)
        {
            for (; ; )
            {
                if (DeviationSamplingMode != mode)
                {
                    AnalysisDeviationSamplingMode oldMode = DeviationSamplingMode;
                    DeviationSamplingMode = mode;

                    if (mode == AnalysisDeviationSamplingMode.Body)
                    {
                        sampleBodyCheckBoxItem.Checked = true;
                        samplePercentageCheckBoxItem.Checked = false;
                        sampleLengthCheckBoxItem.Checked = false;
                    }
                    else if (mode == AnalysisDeviationSamplingMode.Percentage)
                    {
                        samplePercentageCheckBoxItem.Checked = true;
                        sampleBodyCheckBoxItem.Checked = false;
                        sampleLengthCheckBoxItem.Checked = false;
                    }
                    else if (mode == AnalysisDeviationSamplingMode.Length)
                    {
                        sampleLengthCheckBoxItem.Checked = true;
                        sampleBodyCheckBoxItem.Checked = false;
                        samplePercentageCheckBoxItem.Checked = false;
                    }

                    if (execute)
                    {
                        DeviationSamplingModeCommand command = new DeviationSamplingModeCommand(mode, oldMode, false);
                        Execute(command);
                    }
                }
                UpdateSampleBodyCheckBoxItem();
                return;
            }
        }

        /// <summary>
        /// Derives the percentage from the panel's length when both a non-zero length and a source
        /// exist, without issuing a command. For example, length 2 with SourceDiameter 40 gives
        /// 0.05.
        /// </summary>
        private void UpdateSamplingPercentage()
        {
            for (; ; )
            {
                if (samplingLength != 0)
                {
                    AnalysisDeviationData data = DeviationData;
                    if (data != null && data.Source != null)
                    {
                        double percentage = samplingLength / data.SourceDiameter;
                        SetSamplingPercentage(percentage, false);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// On a real change, stores the percentage and refreshes the text box, which also refreshes
        /// the check box. With execute, it issues the percentage command and then switches the data
        /// to Percentage mode if it is not already there. An unchanged value only refreshes the
        /// check box.
        /// </summary>
        private void SetSamplingPercentage(double percentage, bool execute)
        {
            for (; ; )
            {
                if (this.samplingPercentage != percentage)
                {
                    this.samplingPercentage = percentage;
                    UpdateSamplingPercentageTextBoxItem();
                    if (execute)
                    {
                        DeviationSamplingPercentageCommand command = new DeviationSamplingPercentageCommand(percentage, false);
                        Execute(command);

                        if (DeviationData.SamplingMode != AnalysisDeviationSamplingMode.Percentage)
                        {
                            DeviationSamplingModeCommand modeCommand = new DeviationSamplingModeCommand(AnalysisDeviationSamplingMode.Percentage, DeviationData.SamplingMode, true);
                            Execute(modeCommand);
                        }
                    }
                }
                else
                {
                    UpdateSamplePercentageCheckBoxItem();
                }
                return;
            }
        }

        /// <summary>
        /// Rewrites the percentage box under ignoreSamplePercentageTextBoxItemTextChanged so its
        /// TextChanged handler does not treat the rewrite as user input. Zero is shown as empty
        /// text.
        /// </summary>
        private void UpdateSamplingPercentageTextBoxItem()
        {
            for (; ; )
            {
                this.ignoreSamplePercentageTextBoxItemTextChanged = true;
                if (samplingPercentage == 0)
                {
                    samplePercentageTextBoxItem.Text = string.Empty;
                    samplingPercentageScreen = 0;
                }
                else
                {
                    // Shows at most three decimals, so 0.123456 appears as "12.346%".
                    // samplingPercentageScreen becomes 0.12346, which later input is compared
                    // against. Formatting and parsing both use the current culture.
                    string text = string.Format("{0:0.###}", samplingPercentage * 100);
                    samplePercentageTextBoxItem.Text = text + "%";
                    double.TryParse(text, out samplingPercentageScreen); samplingPercentageScreen /= 100;
                }
                this.ignoreSamplePercentageTextBoxItemTextChanged = false;
                UpdateSamplePercentageCheckBoxItem();
                return;
            }
        }

        /// <summary>
        /// In Length mode with a source, the percentage is recomputed from the panel's length and
        /// written to both the panel field and the data only if it changed, so the percentage box
        /// follows the length.
        /// </summary>
        private void CheckUpdateSamplingPercentage(AnalysisDeviationData data)
        {
            for (; ; )
            {
                if (data.SamplingMode == AnalysisDeviationSamplingMode.Length && data.Source != null)
                {
                    double percentage = samplingLength / data.SourceDiameter;
                    if (percentage != samplingPercentage)
                    {
                        data.SamplingPercentage = samplingPercentage = percentage;
                        UpdateSamplingPercentageTextBoxItem();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// This mirrors UpdateSamplingPercentage: a non-zero percentage and a source give length =
        /// percentage × SourceDiameter, set without a command.
        /// </summary>
        private void UpdateSamplingLength()
        {
            for (; ; )
            {
                if (samplingPercentage != 0)
                {
                    AnalysisDeviationData data = DeviationData;
                    if (data != null && data.Source != null)
                    {
                        double length = samplingPercentage * data.SourceDiameter;
                        SetSamplingLength(length, false);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// This mirrors SetSamplingPercentage. The switch to Length mode happens only when the
        /// data's SamplingLength is non-zero after the length command has run.
        /// </summary>
        private void SetSamplingLength(double length, bool execute)
        {
            for (; ; )
            {
                if (this.samplingLength != length)
                {
                    this.samplingLength = length;
                    UpdateSamplingLengthTextBoxItem();
                    if (execute)
                    {
                        DeviationSamplingLengthCommand command = new DeviationSamplingLengthCommand(length, false);
                        Execute(command);

                        if (DeviationData.SamplingLength != 0 && DeviationData.SamplingMode != AnalysisDeviationSamplingMode.Length)
                        {
                            DeviationSamplingModeCommand modeCommand = new DeviationSamplingModeCommand(AnalysisDeviationSamplingMode.Length, DeviationData.SamplingMode, true);
                            Execute(modeCommand);
                        }
                    }
                }
                else
                {
                    UpdateSampleLengthCheckBoxItem();
                }
                return;
            }
        }

        /// <summary>
        /// Rewrites the length box in the window's current units under its ignore flag. The text is
        /// parsed back into samplingLengthScreen so that later input is compared with what is
        /// shown; zero shows as empty text.
        /// </summary>
        private void UpdateSamplingLengthTextBoxItem()
        {
            for (; ; )
            {
                this.ignoreSampleLengthTextBoxItemTextChanged = true;
                if (samplingLength == 0)
                {
                    sampleLengthTextBoxItem.Text = string.Empty;
                    samplingLengthScreen = 0;
                }
                else
                {
                    IUnits units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                    sampleLengthTextBoxItem.Text = OblaLio.Numeric.Length.Format(samplingLength, units, false);
                    OblaLio.Numeric.Length.Parse(sampleLengthTextBoxItem.Text, units, out samplingLengthScreen);
                }
                this.ignoreSampleLengthTextBoxItemTextChanged = false;
                UpdateSampleLengthCheckBoxItem();
                return;
            }
        }

        /// <summary>
        /// In Percentage mode with a source, the length is recomputed from the panel's percentage
        /// and stored in both the field and the data, and the text box is refreshed.
        /// </summary>
        private void CheckUpdateSamplingLength(AnalysisDeviationData data)
        {
            for (; ; )
            {
                if (data.SamplingMode == AnalysisDeviationSamplingMode.Percentage && data.Source != null)
                {
                    double length = samplingPercentage * data.SourceDiameter;
                    if (length != samplingLength)
                    {
                        data.SamplingLength = samplingLength = length;
                        UpdateSamplingLengthTextBoxItem();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// The Body box is disabled only when the data exists, is non-empty and has no Source.
        /// </summary>
        private void UpdateSampleBodyCheckBoxItem()
        {
            for (; ; )
            {
                AnalysisDeviationData data = DeviationData;

                if (data == null || data.IsEmpty || data.Source != null /* If Source is empty, then we are Reversed i.e. analysing Target. */ )
                    sampleBodyCheckBoxItem.Enabled = true;
                else
                    sampleBodyCheckBoxItem.Enabled = false;

                return;
            }
        }

        /// <summary>
        /// Under the same data condition as the Body box, Length mode can be chosen only once a
        /// non-zero sampling length exists.
        /// </summary>
        private void UpdateSampleLengthCheckBoxItem()
        {
            for (; ; )
            {
                AnalysisDeviationData data = DeviationData;

                if (data == null || data.IsEmpty || data.Source != null)
                    sampleLengthCheckBoxItem.Enabled = samplingLength != 0;
                else
                    sampleLengthCheckBoxItem.Enabled = false;

                return;
            }
        }

        /// <summary>
        /// Percentage mode can be chosen only once a non-zero sampling percentage exists, with the
        /// same data condition as the other boxes.
        /// </summary>
        private void UpdateSamplePercentageCheckBoxItem()
        {
            for (; ; )
            {
                AnalysisDeviationData data = DeviationData;

                if (data == null || data.IsEmpty || data.Source != null)
                    samplePercentageCheckBoxItem.Enabled = samplingPercentage != 0;
                else
                    samplePercentageCheckBoxItem.Enabled = false;

                return;
            }
        }

        /// <summary>
        /// Enter commits the percentage. Escape is swallowed without reverting, so a later loss of
        /// focus still commits the text.
        /// </summary>
        private void samplePercentageTextBoxItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnSamplePercentageTextBoxItemChanged();
                e.SuppressKeyPress = true;

            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }

        }

        private void samplePercentageTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            OnSamplePercentageTextBoxItemChanged();

        }

        /// <summary>
        /// Only text changes made while the box lacks focus, and not made by the panel itself, are
        /// committed here. While the user types, commits come from Enter or from leaving the box.
        /// </summary>
        private void samplePercentageTextBoxItem_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreSamplePercentageTextBoxItemTextChanged && !samplePercentageTextBoxItem.TextBox.Focused)
            {
                OnSamplePercentageTextBoxItemChanged();
            }

        }

        /// <summary>
        /// Enter commits the length; Escape is only suppressed.
        /// </summary>
        private void sampleLengthTextBoxItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnSampleLengthTextBoxItemChanged();
                e.SuppressKeyPress = true;

            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void sampleLengthTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            OnSampleLengthTextBoxItemChanged();
        }

        private void sampleLengthTextBoxItem_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreSampleLengthTextBoxItemTextChanged && !sampleLengthTextBoxItem.TextBox.Focused)
            {
                OnSampleLengthTextBoxItemChanged();
            }
        }

        /// <summary>
        /// Toggles the data's Reverse flag through the swap command, passing the tool's current
        /// context.
        /// </summary>
        private void swapSourceTargetButtonItem_Click(object sender, EventArgs e)
        {
            DeviationSwapSourceTargetCommand.Execute(!DeviationData.Reverse, DeviationTool.CurrentContext);
        }
        #endregion

        #region Show Target

        /// <summary>
        /// Works like the transparent-target callback: it stores the flag and, for non-empty data
        /// with a tool, reapplies both target appearance flags together.
        /// </summary>
        public void OnDeviationShowTargetChanged(bool show, bool updateControl)
        {
            for (; ; )
            {
                if (updateControl)
                {
                    showTargetCheckBoxItem.Checked = show;
                }

                AnalysisDeviationData data = DeviationData;
                if (data != null)
                {
                    data.ShowTarget = show;
                    if (!data.IsEmpty)
                    {
                        AnalysisDeviationTool tool = DeviationTool;
                        if (tool != null)
                        {
                            tool.UpdateTargetAppearance(data.Target, data.ShowTarget, data.TransparentTarget);
                        }
                    }
                }
                return;
            }

        }

        /// <summary>
        /// The toggle is based on the data's ShowTarget, not on the check box's state.
        /// </summary>
        private void showTargetCheckBoxItem_Click(object sender, EventArgs e)
        {
            DeviationShowTargetCommand.Execute(!DeviationData.ShowTarget, false);
        }

        #endregion

        #region ResizeToFit
        /// <summary>
        /// Refits the four text boxes to the panel width, falling back to the parent's width while
        /// this panel's width is still zero, and keeps a 25-pixel margin.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            int containerWidth = this.Size.Width;
            if (containerWidth == 0 && this.Parent != null)
                containerWidth = this.Parent.Size.Width;
            containerWidth -= 25;

            if (deviationMinTextBoxItem != null)
                ResizeToFit(containerWidth, this.deviationMinTextBoxItem);

            if (deviationMaxTextBoxItem != null)
                ResizeToFit(containerWidth, this.deviationMaxTextBoxItem);

            if (samplePercentageTextBoxItem != null)
                ResizeToFit(containerWidth, this.samplePercentageTextBoxItem);

            if (sampleLengthTextBoxItem != null)
                ResizeToFit(containerWidth, this.sampleLengthTextBoxItem);
        }

        /// <summary>
        /// The available width is the container width minus the left edge of the box's display
        /// rectangle after shrinking it by 5 horizontally and 3 vertically; the result is clamped
        /// to 25..75. For example, container 175 and Left 10 give Left 15, then 160, clamped to 75.
        /// The size is recalculated only when the width changes.
        /// </summary>
        private void ResizeToFit(int containerWidth, TextBoxItem textBoxItem)
        {
            for (; ; )
            {
                Rectangle displayRect = textBoxItem.DisplayRectangle;
                displayRect.Inflate(-5, -3);
                int newTextWidth = containerWidth - displayRect.Left;
                newTextWidth = System.Math.Max(25, System.Math.Min(75, newTextWidth));
                if (newTextWidth != textBoxItem.TextBoxWidth)
                {
                    textBoxItem.TextBoxWidth = newTextWidth;
                    textBoxItem.RecalcSize();
                }
                return;
            }
        }
        #endregion

        #region IAnalysisFaceCurvatureOptions Members

        /// <summary>
        /// Both curvature flags always read true, and assigned values are discarded.
        /// </summary>
        public bool ShowFaceCurvature { get { return true; } set { } }

        public bool ShowEdgeCurvature { get { return true; } set { } }

        /// <summary>
        /// These face-curvature members return their backing fields; their setters store nothing.
        /// </summary>
        public bool IsDefaultFaceCurvMinColor { get { return isDefaultFaceCurvMinColor; } set { } }

        public Color DefaultFaceCurvMinColor { get { return defaultFaceCurvMinColor; } set { } }

        public Color FaceCurvMinColor { get { return faceCurvMinColor; } set { } }

        public bool IsDefaultFaceCurvMaxColor { get { return isDefaultFaceCurvMaxColor; } set { } }

        public Color DefaultFaceCurvMaxColor { get { return defaultFaceCurvMaxColor; } set { } }

        public Color FaceCurvMaxColor { get { return faceCurvMaxColor; } set { } }

        #endregion

        #region IAnalysisEdgeCurvatureOptions Members

        /// <summary>
        /// Returns the stored density; the setter ignores assigned values.
        /// </summary>
        public int EdgeCurvatureDensity { get { return edgeCurvatureDensity; } set { } }

        #endregion

        #region IAnalysisEdgeCurvatureOptions Members

        /// <summary>
        /// Returns the stored scale; the setter ignores assigned values.
        /// </summary>
        public double EdgeCurvatureScale { get { return edgeCurvatureScale; } set { } }


        #endregion

        #region IAnalysisDihedralOptions Members

        /// <summary>
        /// This read-only property exposes edgeDihedralScale.
        /// </summary>
        public double EdgeDihedralScale { get { return edgeDihedralScale; } }


        #endregion

        #region IAnalysisDraftOptions Members

        /// <summary>
        /// These read-only properties return their backing fields unchanged; nothing in these
        /// members validates or converts the values.
        /// </summary>
        public int EdgeDihedralDensity { get { return edgeDihedralDensity; } }

        public bool DraftDirectionBoth
        {
            get { return draftDirectionBoth; }
        }

        public double DraftDirectionAngle
        {
            get { return draftDirectionAngle; }
        }

        public float DraftColorTransition
        {
            get { return draftColorTransition; }
        }

        public bool ComputeDraftCurves
        {
            get { return computeDraftCurves; }
        }

        public bool IsDefaultDraftPositiveColor
        {
            get { return isDefaultDraftPositiveColor; }
        }

        public Color DefaultDraftPositiveColor
        {
            get { return defaultDraftPositiveColor; }
        }

        public Color DraftPositiveColor
        {
            get { return draftPositiveColor; }
        }

        public bool IsDefaultDraftNegativeColor
        {
            get { return isDefaultDraftNegativeColor; }
        }

        public Color DefaultDraftNegativeColor
        {
            get { return defaultDraftNegativeColor; }
        }

        #endregion
    }
}
