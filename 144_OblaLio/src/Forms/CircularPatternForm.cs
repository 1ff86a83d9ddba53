/*
 * Collects an around count, an along count, an along spacing and a seed index for a pattern in a
 * modal OK/Cancel dialog. Callers seed the values through the properties, and each setter writes
 * both its backing field and the matching text box. Each box's Validated handler parses the text
 * back into that same field and sets or clears an error on errorProvider1. On OK, OnFormClosing
 * revalidates the enabled boxes and keeps the form open while any child still shows an error, so
 * after an OK result the properties hold the parsed values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Forms
{
    public class CircularPatternForm : UIBaseForm
    {
        #region Property Fields
        /// <summary>
        /// These backing fields are shared by the setters and the Validated handlers. A handler
        /// writes its field through the out argument even when parsing fails, so bad text leaves
        /// int.TryParse's 0 there.
        /// </summary>
        int circularCountValue;
        int linearCountValue;
        int seedIndexValue;
        double linearSpacingValue;
        #endregion

        public CircularPatternForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixes the seed index at 0 and disables its box.
        /// ValidateChildren(ValidationConstraints.Enabled) then skips the box, so the 0 is kept
        /// whatever the counts are.
        /// </summary>
        public void DisableSeedIndex()
        {
            SeedIndex = 0;
            seedIndex.Enabled = false;
        }

        #region Properties
        public int CircularCount
        {
            get { return circularCountValue; }
            set
            {
                circularCountValue = value;
                circularCount.Text = value.ToString();
            }
        }

        public int LinearCount
        {
            get { return linearCountValue; }
            set
            {
                linearCountValue = value;
                linearCount.Text = value.ToString();
            }
        }

        public double LinearSpacing
        {
            get { return linearSpacingValue; }
            set
            {
                linearSpacingValue = value;
                // The spacing is formatted with the active window's root context, and
                // linearSpacing_Validated parses it back with the same context.
                linearSpacing.Text = Length.Format(value, InteractionWindow.ActiveWindow.RootContext);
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

                // Scans direct children only. The first child with a non-empty error text cancels
                // the close and beeps, which leaves the dialog open for correction.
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

        private void circularCount_Validated(object sender, EventArgs e)
        {
            // Rejects text that is not an integer, and also 0 and negatives. For example, "0" and
            // "abc" both get the positive-integer error.
            if (!int.TryParse(circularCount.Text, out circularCountValue) || circularCountValue <= 0)
            {
                errorProvider1.SetError(circularCount, Resources.ValueMustBePositiveInt);
                return;
            }

            errorProvider1.SetError(circularCount, string.Empty);
        }

        private void linearCount_Validated(object sender, EventArgs e)
        {
            if (!int.TryParse(linearCount.Text, out linearCountValue) || linearCountValue <= 0)
            {
                errorProvider1.SetError(linearCount, Resources.ValueMustBePositiveInt);
                return;
            }

            errorProvider1.SetError(linearCount, string.Empty);
        }

        private void linearSpacing_Validated(object sender, EventArgs e)
        {
            // A zero spacing is an error only when more than one copy lies along the line. With
            // linearCountValue at 1, a spacing of 0 is accepted; the check uses whatever along
            // count is currently stored.
            if (!Length.Parse(linearSpacing.Text, InteractionWindow.ActiveWindow.RootContext, out linearSpacingValue) ||
                (linearCountValue > 1 && Geometry.Accuracy.LengthIsZero(linearSpacingValue)))
            {
                errorProvider1.SetError(linearSpacing, Resources.ValueMustBeNonZero);
                return;
            }

            errorProvider1.SetError(linearSpacing, string.Empty);
        }

        private void seedIndex_Validated(object sender, EventArgs e)
        {
            // The index must lie in [0, around × along). With 6 around and 2 along, 0 to 11 pass
            // and 12 fails. The product uses the counts as currently stored in the backing fields.
            if (!int.TryParse(seedIndex.Text, out seedIndexValue) || seedIndexValue < 0 ||
                seedIndexValue >= circularCountValue * linearCountValue)
            {
                errorProvider1.SetError(seedIndex, Resources.InvalidSeedIndex);
                return;
            }

            errorProvider1.SetError(seedIndex, string.Empty);
        }
        #endregion

        #region Dispose...Designer
        /// <summary>
        /// components owns errorProvider1, which was created with it, so disposing the container
        /// also releases the provider.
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
            button2 = new Button();
            button1 = new Button();
            label3 = new Label();
            linearCount = new TextBox();
            label4 = new Label();
            linearSpacing = new TextBox();
            label2 = new Label();
            circularCount = new TextBox();
            label5 = new Label();
            seedIndex = new TextBox();
            errorProvider1 = new ErrorProvider(components);
            ((ISupportInitialize)(errorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new System.Drawing.Point(130, 176);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 23);
            button2.TabIndex = 9;
            button2.Text = "Cancel";
            button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new System.Drawing.Point(49, 176);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 8;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 65);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(67, 13);
            label3.TabIndex = 2;
            label3.Text = "Count along:";
            // 
            // linearCount
            // 
            linearCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linearCount.Location = new System.Drawing.Point(95, 62);
            linearCount.Name = "linearCount";
            linearCount.Size = new System.Drawing.Size(100, 20);
            linearCount.TabIndex = 3;
            linearCount.Validated += linearCount_Validated;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 91);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(78, 13);
            label4.TabIndex = 4;
            label4.Text = "Spacing along:";
            // 
            // linearSpacing
            // 
            linearSpacing.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            linearSpacing.Location = new System.Drawing.Point(95, 88);
            linearSpacing.Name = "linearSpacing";
            linearSpacing.Size = new System.Drawing.Size(100, 20);
            linearSpacing.TabIndex = 5;
            linearSpacing.Validated += linearSpacing_Validated;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 15);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(74, 13);
            label2.TabIndex = 0;
            label2.Text = "Count around:";
            // 
            // circularCount
            // 
            circularCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            circularCount.Location = new System.Drawing.Point(95, 12);
            circularCount.Name = "circularCount";
            circularCount.Size = new System.Drawing.Size(100, 20);
            circularCount.TabIndex = 1;
            circularCount.Validated += circularCount_Validated;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(19, 140);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(63, 13);
            label5.TabIndex = 6;
            label5.Text = "Seed index:";
            // 
            // seedIndex
            // 
            seedIndex.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            seedIndex.Location = new System.Drawing.Point(95, 137);
            seedIndex.Name = "seedIndex";
            seedIndex.Size = new System.Drawing.Size(100, 20);
            seedIndex.TabIndex = 7;
            seedIndex.Validated += seedIndex_Validated;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // CircularPatternForm
            // 
            AcceptButton = button1;
            CancelButton = button2;
            ClientSize = new System.Drawing.Size(217, 211);
            Controls.Add(label5);
            Controls.Add(seedIndex);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(label3);
            Controls.Add(linearCount);
            Controls.Add(label4);
            Controls.Add(linearSpacing);
            Controls.Add(label2);
            Controls.Add(circularCount);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "CircularPatternForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Circular or Cylindrical Pattern";
            ((ISupportInitialize)(errorProvider1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private IContainer components;
        private Button button2;
        private Button button1;
        private Label label3;
        /// <summary>
        /// The text boxes are public, so outside code can reach them directly as well as through
        /// the properties.
        /// </summary>
        public TextBox linearCount;
        private Label label4;
        public TextBox linearSpacing;
        private Label label2;
        public TextBox circularCount;
        private Label label5;
        public TextBox seedIndex;
        private ErrorProvider errorProvider1;
        #endregion
    }
}
