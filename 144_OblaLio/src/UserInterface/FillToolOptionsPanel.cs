/*
 * A DotNetBar options panel for a fill tool that holds two sets of settings: a UV scale slider and
 * a deviation display. The slider rescales UVscale from a baseline captured at mouse-down, then
 * redraws every scene in the active interaction window. For the deviation display, a colour picker
 * recolours the preview images, and a text box switches between a manually entered deviation and
 * an estimated one that the host sets. deviation, estimatedDeviation and useEstimatedDeviation are
 * shared by the property setters and the text box handlers, and -2 marks "no value". Listeners
 * learn of changes through the three public events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class FillToolOptionsPanel : BaseToolOptionsPanel, IFillToolOptionsPanel
    {
        public FillToolOptionsPanel()
        {
            InitializeComponent();
        }

        #region declare variable

        Color deviationColor;
        Color defaultDeviationColor;
        /// <summary>
        /// True only while the popup handler pushes deviationColor into the picker, so the
        /// resulting SelectedColorChanged callback is ignored.
        /// </summary>
        bool deviationColorPickerDropDownPopupOpen;
        bool isDefaultDeviationColor;
        Image deviationColorDropDownImage;
        Image defaultDeviationColorDropDownImage;
        Image deviationGradientImage;
        /// <summary>
        /// Both values use -2 for "none"; estimatedDeviation counts as present only when it is
        /// &gt;= 0.
        /// </summary>
        double deviation;
        double estimatedDeviation;
        bool useEstimatedDeviation;

        /// <summary>
        /// _UVscale is the live scale read by renderers; uvScale is the baseline from the last
        /// mouse-down on the slider.
        /// </summary>
        float _UVscale;
        double uvScale;

        #endregion

        #region public member
        public float UVscale
        {
            get { return _UVscale; }
            set { _UVscale = value; }
        }

        internal SliderDropDownButton UVScaleDropButtonItem
        {
            get { return uvScaleDropButtonItem; }
        }

        private void UvScaleDropButtonItem_MouseDown(object sender, MouseEventArgs e)
        {
            // Capturing the baseline here makes every later slider change scale from the value at
            // drag start, so repeated change events do not compound.
            uvScale = UVscale;
        }

        private void UvScaleDropButtonItem_OnValueChanging(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // A slider value of zero triggers no update, so the scale keeps its last computed
            // value.
            if (uvScaleDropButtonItem.Value != 0 && window != null)
                UpdateUVScale(window);
        }

        private void UvScaleDropButtonItem_OnValueChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (uvScaleDropButtonItem.Value != 0 && window != null)
                UpdateUVScale(window);
        }

        void UpdateUVScale(IInteractionWindow window)
        {
            // The mapping is reciprocal about zero: v=200 gives 1/(1+1)=0.5, v=-200 gives 1+1=2,
            // and v=100 gives about 0.667 against 1.5 for v=-100. Positive values shrink the scale
            // and negative values enlarge it.
            double scale = 0;
            if (uvScaleDropButtonItem.Value > 0)
            {
                scale = 1.0 / (1 + uvScaleDropButtonItem.Value / 200.0);
            }
            else
            {
                scale = 1.0 - uvScaleDropButtonItem.Value / 200.0;
            }
            UVscale = (float)(uvScale * scale);
            // Every scene is redrawn so the new UV scale is visible at once.
            window.UpdateScenes(UpdateSceneType.All, false, false);
        }

        public double Deviation
        {
            get { return deviation; }
        }

        public bool UseEstimatedDeviation
        {
            get { return useEstimatedDeviation; }
        }

        public double EstimatedDeviation
        {
            get
            {
                return estimatedDeviation;
            }
            set
            {
                // The value is round-tripped through text formatting, so the stored estimate
                // equals exactly what the text box would show. OnDeviationTextBoxItemChanged can
                // then compare typed input against it with ==. If parsing fails, the assignment is
                // dropped.
                string text = Length.Format(value, Units.Default, false);
                double newDeviation;
                if (Length.Parse(text, Units.Default, out newDeviation))
                {
                    if (estimatedDeviation != newDeviation)
                    {
                        estimatedDeviation = newDeviation;
                        // The text box is overwritten only in estimated mode, so a manual value
                        // the user typed stays visible.
                        if (useEstimatedDeviation)
                            deviationTextBoxItem.TextBox.Text = text;
                    }
                }
            }
        }

        public Color DeviationColor
        {
            // After the default button is used, deviationColor is Color.Empty and the default
            // colour is reported instead.
            get { return isDefaultDeviationColor ? defaultDeviationColor : deviationColor; }
        }

        /// <summary>
        /// The panel is shown as the tool's own options panel, not in the dynamic panel; enabling
        /// starts it with no deviation estimate.
        /// </summary>
        public void Initialize(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                CleanUpDeviationGui();
        }

        public void CleanUpDeviationGui()
        {
            // Clearing the estimate to -2 also stops an empty text box from being refilled until a
            // new estimate arrives.
            estimatedDeviation = -2;
            if (useEstimatedDeviation)
            {
                deviationTextBoxItem.TextBox.Text = string.Empty;
                estimatedDeviationLabelItem.Visible = true;
            }
        }

        public void UpdateDeviationGui(bool enabled, bool show)
        {
            showUVgridCheckBoxItem.Enabled = enabled;
            // The scale slider needs both the enabled state and a checked UV grid box.
            uvScaleDropButtonItem.Enabled = enabled && showUVgridCheckBoxItem.Checked;

            showDeviationCheckBoxItem.Enabled = enabled;
            // The show-deviation checkbox follows only enabled, while the colour, scale and text
            // items need both enabled and show.
            enabled &= show;
            deviationColorLabelItem.Enabled = enabled;
            deviationColorPickerDropDown.Enabled = enabled;
            deviationScaleLabelItem.Enabled = enabled;
            deviationZeroLabelItem.Enabled = enabled;
            deviationGradientLabelItem.Enabled = enabled;
            deviationTextBoxItem.Enabled = enabled;
            estimatedDeviationLabelItem.Enabled = enabled;
        }

        /// <summary>
        /// Paints the given image in place with a solid colour and a grey border. It then builds a
        /// fresh copy of deviationGradientImage shaded from transparent to the colour and puts that
        /// copy on the gradient label. The replaced label image is disposed unless it is the
        /// template itself, which must stay alive for later copies.
        /// </summary>
        void UpdateImage(Image image, Color color)
        {
            using (Graphics graphics = Graphics.FromImage(image))
                using (SolidBrush brush = new SolidBrush(color))
                    using (Pen pen = new Pen(Color.DarkGray))
                    {
                        graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                        graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                    }
            Image bitmap = new Bitmap(deviationGradientImage);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                using (Brush brush = new LinearGradientBrush(rect, Color.Empty, color, LinearGradientMode.Horizontal))
                    using (Pen pen = new Pen(Color.DarkGray))
                    {
                        graphics.FillRectangle(brush, rect);
                        graphics.DrawRectangle(pen, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                    }
            }
            Image previousImage = deviationGradientLabelItem.Image;
            deviationGradientLabelItem.Image = bitmap;
            if (previousImage != null && previousImage != deviationGradientImage)
                previousImage.Dispose();
        }

        #region Event Handers
        public event EventHandler OnDeviationColorChanged;
        public event EventHandler OnDeviationColorDefaultButtonClick;
        public event EventHandler OnDeviationChanged;

        private void deviationColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ColorPickerDropDownEx colorPickerDropDown = sender as ColorPickerDropDownEx;
            deviationColorPickerDropDownPopupOpen = true;
            colorPickerDropDown.SelectedColor = deviationColor;
            deviationColorPickerDropDownPopupOpen = false;
        }

        private void deviationColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (!deviationColorPickerDropDownPopupOpen)
            {
                ColorPickerDropDownEx colorPickerDropDown = sender as ColorPickerDropDownEx;
                deviationColor = colorPickerDropDown.SelectedColor;
                isDefaultDeviationColor = false;
                UpdateImage(deviationColorDropDownImage, deviationColor);
                // Reassigning the image makes the picker show the repainted swatch.
                deviationColorPickerDropDown.Image = deviationColorDropDownImage;
                colorPickerDropDown.ClosePopup();
                if (OnDeviationColorChanged != null)
                    OnDeviationColorChanged(this, EventArgs.Empty);
            }
        }

        private void deviationColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            // Unlike a chosen colour, the default case repaints whatever image the picker
            // currently shows, using defaultDeviationColor.
            deviationColor = Color.Empty;
            isDefaultDeviationColor = true;
            UpdateImage(deviationColorPickerDropDown.Image, defaultDeviationColor);
            if (OnDeviationColorDefaultButtonClick != null)
                OnDeviationColorDefaultButtonClick(this, EventArgs.Empty);
        }

        private void deviationTextBoxItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the text the same way leaving the box does.
            if (e.KeyChar == '\r')
                OnDeviationTextBoxItemChanged(sender as TextBox);
        }

        private void deviationTextBoxItem_LostFocus(object sender, EventArgs e)
        {
            OnDeviationTextBoxItemChanged(sender as TextBox);
        }

        /// <summary>
        /// Three cases apply. Input equal to the estimate switches to estimated mode. Other valid
        /// input that differs from the current manual value becomes the manual deviation. Empty or
        /// unparsable input falls back to the estimate. For example, with an estimate of 5: typing
        /// 5 selects estimated mode, typing 7 sets deviation to 7 in manual mode, and clearing the
        /// box restores the text 5.
        /// </summary>
        private void OnDeviationTextBoxItemChanged(TextBox textBox)
        {
            string text = textBox.Text;
            double newDeviation;
            if (text.Length > 0 && Length.Parse(text, Units.Default, out newDeviation))
            {
                // The event fires only when the mode actually changes; retyping the estimate in
                // estimated mode is silent.
                if (newDeviation == estimatedDeviation)
                {
                    //When it is mainvalue, and then switch to estimated, which be manually input
                    if (!useEstimatedDeviation)
                    {
                        useEstimatedDeviation = true;
                        estimatedDeviationLabelItem.Visible = true;
                        Refresh();
                        if (OnDeviationChanged != null)
                            OnDeviationChanged(this, EventArgs.Empty);
                    }
                }
                else if (deviation != newDeviation)
                {
                    deviation = newDeviation;
                    // Listeners run after the flag and label change below, so they see manual mode.
                    useEstimatedDeviation = false;
                    estimatedDeviationLabelItem.Visible = false;
                    Refresh();
                    if (OnDeviationChanged != null)
                        OnDeviationChanged(this, EventArgs.Empty);
                }
            }
            else
            {
                useEstimatedDeviation = true;
                estimatedDeviationLabelItem.Visible = true;
                Refresh();
                // With no estimate (-2), the box is left empty, and neither the event nor the
                // reset of deviation happens.
                if (estimatedDeviation >= 0)
                {
                    textBox.Text = Length.Format(estimatedDeviation, Units.Default, false);
                    // The -2 check makes the event fire once per fallback. Listeners run before
                    // deviation is reset, so during the event they still see the old manual value
                    // alongside useEstimatedDeviation set to true.
                    if (deviation != -2)
                    {
                        if (OnDeviationChanged != null)
                            OnDeviationChanged(this, EventArgs.Empty);
                        deviation = -2;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Auto generated code
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one explorer bar group whose rows appear in this order: the two radio-style blend
        /// options, the UV grid checkbox with its scale slider, the show-deviation checkbox, the
        /// colour picker row and the deviation scale row. Text and layout come from the resource
        /// file. Only the colour picker's three events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillToolOptionsPanel));
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.combineGeneralGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.patchBlendCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.extendBlendCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.showUVgridCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.uvScaleDropButtonItem = new OblaLio.UserInterface.SliderDropDownButton();
            this.showDeviationCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.deviationColorLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.deviationColorPickerDropDown = new OblaLio.UserInterface.ColorPickerDropDownEx();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem5 = new DevComponents.DotNetBar.LabelItem();
            this.deviationScaleLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.deviationZeroLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.deviationGradientLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.deviationTextBoxItem = new DevComponents.DotNetBar.TextBoxItem();
            this.estimatedDeviationLabelItem = new DevComponents.DotNetBar.LabelItem();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // explorerBar1
            // 
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.explorerBar1, "explorerBar1");
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.combineGeneralGroupItem});
            this.explorerBar1.Images = null;
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.AdvancedTaskView;
            this.explorerBar1.ThemeAware = true;
            // 
            // combineGeneralGroupItem
            // 
            this.combineGeneralGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            this.combineGeneralGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.combineGeneralGroupItem.BackStyle.BorderBottomWidth = 1;
            this.combineGeneralGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.combineGeneralGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.combineGeneralGroupItem.BackStyle.BorderLeftWidth = 1;
            this.combineGeneralGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.combineGeneralGroupItem.BackStyle.BorderRightWidth = 1;
            this.combineGeneralGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.combineGeneralGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.combineGeneralGroupItem.ExpandBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(97)))), ((int)(((byte)(196)))));
            this.combineGeneralGroupItem.ExpandBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(168)))), ((int)(((byte)(229)))));
            this.combineGeneralGroupItem.Expanded = true;
            this.combineGeneralGroupItem.ExpandForeColor = System.Drawing.Color.White;
            this.combineGeneralGroupItem.ExpandHotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(97)))), ((int)(((byte)(196)))));
            this.combineGeneralGroupItem.ExpandHotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(168)))), ((int)(((byte)(229)))));
            this.combineGeneralGroupItem.ExpandHotForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            this.combineGeneralGroupItem.Image = global::OblaLio.Properties.ImageResources.ToolOptionsHeader16;
            this.combineGeneralGroupItem.Name = "combineGeneralGroupItem";
            this.combineGeneralGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3,
            this.itemContainer7,
            this.itemContainer1,
            this.itemContainer2,
            this.itemContainer4,
            this.itemContainer6});
            resources.ApplyResources(this.combineGeneralGroupItem, "combineGeneralGroupItem");
            this.combineGeneralGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(181)))));
            this.combineGeneralGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(93)))), ((int)(((byte)(206)))));
            this.combineGeneralGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.combineGeneralGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.combineGeneralGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.combineGeneralGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.combineGeneralGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.combineGeneralGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(181)))));
            this.combineGeneralGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(93)))), ((int)(((byte)(206)))));
            this.combineGeneralGroupItem.TitleStyle.CornerDiameter = 3;
            this.combineGeneralGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.combineGeneralGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.combineGeneralGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.combineGeneralGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.combineGeneralGroupItem.XPSpecialGroup = true;
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.extendBlendCheckBoxItem});
            this.itemContainer3.ThemeAware = true;
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.patchBlendCheckBoxItem});
            this.itemContainer7.ThemeAware = true;
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // extendBlendCheckBoxItem
            // 
            this.extendBlendCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.extendBlendCheckBoxItem.Name = "extendBlendCheckBoxItem";
            resources.ApplyResources(this.extendBlendCheckBoxItem, "extendBlendCheckBoxItem");
            this.extendBlendCheckBoxItem.ThemeAware = true;
            // 
            // patchBlendCheckBoxItem
            // 
            this.patchBlendCheckBoxItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.patchBlendCheckBoxItem.Name = "patchBlendCheckBoxItem";
            resources.ApplyResources(this.patchBlendCheckBoxItem, "patchBlendCheckBoxItem");
            this.patchBlendCheckBoxItem.ThemeAware = true;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.showUVgridCheckBoxItem,
            this.uvScaleDropButtonItem});
            this.itemContainer1.ThemeAware = true;
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.showDeviationCheckBoxItem});
            this.itemContainer2.ThemeAware = true;
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.ThemeAware = true;
            this.labelItem1.Width = 15;
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.ThemeAware = true;
            this.labelItem2.Width = 15;
            // 
            // showUVgridCheckBoxItem
            // 
            this.showUVgridCheckBoxItem.Name = "showUVgridCheckBoxItem";
            resources.ApplyResources(this.showUVgridCheckBoxItem, "showUVgridCheckBoxItem");
            this.showUVgridCheckBoxItem.ThemeAware = true;
            // 
            // uvScaleDropButtonItem
            //             
            this.uvScaleDropButtonItem.CanExtend = true;
            this.uvScaleDropButtonItem.Image = global::OblaLio.Properties.ImageResources.dropdown;
            this.uvScaleDropButtonItem.Name = "uvScaleDropButtonItem";
            resources.ApplyResources(this.uvScaleDropButtonItem, "uvScaleDropButtonItem");
            this.uvScaleDropButtonItem.ThemeAware = true;
            this.uvScaleDropButtonItem.Value = 0;
            // 
            // showDeviationCheckBoxItem
            // 
            this.showDeviationCheckBoxItem.Name = "showDeviationCheckBoxItem";
            resources.ApplyResources(this.showDeviationCheckBoxItem, "showDeviationCheckBoxItem");
            this.showDeviationCheckBoxItem.ThemeAware = true;
            // 
            // itemContainer4
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3,
            this.deviationColorLabelItem,
            this.deviationColorPickerDropDown});
            this.itemContainer4.ThemeAware = true;
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem3
            // 
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.ThemeAware = true;
            this.labelItem3.Width = 30;
            // 
            // deviationColorLabelItem
            // 
            this.deviationColorLabelItem.Name = "deviationColorLabelItem";
            this.deviationColorLabelItem.PaddingLeft = 3;
            this.deviationColorLabelItem.PaddingTop = -1;
            resources.ApplyResources(this.deviationColorLabelItem, "deviationColorLabelItem");
            this.deviationColorLabelItem.ThemeAware = true;
            // 
            // deviationColorPickerDropDown
            //             
            this.deviationColorPickerDropDown.Image = global::OblaLio.Properties.ImageResources.Automatic16;
            this.deviationColorPickerDropDown.ImagePaddingVertical = 4;
            this.deviationColorPickerDropDown.Name = "deviationColorPickerDropDown";
            this.deviationColorPickerDropDown.ThemeAware = true;
            this.deviationColorPickerDropDown.OnDefaultButtonClick += new System.EventHandler(this.deviationColorPickerDropDown_OnDefaultButtonClick);
            this.deviationColorPickerDropDown.SelectedColorChanged += new System.EventHandler(this.deviationColorPickerDropDown_SelectedColorChanged);
            this.deviationColorPickerDropDown.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.deviationColorPickerDropDown_PopupOpen);
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem5,
            this.deviationScaleLabelItem,
            this.deviationZeroLabelItem,
            this.deviationGradientLabelItem,
            this.deviationTextBoxItem,
            this.estimatedDeviationLabelItem});
            this.itemContainer6.ThemeAware = true;
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem5
            // 
            this.labelItem5.Name = "labelItem5";
            this.labelItem5.ThemeAware = true;
            this.labelItem5.Width = 30;
            // 
            // deviationScaleLabelItem
            // 
            this.deviationScaleLabelItem.Name = "deviationScaleLabelItem";
            this.deviationScaleLabelItem.PaddingLeft = 3;
            resources.ApplyResources(this.deviationScaleLabelItem, "deviationScaleLabelItem");
            this.deviationScaleLabelItem.ThemeAware = true;
            // 
            // deviationZeroLabelItem
            // 
            this.deviationZeroLabelItem.Name = "deviationZeroLabelItem";
            this.deviationZeroLabelItem.PaddingLeft = 3;
            resources.ApplyResources(this.deviationZeroLabelItem, "deviationZeroLabelItem");
            this.deviationZeroLabelItem.ThemeAware = true;
            // 
            // deviationGradientLabelItem
            // 
            this.deviationGradientLabelItem.Image = global::OblaLio.Properties.ImageResources.DeviationScale;
            this.deviationGradientLabelItem.Name = "deviationGradientLabelItem";
            this.deviationGradientLabelItem.ThemeAware = true;
            // 
            // deviationTextBoxItem
            // 
            this.deviationTextBoxItem.Name = "deviationTextBoxItem";
            this.deviationTextBoxItem.ThemeAware = true;
            this.deviationTextBoxItem.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.deviationTextBoxItem.WatermarkEnabled = false;
            // 
            // estimatedDeviationLabelItem
            // 
            this.estimatedDeviationLabelItem.Name = "estimatedDeviationLabelItem";
            resources.ApplyResources(this.estimatedDeviationLabelItem, "estimatedDeviationLabelItem");
            this.estimatedDeviationLabelItem.ThemeAware = true;
            // 
            // FillToolOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.explorerBar1);
            this.Name = "FillToolOptionsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Properties
        System.ComponentModel.IContainer components;
        ExplorerBar explorerBar1;
        ExplorerBarGroupItem combineGeneralGroupItem;
        CheckBoxItem extendBlendCheckBoxItem;
        CheckBoxItem patchBlendCheckBoxItem;
        ItemContainer itemContainer3;
        ItemContainer itemContainer1;
        ItemContainer itemContainer2;
        LabelItem labelItem1;
        LabelItem labelItem2;
        CheckBoxItem showUVgridCheckBoxItem;
        CheckBoxItem showDeviationCheckBoxItem;
        /// <summary>
        /// This slider's Value drives UpdateUVScale; it starts at 0, which means no rescaling.
        /// </summary>
        SliderDropDownButton uvScaleDropButtonItem;
        ItemContainer itemContainer4;
        LabelItem labelItem3;
        LabelItem deviationColorLabelItem;
        ColorPickerDropDownEx deviationColorPickerDropDown;
        ItemContainer itemContainer6;
        ItemContainer itemContainer7;
        LabelItem labelItem5;
        LabelItem deviationZeroLabelItem;
        LabelItem deviationGradientLabelItem;
        LabelItem deviationScaleLabelItem;
        /// <summary>
        /// The text box holds either the formatted estimate or the user's manual deviation,
        /// depending on useEstimatedDeviation.
        /// </summary>
        TextBoxItem deviationTextBoxItem;
        /// <summary>
        /// The estimated-deviation label is visible exactly while the panel is in estimated mode.
        /// </summary>
        LabelItem estimatedDeviationLabelItem;
        #endregion
    }
}
