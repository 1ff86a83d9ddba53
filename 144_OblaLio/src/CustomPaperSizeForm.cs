/*
 * Dialog for entering a custom paper width and height as text in the window's current units, with
 * an optional flag to apply the size to every sheet. On load, the stored width and height are
 * formatted into the two text boxes. On OK, the texts are parsed back and checked against the
 * sheet-size rules, and only a valid pair closes the dialog with OK. The caller then reads
 * PaperWidth, PaperHeight and ApplyToAllSheets. Parsing overwrites the stored fields, so after OK
 * has been pressed these properties hold the last parsed values, not the constructor's.
 */
using System;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Properties;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Represents a <b>Custom Paper Size</b> form.
    /// </summary>
    public class CustomPaperSizeForm : UIBaseForm
    {
        /// <summary>
        /// Supplies the units used both to format the sizes on load and to parse them back on OK.
        /// </summary>
        IInteractionWindow window;

        /// <summary>
        /// Width and height are kept as the length values that Length.Format and Length.Parse
        /// convert to and from the window's units.
        /// </summary>
        double width;
        double height;
        bool applyToAllSheets;
        bool showApplyToAllSheets;

        /// <summary>
        /// The form shows the size in the window's units; the apply-to-all-sheets box is shown only
        /// when showApplyToAllSheets (a document of several sheets).
        /// </summary>
        public CustomPaperSizeForm(IInteractionWindow window, double width, double height, bool applyToAllSheets, bool showApplyToAllSheets)
        {
            InitializeComponent();
            this.window = window;
            this.width = width;
            this.height = height;
            this.applyToAllSheets = applyToAllSheets;
            this.showApplyToAllSheets = showApplyToAllSheets;
            // Only the visibility is set here; the checked state is copied from applyToAllSheets
            // when the form loads.
            applyToAllSheetsCheckBox.Visible = showApplyToAllSheets;
        }

        /// <summary>
        /// Gets the paper width.
        /// </summary>
        public double PaperWidth { get { return width; } }

        /// <summary>
        /// Gets the paper height.
        /// </summary>
        public double PaperHeight { get { return height; } }

        /// <summary>
        /// Gets the apply to all sheets flag.
        /// </summary>
        public bool ApplyToAllSheets { get { return applyToAllSheets; } }

        /// <summary>
        /// Both fields are zeroed first, so a failed parse leaves 0 or a half-parsed pair behind.
        /// Any failure, whether Parse returns false or throws, is rethrown as a FormatException
        /// carrying the localized invalid-size message, which ValidateValues shows to the user.
        /// </summary>
        void UpdateValues()
        {
            width = 0;
            height = 0;
            try
            {
                string widthStr = customPaperWidthTextBox.Text;
                string heightStr = customPaperHeightTextBox.Text;

                // These are the same units Load used to fill the boxes, so text the user did not
                // edit parses back to the value it was formatted from, within display precision.
                if (!OblaLio.Numeric.Length.Parse(widthStr, SetUnitsCommand.GetUnits(window), out width))
                {
                    throw new Exception();
                }
                if (!OblaLio.Numeric.Length.Parse(heightStr, SetUnitsCommand.GetUnits(window), out height))
                {
                    throw new Exception();
                }

                // The checkbox is read only after both sizes have parsed, so a bad size leaves the
                // previous flag unchanged.
                applyToAllSheets = applyToAllSheetsCheckBox.Checked;
            }
            catch (Exception) { throw new FormatException(Properties.Resources.InvalidPaperSizeEntered); }
        }

        /// <summary>
        /// Returns true only when both texts parse and ValidSheetSizes accepts the pair. Format and
        /// range errors show a message box owned by this form; any other exception returns false
        /// without a message.
        /// </summary>
        bool ValidateValues()
        {
            try
            {
                UpdateValues();
                // A pair that parses correctly but is rejected here is reported through the
                // ArgumentOutOfRangeException handler below.
                if (!DrawingSheetFactory.ValidSheetSizes(width, height))
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch (FormatException exception)
            {
                UIMessageBox.Show(this, exception.Message);
                return (false);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                UIMessageBox.Show(this, exception.Message);
                return (false);
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Tries to format the paper size to strings.
        /// </summary>
        /// <param name="units"> The units.</param>
        /// <param name="width"> The paper width.</param>
        /// <param name="height"> The paper height.</param>
        /// <param name="widthStr"> The output string for width.</param>
        /// <param name="heightStr"> The output string for height.</param>
        /// <returns> Returns true if the formatting is successful. </returns>
        public static bool TryFormatPaperSizeToString(IUnits units, double width, double height, out string widthStr, out string heightStr)
        {
            // Both outputs are set before any return, so the caller always gets defined strings.
            heightStr = string.Empty;
            widthStr = string.Empty;
            // Without units nothing can be formatted, so the result is false with two empty
            // strings.
            if (units == null)
            {
                return false;
            }

            try
            {
                widthStr = OblaLio.Numeric.Length.Format(width, units, false);
                heightStr = OblaLio.Numeric.Length.Format(height, units, false);
            }
            catch (Exception)
            {
                // Both strings are cleared so that a formatted width is never returned alongside a
                // failed height.
                widthStr = string.Empty;
                heightStr = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the text boxes and the checkbox from the values given to the constructor.
        /// </summary>
        void CustomPaperSizeForm_Load(object sender, EventArgs e)
        {
            // Skips reading units and values while the form is shown in the designer.
            if (DesignMode)
            {
                return;
            }

            string widthStr = string.Empty;
            string heightStr = string.Empty;
            // The return value is ignored; if formatting fails, both boxes are simply left empty.
            TryFormatPaperSizeToString(SetUnitsCommand.GetUnits(window), width, height, out widthStr, out heightStr);
            customPaperHeightTextBox.Text = heightStr;
            customPaperWidthTextBox.Text = widthStr;

            applyToAllSheetsCheckBox.Checked = applyToAllSheets;
        }

        /// <summary>
        /// The designer sets OKButton's DialogResult to OK, which would close the form on any
        /// click. Resetting it to None first keeps the dialog open when validation fails; only a
        /// valid entry sets OK and closes.
        /// </summary>
        void ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;
            if (ValidateValues())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Enter triggers OK through AcceptButton, and Escape triggers button1, whose DialogResult
        /// is Cancel, through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPaperSizeForm));
            this.OKButton = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.customPaperHeightTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.customPaperWidthTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.applyToAllSheetsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Name = "OKButton";
            this.OKButton.Click += new System.EventHandler(this.ok_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // customPaperHeightTextBox
            // 
            this.customPaperHeightTextBox.Border.Class = "TextBoxBorder";
            this.customPaperHeightTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.customPaperHeightTextBox, "customPaperHeightTextBox");
            this.customPaperHeightTextBox.Name = "customPaperHeightTextBox";
            // 
            // customPaperWidthTextBox
            // 
            this.customPaperWidthTextBox.Border.Class = "TextBoxBorder";
            this.customPaperWidthTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.customPaperWidthTextBox, "customPaperWidthTextBox");
            this.customPaperWidthTextBox.Name = "customPaperWidthTextBox";
            // 
            // applyToAllSheetsCheckBox
            // 
            resources.ApplyResources(this.applyToAllSheetsCheckBox, "applyToAllSheetsCheckBox");
            this.applyToAllSheetsCheckBox.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.applyToAllSheetsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.applyToAllSheetsCheckBox.Name = "applyToAllSheetsCheckBox";
            this.applyToAllSheetsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CustomPaperSizeForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.Controls.Add(this.applyToAllSheetsCheckBox);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.customPaperHeightTextBox);
            this.Controls.Add(this.customPaperWidthTextBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CustomPaperSizeForm";
            this.Load += new System.EventHandler(this.CustomPaperSizeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// button1 is the Cancel button; label28 and label29 show captions loaded from resources.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Button OKButton;
        System.Windows.Forms.Button button1;
        System.Windows.Forms.Label label29;
        System.Windows.Forms.Label label28;
        DevComponents.DotNetBar.Controls.TextBoxX customPaperHeightTextBox;
        DevComponents.DotNetBar.Controls.TextBoxX customPaperWidthTextBox;
        DevComponents.DotNetBar.Controls.CheckBoxX applyToAllSheetsCheckBox;
    }
}
