/*
 * Hosts a resizable tool window with one multiline monospaced text box for editing a single
 * equation string, identified by an index from 0 to 2. Edits go out through the callback given at
 * construction, which receives the index and the current text when Enter is pressed, when the form
 * raises MouseLeave, and when the user closes the window. Closing is cancelled and the form only
 * hidden, so one instance can be shown again and again, while SetValue pushes new text in from
 * outside.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace OblaLio
{
    /// <summary>
    /// Display a separate form for editing equations
    /// </summary>
    public partial class EditEquationForm : Form
    {
        /// <summary>
        /// Create separate editing form
        /// </summary>
        /// <param name="index">Index of equation [0=X, 1=Y, 2=Z]</param>
        /// <param name="equationStr">Equation string</param>
        public static EditEquationForm Create(int index, string equationStr, Action<int, string> updateAction)
        {
            return new EditEquationForm(index, equationStr, updateAction);
        }

        /// <summary>
        /// Initialize separate editing form
        /// </summary>
        public EditEquationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize separate editing form
        /// </summary>
        /// <param name="index">Index of equation [0=X, 1=Y, 2=Z]</param>
        /// <param name="equationStr">Equation string</param>
        public EditEquationForm(int index, string equationStr, Action<int, string> updateAction)
            : this()
        {
            this.index = index;
            this.updateAction = updateAction;
            // Initialize creates editBox, so it has to run before the text is assigned; the index
            // and callback are stored first so the handlers below can use them.
            Initialize();
            editBox.Text = equationStr;
            // The handler is attached after the initial text is set and is detached again in
            // Dispose.
            editBox.KeyPress += editBox_KeyPress;
        }

        private void Initialize()
        {

            // Layout is suspended while the box and form sizes are set, so it is computed once at
            // PerformLayout.
            SuspendLayout();
            //
            // editBox
            //
            editBox = new TextBox();
            editBox.Multiline = true;
            editBox.WordWrap = true;
            editBox.BorderStyle = BorderStyle.FixedSingle;
            editBox.Location = new System.Drawing.Point(12, 13);
            editBox.Size = new System.Drawing.Size(326, 120);
            // With all four anchors the box keeps its margins as the window resizes: 12 + 326 =
            // 338 leaves 12 pixels on the right of the 350-wide client area, and 13 + 120 = 133
            // leaves 17 below in the 150-high one.
            editBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The family and font are kept in fields so Dispose can release them.
            fontFamily = new System.Drawing.FontFamily("Consolas");
            font = new System.Drawing.Font(fontFamily, 12.0F);
            editBox.Font = font;
            //
            // EditEquationForm
            //
            StartPosition = FormStartPosition.Manual;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ShowIcon = false;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new System.Drawing.Size(350, 150);
            Controls.AddRange(new Control[] {editBox});
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Equation string
        /// </summary>
        /// <param name="val">Equation string</param>
        public void SetValue(string val)
        {
            // Identical text is skipped; otherwise the assignment is posted with BeginInvoke, so
            // it runs later on the form's UI thread rather than in the caller.
            if (editBox.Text == val)
                return;

            BeginInvoke(new MethodInvoker(() => editBox.Text = val));
        }

        /// <summary>
        /// OnLoad form event
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // An index outside 0 to 2 leaves the title set by InitializeComponent.
            switch (index)
            {
                case 0:
                    Text = Properties.Resources.EditXEquationFormTitle;
                    break;
                case 1:
                    Text = Properties.Resources.EditYEquationFormTitle;
                    break;
                case 2:
                    Text = Properties.Resources.EditZEquationFormTitle;
                    break;
            }

            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The current text is reported first, then the close is cancelled and the form hidden,
            // so the window and its text box stay alive for the next showing.
            if (updateAction != null)
                updateAction(index, editBox.Text);

            Hide();
            e.Cancel = true;
        }

        private void editBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the multiline box from inserting a line break; with
            // no callback, Enter still adds one.
            if (e.KeyChar == '\r' && updateAction != null)
            {
                updateAction(index, editBox.Text);
                e.Handled = true;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (updateAction != null)
                updateAction(index, editBox.Text);

            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (editBox != null)
                editBox.KeyPress -= editBox_KeyPress;
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The font objects are released whether or not disposing is true, after the key
            // handler has been detached.
            if (font != null)
                font.Dispose();

            if (fontFamily != null)
                fontFamily.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "EditEquationForm";
        }
        #endregion

        private System.Drawing.Font font;
        private System.Drawing.FontFamily fontFamily;
        private TextBox editBox;
        private Action<int, string> updateAction;
        private int index;
        private IContainer components;
    }
}
