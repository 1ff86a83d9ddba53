/*
 * Builds a camera options panel group whose controls show and edit the selected graphics scene of
 * a dock item. Typed width and height values are read as angles in a perspective view or as
 * lengths otherwise. Each is turned into a scale factor relative to the current projection and
 * committed through SetViewProjectionCommand. A slider drag runs in three steps: mouse-down
 * records a starting point, each value-changing event multiplies the scene projection directly,
 * and value-changed commits the resulting projection as a command. The viewport combo lists the
 * visible views of the host window, and a guard flag keeps that refill from being treated as a
 * user choice.
 */
namespace OblaLio
{
    using DevComponents.DotNetBar;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    internal class CameraGeneralOptionsPanelGroup : DynamicToolOptionsPanelGroup
    {
        private ComboInput activeViewPort;
        private ButtonItem identifyViewPort;
        private CheckBoxItem orthoCheckBox;
        private CheckBoxItem perspCheckBox;
        private CameraOptionsDockItem dockItem;
        private TextInput widthTextInput;
        private SliderDropDownButton widthDropDown;
        private TextInput heightTextInput;
        private SliderDropDownButton heightDropDown;
        private ButtonItem flyThrough;
        private ButtonItem showCamera;
        /// <summary>
        /// Cleared just before a typed width or height is committed. While it is false,
        /// UpdateFieldOfView returns without touching the width and height controls.
        /// </summary>
        internal bool updateFieldOfView = true;
        /// <summary>
        /// True only while UpdateViewPorts refills the combo, so the ValueChanged handler ignores
        /// selection changes made by SetItems and SelectedIndex rather than by the user.
        /// </summary>
        private bool ignoreActiveViewPortSelectedIndexChanged;
        /// <summary>
        /// Scene indices as strings, one per visible view, in host-window order. The same list
        /// instance is the combo's item source, so a combo index is also an index into this list.
        /// </summary>
        private List<string> viewPorts;
        /// <summary>
        /// Width slider drag state. In a perspective view it holds the field-of-view angle shown at
        /// mouse-down; otherwise it holds the slider value of the previous step, starting at 0.
        /// </summary>
        private double widthDropDownStart;
        /// <summary>
        /// Same role as widthDropDownStart, for the height slider.
        /// </summary>
        private double heightDropDownStart;

        /// <summary>
        /// The active viewport (with the identify button), the orthographic and perspective choice, the width
        /// and height of the view (each with its slider), and the fly-through and show-camera buttons.
        /// </summary>
        internal CameraGeneralOptionsPanelGroup(CameraOptionsDockItem dockItem)
        {
            this.dockItem = dockItem;
            this.viewPorts = new List<string>();
            // Running position handed to each created input and incremented after use: the
            // viewport combo gets 0, width gets 1 and height gets 2.
            int index = 0;

            ItemContainer viewPortRow = this.CreateItemContainer(eOrientation.Horizontal);
            this.activeViewPort = this.CreateComboInput(viewPortRow.SubItems, () => Resources.CameraOptionsActiveViewport, this.viewPorts, dockItem, index++);
            this.identifyViewPort = this.CreateButton("IdentifyViewPort");
            viewPortRow.SubItems.Add(this.identifyViewPort);
            this.SubItems.Add(viewPortRow);

            ItemContainer projectionRow = this.CreateItemContainer(eOrientation.Horizontal);
            this.orthoCheckBox = this.CreateRadioButton("OrthographicCamera");
            this.perspCheckBox = this.CreateRadioButton("ShadedPerspective");
            // Both radio buttons refresh the width and height text when they become checked. The
            // text is formatted as an angle or a length depending on the projection.
            this.orthoCheckBox.CheckedChanged += (sender, e) => this.orthoCheckBox_CheckedChanged(sender, e);
            this.perspCheckBox.CheckedChanged += (sender, e) => this.perspCheckBox_CheckedChanged(sender, e);
            projectionRow.SubItems.Add(this.orthoCheckBox);
            projectionRow.SubItems.Add(this.perspCheckBox);
            this.SubItems.Add(projectionRow);

            ItemContainer widthRow = this.CreateItemContainer(eOrientation.Horizontal);
            this.widthTextInput = this.CreateTextInput(widthRow.SubItems, OblaLio.UserInterface.OptionValueType.String, () => Resources.CameraOptionsCameraWidth, dockItem, index++);
            this.widthTextInput.GotFocus += this.WidthTextInput_GotFocus;
            this.widthTextInput.LostFocus += this.WidthTextInput_LostFocus;
            this.widthTextInput.OnValueChanged += this.widthTextInput_ValueChanged;
            this.widthDropDown = this.CreateSliderDropdownButton();
            // Mouse-down zeroes the slider and records the drag start. ValueChanging then scales
            // live, and ValueChanged commits the result.
            this.widthDropDown.MouseDown += this.widthDropDown_ValueBeforeChange;
            this.widthDropDown.OnValueChanging += this.widthDropDown_ValueChanging;
            this.widthDropDown.OnValueChanged += this.widthDropDown_ValueChanged;
            widthRow.SubItems.Add(this.widthDropDown);
            this.SubItems.Add(widthRow);

            ItemContainer heightRow = this.CreateItemContainer(eOrientation.Horizontal);
            this.heightTextInput = this.CreateTextInput(heightRow.SubItems, OblaLio.UserInterface.OptionValueType.String, () => Resources.CameraOptionsCameraHeight, dockItem, index++);
            this.heightTextInput.GotFocus += this.HeightTextInput_GotFocus;
            this.heightTextInput.LostFocus += this.HeightTextInput_LostFocus;
            this.heightTextInput.OnValueChanged += this.heightTextInput_ValueChanged;
            this.heightDropDown = this.CreateSliderDropdownButton();
            this.heightDropDown.MouseDown += this.heightDropDown_ValueBeforeChange;
            this.heightDropDown.OnValueChanging += this.heightDropDown_ValueChanging;
            this.heightDropDown.OnValueChanged += this.heightDropDown_ValueChanged;
            heightRow.SubItems.Add(this.heightDropDown);
            this.SubItems.Add(heightRow);

            ItemContainer cameraRow = this.CreateItemContainer(eOrientation.Horizontal);
            this.flyThrough = DynamicControlHelper.CreateButton(dockItem.flyThroughCameraCommand, eButtonStyle.Default);
            this.showCamera = DynamicControlHelper.CreateButton(dockItem.showCameraCommand, eButtonStyle.Default);
            cameraRow.SubItems.Add(this.flyThrough);
            cameraRow.SubItems.Add(this.showCamera);
            this.SubItems.Add(cameraRow);

            // Only events whose source is the viewport combo are acted on; the handler filters the
            // rest.
            this.ValueChanged += this.CameraGeneralOptionsPanelGroup_ValueChanged;
        }

        private void WidthTextInput_GotFocus(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetCameraWidthHasFocus(true, true);
        }

        private void WidthTextInput_LostFocus(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetCameraWidthHasFocus(false, true);
        }

        /// <summary>
        /// Parses the typed width and applies it as a uniform scale on the selected scene's
        /// projection. In a perspective view the text is an angle, clamped to the range
        /// AngleAccuracy to π − AngleAccuracy so the field of view never reaches 0 or π; the box is
        /// rewritten only if clamping changed the value. Otherwise the text is a length in the
        /// default units. Unparsable text is replaced by the scene's current horizontal field of
        /// view.
        /// </summary>
        private void widthTextInput_ValueChanged(object sender, EventArgs e)
        {
            GraphicsScene selectedScene = this.dockItem.SelectedScene;
            if (selectedScene.IsPerspectiveView)
            {
                bool clamped = false;
                double horizontalFov;
                if (!global::OblaLio.Numeric.Angle.Parse(this.widthTextInput.String, out horizontalFov))
                {
                    this.SetTextInputValue(this.widthTextInput, selectedScene.HorizontalFieldOfView);
                }
                else
                {
                    if (horizontalFov < Accuracy.AngleAccuracy)
                    {
                        horizontalFov = Accuracy.AngleAccuracy;
                        clamped = true;
                    }
                    else if (horizontalFov > (Math.PI - Accuracy.AngleAccuracy))
                    {
                        horizontalFov = Math.PI - Accuracy.AngleAccuracy;
                        clamped = true;
                    }
                    if (clamped)
                    {
                        this.SetTextInputValue(this.widthTextInput, horizontalFov);
                    }
                    selectedScene = this.dockItem.SelectedScene;
                    // The target scale is divided by the current projection scale to get a
                    // relative factor, because the factor is multiplied onto the existing
                    // projection rather than replacing it. For example, a target scale of 4 with a
                    // current scale of 2 gives a factor of 2.
                    horizontalFov = selectedScene.GetScaleFromHorizontalFieldOfView(horizontalFov) / selectedScene.Projection.Scale;
                    Matrix projection = Matrix.CreateScale(horizontalFov);
                    // Cleared before the command runs so that UpdateFieldOfView skips rewriting
                    // the box.
                    this.updateFieldOfView = false;
                    SetViewProjectionCommand.Execute(selectedScene, (Matrix)(projection * selectedScene.Projection), false);
                }
            }
            else
            {
                double horizontalDimension;
                if (!global::OblaLio.Numeric.Length.Parse(this.widthTextInput.String, Units.Default, out horizontalDimension))
                {
                    // The fallback is HorizontalFieldOfView formatted as a length, because
                    // SetTextInputValue picks the format from IsPerspectiveView.
                    this.SetTextInputValue(this.widthTextInput, selectedScene.HorizontalFieldOfView);
                }
                else
                {
                    horizontalDimension = selectedScene.GetScaleFromHorizontalFieldOfView(horizontalDimension) / selectedScene.Projection.Scale;
                    Matrix projection = Matrix.CreateScale(horizontalDimension);
                    this.updateFieldOfView = false;
                    SetViewProjectionCommand.Execute(selectedScene, (Matrix)(projection * selectedScene.Projection), false);
                }
            }
        }

        /// <summary>
        /// Stores the numeric value in the input, then replaces the displayed text with that value
        /// formatted for the current view. A perspective view uses the default units' angular
        /// precision, trailing-zero setting and angular units; any other view uses a length in the
        /// default units.
        /// </summary>
        private void SetTextInputValue(TextInput ti, double value)
        {
            ti.SetValue(value);
            global::OblaLio.Numeric.IUnits default1 = Units.Default;
            if (this.dockItem.SelectedScene.IsPerspectiveView)
            {
                ti.SetValue(global::OblaLio.Numeric.Angle.Format(value, default1.LengthProperties.AngularPrecision, default1.LengthProperties.AngularTrailingZeros, (AngularUnits)default1.AngularUnits));
            }
            else
            {
                ti.SetValue(global::OblaLio.Numeric.Length.Format(value, default1, global::OblaLio.Numeric.Length.FormatOptions.Default, false, true));
            }
        }

        /// <summary>
        /// Commits the projection already reached by the live ValueChanging steps by passing the
        /// scene's current projection to SetViewProjectionCommand.
        /// </summary>
        private void widthDropDown_ValueChanged(object sender, EventArgs e)
        {
            SetViewProjectionCommand.Execute(this.dockItem.SelectedScene, this.dockItem.SelectedScene.Projection, false);
        }

        /// <summary>
        /// Runs on mouse-down before a drag. The slider is zeroed so every later value is an offset
        /// from this point.
        /// </summary>
        private void widthDropDown_ValueBeforeChange(object sender, EventArgs e)
        {
            this.widthDropDown.Value = 0;
            if (this.dockItem.SelectedScene.IsPerspectiveView)
            {
                this.widthDropDownStart = this.widthTextInput.Value;
            }
            else
            {
                this.widthDropDownStart = 0.0;
            }
        }

        /// <summary>
        /// Applies one live step of a width-slider drag directly to the scene's Projection, with no
        /// command. In a perspective view the slider value in thousandths is added to the start
        /// angle: start 1.0 rad and value 250 give 1.25 rad, which is clamped as for typed input
        /// and converted to a relative factor. Otherwise only the change since the previous step
        /// counts: start 0 and value 100 give exp(−100/200) ≈ 0.607, then value 150 gives
        /// exp(−50/200) ≈ 0.779. The factors multiply to exp(−value/200), so raising the slider
        /// shrinks the scale.
        /// </summary>
        private void widthDropDown_ValueChanging(object sender, EventArgs e)
        {
            double projectionScale;
            GraphicsScene selectedScene = this.dockItem.SelectedScene;
            if (selectedScene.IsPerspectiveView)
            {
                projectionScale = this.widthDropDownStart + (((double)this.widthDropDown.Value) / 1000.0);
                if (projectionScale < Accuracy.AngleAccuracy)
                {
                    projectionScale = Accuracy.AngleAccuracy;
                }
                else if (projectionScale > (Math.PI - Accuracy.AngleAccuracy))
                {
                    projectionScale = Math.PI - Accuracy.AngleAccuracy;
                }
                projectionScale = selectedScene.GetScaleFromHorizontalFieldOfView(projectionScale) / selectedScene.Projection.Scale;
            }
            else
            {
                projectionScale = this.widthDropDownStart - ((double)this.widthDropDown.Value);
                // Records this step's value so the next step multiplies in only the increment;
                // without it the factors would compound on the whole offset.
                this.widthDropDownStart = (double)this.widthDropDown.Value;
                projectionScale = Math.Exp(projectionScale / 200.0);
            }
            Matrix projection = Matrix.CreateScale(projectionScale);
            selectedScene.Projection = (Matrix)(projection * selectedScene.Projection);
        }

        private void HeightTextInput_GotFocus(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetCameraHeightHasFocus(true, true);
        }

        private void HeightTextInput_LostFocus(object sender, EventArgs e)
        {
            GraphicsSceneContext.SetCameraHeightHasFocus(false, true);
        }

        /// <summary>
        /// Height counterpart of widthTextInput_ValueChanged, with the same parsing, clamping and
        /// fallback. It converts through GetScaleFromVerticalFieldOfView and falls back to
        /// VerticalFieldOfView.
        /// </summary>
        private void heightTextInput_ValueChanged(object sender, EventArgs e)
        {
            GraphicsScene selectedScene = this.dockItem.SelectedScene;
            if (selectedScene.IsPerspectiveView)
            {
                bool clamped = false;
                double verticalFov;
                if (!global::OblaLio.Numeric.Angle.Parse(this.heightTextInput.String, out verticalFov))
                {
                    this.SetTextInputValue(this.heightTextInput, selectedScene.VerticalFieldOfView);
                }
                else
                {
                    if (verticalFov < Accuracy.AngleAccuracy)
                    {
                        verticalFov = Accuracy.AngleAccuracy;
                        clamped = true;
                    }
                    else if (verticalFov > (Math.PI - Accuracy.AngleAccuracy))
                    {
                        verticalFov = Math.PI - Accuracy.AngleAccuracy;
                        clamped = true;
                    }
                    if (clamped)
                    {
                        this.SetTextInputValue(this.heightTextInput, verticalFov);
                    }
                    // Relative factor again: target vertical scale over the current projection
                    // scale.
                    verticalFov = selectedScene.GetScaleFromVerticalFieldOfView(verticalFov) / selectedScene.Projection.Scale;
                    Matrix projection = Matrix.CreateScale(verticalFov);
                    this.updateFieldOfView = false;
                    SetViewProjectionCommand.Execute(selectedScene, (Matrix)(projection * selectedScene.Projection), false);
                }
            }
            else
            {
                double verticalDimension;
                if (!global::OblaLio.Numeric.Length.Parse(this.heightTextInput.String, Units.Default, out verticalDimension))
                {
                    this.SetTextInputValue(this.heightTextInput, selectedScene.VerticalFieldOfView);
                }
                else
                {
                    verticalDimension = selectedScene.GetScaleFromVerticalFieldOfView(verticalDimension) / selectedScene.Projection.Scale;
                    Matrix projection = Matrix.CreateScale(verticalDimension);
                    this.updateFieldOfView = false;
                    SetViewProjectionCommand.Execute(selectedScene, (Matrix)(projection * selectedScene.Projection), false);
                }
            }
        }

        /// <summary>
        /// Commits the height drag the same way widthDropDown_ValueChanged commits the width drag.
        /// </summary>
        private void heightDropDown_ValueChanged(object sender, EventArgs e)
        {
            SetViewProjectionCommand.Execute(this.dockItem.SelectedScene, this.dockItem.SelectedScene.Projection, false);
        }

        /// <summary>
        /// Height counterpart of widthDropDown_ValueBeforeChange: zeroes the slider and records the
        /// drag start.
        /// </summary>
        private void heightDropDown_ValueBeforeChange(object sender, EventArgs e)
        {
            this.heightDropDown.Value = 0;
            if (this.dockItem.SelectedScene.IsPerspectiveView)
            {
                this.heightDropDownStart = this.heightTextInput.Value;
            }
            else
            {
                this.heightDropDownStart = 0.0;
            }
        }

        /// <summary>
        /// Height counterpart of widthDropDown_ValueChanging. It uses the same 1/1000 angle step
        /// and exp(−Δ/200) factor, with the vertical field-of-view conversion.
        /// </summary>
        private void heightDropDown_ValueChanging(object sender, EventArgs e)
        {
            double projectionScale;
            GraphicsScene selectedScene = this.dockItem.SelectedScene;
            if (selectedScene.IsPerspectiveView)
            {
                projectionScale = this.heightDropDownStart + (((double)this.heightDropDown.Value) / 1000.0);
                if (projectionScale < Accuracy.AngleAccuracy)
                {
                    projectionScale = Accuracy.AngleAccuracy;
                }
                else if (projectionScale > (Math.PI - Accuracy.AngleAccuracy))
                {
                    projectionScale = Math.PI - Accuracy.AngleAccuracy;
                }
                projectionScale = selectedScene.GetScaleFromVerticalFieldOfView(projectionScale) / selectedScene.Projection.Scale;
            }
            else
            {
                projectionScale = this.heightDropDownStart - ((double)this.heightDropDown.Value);
                // Records this step's value so only the next increment is applied.
                this.heightDropDownStart = (double)this.heightDropDown.Value;
                projectionScale = Math.Exp(projectionScale / 200.0);
            }
            Matrix projection = Matrix.CreateScale(projectionScale);
            selectedScene.Projection = (Matrix)(projection * selectedScene.Projection);
        }

        /// <summary>
        /// Acts only on a user change of the viewport combo. The guard flag must be clear, a scene
        /// must be selected and an entry must be chosen; a SelectedIndex of −1 would make the
        /// viewPorts lookup fail.
        /// </summary>
        private void CameraGeneralOptionsPanelGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
        {
            if (((e.Source == this.activeViewPort) && !this.ignoreActiveViewPortSelectedIndexChanged) && ((this.dockItem.SelectedScene != null) && (this.activeViewPort.SelectedIndex >= 0)))
            {
                this.OnActiveViewPortValueChanged();
            }
        }

        /// <summary>
        /// Finds the view in the host window whose SceneIndex text equals the chosen combo entry
        /// and selects it. If no view matches, selectedView stays null and null is passed to
        /// SetSelectedView.
        /// </summary>
        private void OnActiveViewPortValueChanged()
        {
            GraphicsWindow hostWindow = (GraphicsWindow)this.dockItem.SelectedScene.HostWindow;
            GraphicsScene selectedView = null;
            foreach (GraphicsScene scene in hostWindow.Views)
            {
                if (scene.SceneIndex.ToString() == this.viewPorts[this.activeViewPort.SelectedIndex])
                {
                    selectedView = scene;
                    break;
                }
            }
            hostWindow.SetSelectedView(selectedView, true);
        }

        /// <summary>
        /// Rebuilds the viewport list because showing or hiding views changes the combo entries.
        /// </summary>
        internal void OnViewArrangementChanged()
        {
            this.UpdateViewPorts();
        }

        /// <summary>
        /// Refreshes width and height from the selected scene unless updateFieldOfView is false.
        /// With no scene, both pairs of controls are cleared and disabled. Unlike
        /// OnSelectedViewChanged, this method does not test for an IDrawingWindow host.
        /// </summary>
        internal void UpdateFieldOfView()
        {
            if (this.updateFieldOfView)
            {
                if (this.dockItem.SelectedScene == null)
                {
                    this.widthTextInput.ClearValue();
                    this.widthTextInput.Enabled = false;
                    this.widthDropDown.Enabled = false;
                    this.heightTextInput.ClearValue();
                    this.heightTextInput.Enabled = false;
                    this.heightDropDown.Enabled = false;
                }
                else
                {
                    this.widthTextInput.Enabled = true;
                    this.widthDropDown.Enabled = true;
                    this.SetTextInputValue(this.widthTextInput, this.dockItem.SelectedScene.HorizontalFieldOfView);
                    this.heightTextInput.Enabled = true;
                    this.heightDropDown.Enabled = true;
                    this.SetTextInputValue(this.heightTextInput, this.dockItem.SelectedScene.VerticalFieldOfView);
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo from the visible views and preselects the entry of the host window's
        /// selected view. For example, views 0 (visible), 1 (hidden) and 2 (visible, selected) give
        /// entries "0" and "2" with selected index 1. The guard flag is held for the whole rebuild.
        /// </summary>
        internal void UpdateViewPorts()
        {
            this.ignoreActiveViewPortSelectedIndexChanged = true;
            this.viewPorts.Clear();
            if (this.dockItem.SelectedScene == null)
            {
                this.activeViewPort.SetItems(this.viewPorts, null);
                this.activeViewPort.Enabled = false;
            }
            else
            {
                // Despite its name, holds the position of the selected view within viewPorts, or
                // −1 when that view is hidden or absent, in which case SelectedIndex is not set.
                int visibleViewCount = -1;
                GraphicsWindow window = (GraphicsWindow)this.dockItem.SelectedScene.HostWindow;
                foreach (GraphicsScene scene in window.Views)
                {
                    if (scene.Visible)
                    {
                        this.viewPorts.Add(scene.SceneIndex.ToString());
                        if (scene == window.SelectedView)
                        {
                            visibleViewCount = this.viewPorts.Count - 1;
                        }
                    }
                }
                this.activeViewPort.SetItems(this.viewPorts, null);
                if (visibleViewCount > -1)
                {
                    this.activeViewPort.SelectedIndex = visibleViewCount;
                }
                this.activeViewPort.Enabled = true;
            }
            this.ignoreActiveViewPortSelectedIndexChanged = false;
        }

        /// <summary>
        /// Brings the whole panel in line with a newly selected view. It refills the viewport
        /// combo, refreshes or disables the width and height controls, then sets the checked state
        /// of the show-camera and fly-through commands. The inputs are disabled and both commands
        /// unchecked when there is no scene or the host is an IDrawingWindow.
        /// </summary>
        internal void OnSelectedViewChanged()
        {
            this.UpdateViewPorts();
            if ((this.dockItem.SelectedScene == null) || (this.dockItem.SelectedScene.HostWindow is IDrawingWindow))
            {
                this.widthTextInput.ClearValue();
                this.widthTextInput.Enabled = false;
                this.widthDropDown.Enabled = false;
                this.heightTextInput.ClearValue();
                this.heightTextInput.Enabled = false;
                this.heightDropDown.Enabled = false;
            }
            else
            {
                this.widthTextInput.Enabled = true;
                this.widthDropDown.Enabled = true;
                this.SetTextInputValue(this.widthTextInput, this.dockItem.SelectedScene.HorizontalFieldOfView);
                this.heightTextInput.Enabled = true;
                this.heightDropDown.Enabled = true;
                this.SetTextInputValue(this.heightTextInput, this.dockItem.SelectedScene.VerticalFieldOfView);
            }
            if ((this.dockItem.SelectedScene == null) || (this.dockItem.SelectedScene.HostWindow is IDrawingWindow))
            {
                this.dockItem.showCameraCommand.Checked = false;
                this.dockItem.flyThroughCameraCommand.Checked = false;
            }
            else
            {
                GraphicsScene camera = null;
                // Every host reaching this branch is cast to DesignWindow, so any non-drawing host
                // that reaches it must be one.
                DesignWindow window = (DesignWindow)this.dockItem.SelectedScene.HostWindow;
                foreach (GraphicsScene scene in window.Scenes)
                {
                    // Show-camera is checked when some scene in the window uses the selected view
                    // as its CameraScene; the loop stops at the first match.
                    if (scene.CameraScene == window.SelectedView)
                    {
                        camera = scene;
                        break;
                    }
                }
                this.dockItem.showCameraCommand.Checked = camera != null;
                // Fly-through simply mirrors the scene's FlyThrough flag.
                this.dockItem.flyThroughCameraCommand.Checked = this.dockItem.SelectedScene.FlyThrough;
            }
        }

        /// <summary>
        /// When orthographic becomes checked, re-enables the width controls and rewrites both boxes
        /// so their text matches the scene's current IsPerspectiveView state. Unchecking does
        /// nothing.
        /// </summary>
        private void orthoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.orthoCheckBox.Checked && (this.dockItem.SelectedScene != null))
            {
                this.widthTextInput.Enabled = true;
                this.widthDropDown.Enabled = true;
                this.SetTextInputValue(this.widthTextInput, this.dockItem.SelectedScene.HorizontalFieldOfView);
                this.SetTextInputValue(this.heightTextInput, this.dockItem.SelectedScene.VerticalFieldOfView);
            }
        }

        /// <summary>
        /// Perspective counterpart of orthoCheckBox_CheckedChanged; acts only when the button
        /// becomes checked and a scene is selected.
        /// </summary>
        private void perspCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.perspCheckBox.Checked && (this.dockItem.SelectedScene != null))
            {
                this.widthTextInput.Enabled = true;
                this.widthDropDown.Enabled = true;
                this.SetTextInputValue(this.widthTextInput, this.dockItem.SelectedScene.HorizontalFieldOfView);
                this.SetTextInputValue(this.heightTextInput, this.dockItem.SelectedScene.VerticalFieldOfView);
            }
        }

        /// <summary>
        /// Header title of the group, read from resources each time it is requested.
        /// </summary>
        protected override string HeaderText =>
            Resources.CameraOptionsGeneral;

        protected override Image HeaderImage =>
            ImageResources.ToolOptionsHeader16;
    }
}
