/*
 * Collects counts and spacings in X and Y, plus a seed index, for a pattern in a modal OK/Cancel
 * dialog. Each property setter stores its value and writes it into its text box. Each box's
 * Validated handler parses the text back into the same backing field and sets or clears its error
 * on errorProvider1. DisableY and DisableSeedIndex narrow the dialog by fixing values and
 * disabling boxes. When the dialog closes with OK, OnFormClosing revalidates the enabled boxes and
 * keeps the form open if any child still carries an error.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Forms
{
    public class LinearPatternForm : UIBaseForm
    {
        #region Property Fields
        /// <summary>
        /// These backing fields are shared by the setters and the Validated handlers. A failed
        /// int.TryParse writes 0 into its field.
        /// </summary>
        int countXValue;
        int countYValue;
        int seedIndexValue;
        double spacingXValue;
        double spacingYValue;
        #endregion

        public LinearPatternForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reduces the dialog to a single row. CountY of 1 keeps the seed range at countX × 1. A
        /// SpacingY of 0 would fail spacingY_Validated, but
        /// ValidateChildren(ValidationConstraints.Enabled) skips disabled boxes, so the 0 is kept.
        /// </summary>
        public void DisableY()
        {
            SpacingY = 0;
            spacingY.Enabled = false;

            CountY = 1;
            countY.Enabled = false;
        }

        /// <summary>
        /// Fixes the seed index at 0. The disabled box is skipped by validation, so the 0 holds
        /// even if the counts change.
        /// </summary>
        public void DisableSeedIndex()
        {
            SeedIndex = 0;
            seedIndex.Enabled = false;
        }

        #region Properties
        public int CountX
        {
            get { return countXValue; }
            set
            {
                countXValue = value;
                countX.Text = value.ToString();
            }
        }

        public double SpacingX
        {
            get { return spacingXValue; }
            set
            {
                spacingXValue = value;
                // Formatted with the active window's root context; spacingX_Validated parses the
                // text back with the same context.
                spacingX.Text = Length.Format(value, InteractionWindow.ActiveWindow.RootContext);
            }
        }

        public int CountY
        {
            get { return countYValue; }
            set
            {
                countYValue = value;
                countY.Text = value.ToString();
            }
        }

        public double SpacingY
        {
            get { return spacingYValue; }
            set
            {
                spacingYValue = value;
                spacingY.Text = Length.Format(value, InteractionWindow.ActiveWindow.RootContext);
            }
        }

        public int SeedIndex
        {
            get { return seedIndexValue; }
            set
            {
                seedIndexValue = value;
                seedIndex.Text = value.ToString();
            }
        }
        #endregion

        #region Event Handlers
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK result is validated, so Cancel closes without any checks.
            if (DialogResult == DialogResult.OK)
            {
                //check for part that are in error...
                ValidateChildren(ValidationConstraints.Enabled);

                // Scans direct children only. The first one with a non-empty error cancels the
                // close and beeps.
                foreach (Control child in Controls)
                {
                    if (!string.IsNullOrEmpty(errorProvider1.GetError(child)))
                    {
                        //beep...and set cancel
                        e.Cancel = true;
                        Sounds.Beep.Play();
                        return;
                    }
                }
            }

            //close the form
            base.OnFormClosing(e);
        }

        private void countX_Validated(object sender, EventArgs e)
        {
            // Rejects text that is not an integer, as well as 0 and negatives.
            if (!int.TryParse(countX.Text, out countXValue) || countXValue <= 0)
            {
                errorProvider1.SetError(countX, Resources.ValueMustBePositiveInt);
                return;
            }

            errorProvider1.SetError(countX, string.Empty);
        }

        private void spacingX_Validated(object sender, EventArgs e)
        {
            // Here a zero spacing is rejected whatever countXValue is, so even a single copy in X
            // needs a non-zero spacing.
            if (!Length.Parse(spacingX.Text, InteractionWindow.ActiveWindow.RootContext, out spacingXValue) || Geometry.Accuracy.LengthIsZero(spacingXValue))
            {
                errorProvider1.SetError(spacingX, Resources.ValueMustBeNonZero);
                return;
            }

            errorProvider1.SetError(spacingX, string.Empty);
        }

        private void countY_Validated(object sender, EventArgs e)
        {
            if (!int.TryParse(countY.Text, out countYValue) || countYValue <= 0)
            {
                errorProvider1.SetError(countY, Resources.ValueMustBePositiveInt);
                return;
            }

            errorProvider1.SetError(countY, string.Empty);
        }

        private void spacingY_Validated(object sender, EventArgs e)
        {
            // The same rule applies in Y, and it matters only while spacingY is enabled.
            if (!Length.Parse(spacingY.Text, InteractionWindow.ActiveWindow.RootContext, out spacingYValue) || Geometry.Accuracy.LengthIsZero(spacingYValue))
            {
                errorProvider1.SetError(spacingY, Resources.ValueMustBeNonZero);
                return;
            }

            errorProvider1.SetError(spacingY, string.Empty);
        }

        private void seedIndex_Validated(object sender, EventArgs e)
        {
            // The index must lie in [0, countX × countY). With 3 in X and 4 in Y, 0 to 11 pass and
            // 12 fails. After DisableY the range is 0 to countX − 1.
            if (!int.TryParse(seedIndex.Text, out seedIndexValue) || seedIndexValue < 0 ||
                seedIndexValue >= countXValue * countYValue)
            {
                errorProvider1.SetError(seedIndex, Resources.InvalidSeedIndex);
                return;
            }

            errorProvider1.SetError(seedIndex, string.Empty);
        }
        #endregion

        #region Dispose...Designer
        /// <summary>
        /// components owns errorProvider1, so disposing the container also releases the provider.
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

        private void InitializeComponent()
        {
            components = new Container();
            spacingX = new TextBox();
            label1 = new Label();
            countX = new TextBox();
            label2 = new Label();
            label3 = new Label();
            countY = new TextBox();
            label4 = new Label();
            spacingY = new TextBox();
            button1 = new Button();
            button2 = new Button();
            seedIndex = new TextBox();
            label5 = new Label();
            errorProvider1 = new ErrorProvider(components);
            ((ISupportInitialize)(errorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // spacingX
            // 
            spacingX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            spacingX.Location = new System.Drawing.Point(87, 43);
            spacingX.Name = "spacingX";
            spacingX.Size = new System.Drawing.Size(111, 20);
            spacingX.TabIndex = 3;
            spacingX.Validated += spacingX_Validated;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 46);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(70, 13);
            label1.TabIndex = 2;
            label1.Text = "Spacing in X:";
            // 
            // countX
            // 
            countX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            countX.Location = new System.Drawing.Point(87, 17);
            countX.Name = "countX";
            countX.Size = new System.Drawing.Size(111, 20);
            countX.TabIndex = 1;
            countX.Validated += countX_Validated;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 20);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 13);
            label2.TabIndex = 0;
            label2.Text = "Count in X:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 92);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(59, 13);
            label3.TabIndex = 4;
            label3.Text = "Count in Y:";
            // 
            // countY
            // 
            countY.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            countY.Location = new System.Drawing.Point(87, 89);
            countY.Name = "countY";
            countY.Size = new System.Drawing.Size(111, 20);
            countY.TabIndex = 5;
            countY.Validated += countY_Validated;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 118);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(70, 13);
            label4.TabIndex = 6;
            label4.Text = "Spacing in Y:";
            // 
            // spacingY
            // 
            spacingY.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            spacingY.Location = new System.Drawing.Point(87, 115);
            spacingY.Name = "spacingY";
            spacingY.Size = new System.Drawing.Size(111, 20);
            spacingY.TabIndex = 7;
            spacingY.Validated += spacingY_Validated;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new System.Drawing.Point(42, 204);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 10;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new System.Drawing.Point(123, 204);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 11;
            button2.Text = "Cancel";
            button2.UseVisualStyleBackColor = true;
            // 
            // seedIndex
            // 
            seedIndex.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            seedIndex.Location = new System.Drawing.Point(87, 165);
            seedIndex.Name = "seedIndex";
            seedIndex.Size = new System.Drawing.Size(111, 20);
            seedIndex.TabIndex = 9;
            seedIndex.Validated += seedIndex_Validated;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(12, 168);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(63, 13);
            label5.TabIndex = 8;
            label5.Text = "Seed index:";
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // LinearPatternForm
            // 
            AcceptButton = button1;
            CancelButton = button2;
            ClientSize = new System.Drawing.Size(210, 239);
            Controls.Add(label5);
            Controls.Add(seedIndex);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(label3);
            Controls.Add(countY);
            Controls.Add(label4);
            Controls.Add(spacingY);
            Controls.Add(label2);
            Controls.Add(countX);
            Controls.Add(label1);
            Controls.Add(spacingX);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "LinearPatternForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Linear or Rectangular Pattern";
            ((ISupportInitialize)(errorProvider1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private IContainer components;
        /// <summary>
        /// The text boxes are public, so outside code can reach them as well as the properties.
        /// </summary>
        public TextBox spacingX;
        private Label label1;
        public TextBox countX;
        private Label label2;
        private Label label3;
        public TextBox countY;
        private Label label4;
        public TextBox spacingY;
        private Button button1;
        private Button button2;
        private Label label5;
        public TextBox seedIndex;
        private ErrorProvider errorProvider1;
        #endregion
    }
}
