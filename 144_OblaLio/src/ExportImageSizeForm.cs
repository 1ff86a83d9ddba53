/*
 * Lets the user pick an export image size through three linked NumericUpDown fields: width, height
 * and percent of the source view size. Editing any one field recomputes the other two so the
 * view's aspect ratio is kept, with width and height rounded to whole pixels. Each field is
 * handled the same way: KeyUp parses the typed text on each key release, while ValueChanged and
 * Leave commit the control's Value. The updating flags are raised around every assignment the code
 * makes, so the resulting ValueChanged events do not feed back into the handlers. ImageSize
 * returns the last accepted width and height.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Dialog for choosing the size of an exported image.
    /// </summary>
    public class ExportImageSizeForm : UIBaseForm
    {
        /// <summary>
        /// width and height are the size that 100 percent stands for; both pixel limits are 16384.
        /// </summary>
        private readonly int width, height, maxWidth, maxHeight;
        private readonly double minPercent, maxPercent;
        /// <summary>
        /// The previous values are the last accepted ones; the handlers compare against them to
        /// detect a real change, and fall back to them when an input rounds below one.
        /// </summary>
        private double previousPercent;
        private int newWidth, previousWidth, newHeight, previousHeight;
        /// <summary>
        /// Each flag is true only while code itself sets the matching control, so that control's
        /// ValueChanged handler ignores the event.
        /// </summary>
        private bool updatingWidth, updatingHeight, updatingPercent;

        /// <summary>
        /// imageSize is the size chosen so far; viewSize is the source size that 100 percent
        /// stands for.
        /// </summary>
        public ExportImageSizeForm(System.Drawing.Size imageSize, System.Drawing.Size viewSize)
        {
            InitializeComponent();

            width = viewSize.Width;
            height = viewSize.Height;
            maxWidth = maxHeight = 16384;
            // minPercent is the smallest scale that keeps both sides at least one pixel, and
            // maxPercent is the largest that keeps both within the limits. For an 800 by 200 view,
            // min is 100 * max(1/800, 1/200) = 0.5 and max is 100 * min(20.48, 81.92) = 2048. Both
            // view dimensions must be positive: a zero makes a limit infinite, and the decimal
            // cast below then throws.
            minPercent = 100.0 * Math.Max(1.0 / width, 1.0 / height);
            maxPercent = 100.0 * Math.Min((double)maxWidth / width, (double)maxHeight / height);

            // The limits are set before any Value, because NumericUpDown throws when Value falls
            // outside Minimum and Maximum; imageSize must therefore fit those limits too.
            widthNumericUpDown.Maximum = maxWidth;
            heightNumericUpDown.Maximum = maxHeight;
            percentNumericUpDown.Minimum = (decimal)minPercent;
            percentNumericUpDown.Maximum = (decimal)maxPercent;

            previousWidth = newWidth = imageSize.Width;
            previousHeight = newHeight = imageSize.Height;
            updatingWidth = true;
            widthNumericUpDown.Value = newWidth;
            updatingWidth = false;
            updatingHeight = true;
            heightNumericUpDown.Value = newHeight;
            updatingHeight = false;
            UpdatePercent();
            // Taken back from the control, so a later commit of the unchanged percent field
            // compares equal and triggers no recompute.
            previousPercent = (double)percentNumericUpDown.Value;
        }

        /// <summary>
        /// Gets the new image size.
        /// </summary>

        public System.Drawing.Size ImageSize
        {
            get { return new System.Drawing.Size(newWidth, newHeight); }
        }

        private void widthNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            OnWidthChanged(true);
        }

        private void widthNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if(!updatingWidth)
                OnWidthChanged(false);
        }

        /// <summary>
        /// With parse true (from KeyUp), the typed text is checked while the user is editing, and
        /// text outside 0 to maxWidth is ignored; otherwise the control's Value is used. The width
        /// is rounded half up, so 399.6 gives 400. For an 800 by 200 view, the height then becomes
        /// 400 * 200 / 800 + 0.5 = 100 after truncation, and the percent becomes 50.
        /// </summary>
        private void OnWidthChanged(bool parse)
        {
            double value;
            bool ok = true;
            if (parse)
            {
                ok = double.TryParse(widthNumericUpDown.Text, out value) && value > 0 && value <= maxWidth;
            }
            else
            {
                value = (double)widthNumericUpDown.Value;
            }

            if (ok)
            {
                newWidth = (int)(value + .5);
                bool valueChanged = false;
                // A value that rounds to zero restores the previous width, and one above the limit
                // is clamped; either case is written back to the control.
                if (newWidth < 1)
                {
                    valueChanged = true;
                    newWidth = previousWidth;
                }
                else if (newWidth > maxWidth)
                {
                    valueChanged = true;
                    newWidth = maxWidth;
                }
                else if (!parse)
                {
                    // On commit, the text is rewritten to the whole number so the field shows the
                    // rounded width.
                    var newWidthText = newWidth.ToString();
                    if (newWidthText != widthNumericUpDown.Text)
                    {
                        updatingWidth = true;
                        widthNumericUpDown.Text = newWidthText;
                        updatingWidth = false;
                    }
                }

                if (valueChanged)
                {
                    updatingWidth = true;
                    widthNumericUpDown.Value = newWidth;
                    updatingWidth = false;
                }

                // Height and percent are recomputed only when the rounded width differs from the
                // last accepted one.
                if (previousWidth != newWidth)
                {
                    previousWidth = newWidth;
                    previousHeight = newHeight = (int)((double)newWidth * height / width + .5);
                    updatingHeight = true;
                    heightNumericUpDown.Value = newHeight;
                    updatingHeight = false;
                    UpdatePercent();
                }
            }
        }

        private void heightNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            OnHeightChanged(true);
        }

        private void heightNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updatingHeight)
                OnHeightChanged(false);
        }

        /// <summary>
        /// Mirrors OnWidthChanged with the roles swapped. For an 800 by 200 view, a height of 50
        /// gives a width of 50 * 800 / 200 + 0.5 = 200 after truncation, and the percent, still
        /// taken from the width, is 25.
        /// </summary>
        private void OnHeightChanged(bool parse)
        {
            double value;
            bool ok = true;
            if (parse)
            {
                // Validate
                ok = double.TryParse(heightNumericUpDown.Text, out value) && value > 0 && value <= maxHeight;
            }
            else
            {
                value = (double)heightNumericUpDown.Value;
            }

            if (ok)
            {
                newHeight = (int)(value + .5);
                bool valueChanged = false;
                if (newHeight < 1)
                {
                    valueChanged = true;
                    newHeight = previousHeight;
                }
                else if (newHeight > maxHeight)
                {
                    valueChanged = true;
                    newHeight = maxHeight;
                }
                else if (!parse)
                {
                    var newHeightText = newHeight.ToString();
                    if (newHeight.ToString() != heightNumericUpDown.Text)
                    {
                        updatingHeight = true;
                        heightNumericUpDown.Text = newHeightText;
                        updatingHeight = false;
                    }
                }

                if (valueChanged)
                {
                    updatingHeight = true;
                    heightNumericUpDown.Value = newHeight;
                    updatingHeight = false;
                }

                if (previousHeight != newHeight)
                {
                    previousHeight = newHeight;
                    previousWidth = newWidth = (int)((double)newHeight * width / height + .5);
                    updatingWidth = true;
                    widthNumericUpDown.Value = newWidth;
                    updatingWidth = false;
                    UpdatePercent();
                }
            }
        }

        /// <summary>
        /// Percent is derived from the width alone, so after rounding it may differ slightly from
        /// the height ratio. The decimal places are set before the value so the control shows
        /// enough digits; for example, 250 of 800 gives 31.25.
        /// </summary>
        private void UpdatePercent()
        {
            var newPercent = ((double)newWidth) / ((double)width);
            newPercent *= 100;
            UpdatepercentDecimalPlaces(newPercent);
            this.updatingPercent = true;
            this.percentNumericUpDown.Value = (decimal)newPercent;
            this.updatingPercent = false;
            this.previousPercent = newPercent;
        }

        private void percentNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (!updatingPercent)
                OnPercentChanged(false);
        }

        private void percentNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            OnPercentChanged(true);
        }

        /// <summary>
        /// Here ok starts as the opposite of parse. A commit uses the control's Value directly,
        /// while typed text must parse and lie between minPercent and maxPercent, or it is ignored.
        /// Unlike the width and height paths, the entered percent is kept and both sides are
        /// computed from it; 25 percent of 800 by 200 gives 200 by 50.
        /// </summary>
        private void OnPercentChanged(bool parse)
        {
            double value;
            bool ok = !parse;
            if (!ok)
            {
                // Validate
                ok = double.TryParse(percentNumericUpDown.Text, out value) && value >= minPercent && value <= maxPercent;
            }
            else
            {
                value = (double)percentNumericUpDown.Value;
            }

            if (ok)
            {
                bool valueChanged = false;
                // A negative value restores the previous percent; values below or above the limits
                // are clamped to them and written back.
                if (value < 0)
                {
                    valueChanged = true;
                    value = previousPercent;
                }
                else if (value < minPercent)
                {
                    valueChanged = true;
                    value = minPercent;
                }
                else if (value > maxPercent)
                {
                    valueChanged = true;
                    value = maxPercent;
                }
                else if (!parse)
                {
                    var newPercentText = value.ToString();
                    if (newPercentText != percentNumericUpDown.Text)
                    {
                        updatingPercent = true;
                        percentNumericUpDown.Text = newPercentText;
                        updatingPercent = false;
                    }
                }

                if (valueChanged)
                {
                    updatingPercent = true;
                    percentNumericUpDown.Value = (decimal)value;
                    updatingPercent = false;
                }
                
                // Digits are adjusted only on commit, so the field is not reformatted while the
                // user is still typing.
                if(!parse)
                    UpdatepercentDecimalPlaces(value);

                if (previousPercent != value)
                {
                    previousPercent = value;
                    var decimalValue = value / 100;
                    previousWidth = newWidth = (int)(width * decimalValue + .5);
                    previousHeight = newHeight = (int)(height * decimalValue + .5);
                    updatingWidth = true;
                    widthNumericUpDown.Value = newWidth;
                    updatingWidth = false;
                    updatingHeight = true;
                    heightNumericUpDown.Value = newHeight;
                    updatingHeight = false;
                }
            }
        }

        /// <summary>
        /// Picks the digit count from the fractional part: a zero fraction gives none, otherwise
        /// the count is ceiling(log10(1 / fraction)) + 1. For 12.5, the fraction 0.5 gives
        /// ceiling(0.30) + 1 = 2; for 12.05 it gives ceiling(1.30) + 1 = 3.
        /// </summary>
        private void UpdatepercentDecimalPlaces(double value)
        {
            var rem = value - Math.Truncate(value);
            percentNumericUpDown.DecimalPlaces = rem == 0 ? 0 : (int)Math.Ceiling(Math.Log10(1 / rem)) + 1;
        }

        /// <summary>
        /// Losing focus commits the field through the same path as ValueChanged, without checking
        /// the updating flag.
        /// </summary>
        private void heightNumericUpDown_Leave(object sender, System.EventArgs e)
        {
            OnHeightChanged(false);
        }

        private void widthNumericUpDown_Leave(object sender, System.EventArgs e)
        {
            OnWidthChanged(false);
        }

        private void percentNumericUpDown_Leave(object sender, System.EventArgs e)
        {
            OnPercentChanged(false);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportImageSizeForm));
            this.widthLabel = new DevComponents.DotNetBar.LabelX();
            this.heightLabel = new DevComponents.DotNetBar.LabelX();
            this.widthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.percentNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // widthLabel
            // 
            this.widthLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.widthLabel, "widthLabel");
            this.widthLabel.Name = "widthLabel";
            // 
            // heightLabel
            // 
            this.heightLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.heightLabel, "heightLabel");
            this.heightLabel.Name = "heightLabel";
            // 
            // widthNumericUpDown
            // 
            resources.ApplyResources(this.widthNumericUpDown, "widthNumericUpDown");
            this.widthNumericUpDown.Name = "widthNumericUpDown";
            this.widthNumericUpDown.ValueChanged += new System.EventHandler(this.widthNumericUpDown_ValueChanged);
            this.widthNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.widthNumericUpDown_KeyUp);
            this.widthNumericUpDown.Leave += new System.EventHandler(this.widthNumericUpDown_Leave);
            // 
            // heightNumericUpDown
            // 
            resources.ApplyResources(this.heightNumericUpDown, "heightNumericUpDown");
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.ValueChanged += new System.EventHandler(this.heightNumericUpDown_ValueChanged);
            this.heightNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.heightNumericUpDown_KeyUp);
            this.heightNumericUpDown.Leave += new System.EventHandler(this.heightNumericUpDown_Leave);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // percentNumericUpDown
            // 
            resources.ApplyResources(this.percentNumericUpDown, "percentNumericUpDown");
            this.percentNumericUpDown.Name = "percentNumericUpDown";
            this.percentNumericUpDown.ValueChanged += new System.EventHandler(this.percentNumericUpDown_ValueChanged);
            this.percentNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.percentNumericUpDown_KeyUp);
            this.percentNumericUpDown.Leave += new System.EventHandler(this.percentNumericUpDown_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ExportImageSizeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.heightNumericUpDown);
            this.Controls.Add(this.percentNumericUpDown);
            this.Controls.Add(this.widthNumericUpDown);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.widthLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ExportImageSizeForm";
            ((System.ComponentModel.ISupportInitialize)(this.widthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private LabelX widthLabel;
        private LabelX heightLabel;
        private System.Windows.Forms.NumericUpDown widthNumericUpDown;
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown percentNumericUpDown;
        private System.Windows.Forms.Label label3;
        #endregion
    }
}
