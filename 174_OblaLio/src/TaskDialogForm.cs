using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// A Windows Forms stand-in for the task dialog where the system has none: main instruction,
    /// content, radio buttons, command links, expandable details, a verification check box, the
    /// common buttons and the footer, stacked in that order. Set the properties and Width, call
    /// BuildForm, then ShowDialog.
    /// </summary>
    internal class TaskDialogForm : Form
    {
        private readonly FlowLayoutPanel body = new FlowLayoutPanel();
        private readonly List<RadioButton> radioControls = new List<RadioButton>();
        private CheckBox verificationCheckBox;

        public TaskDialogForm()
        {
            FormBorderStyle = UITaskDialog.UseToolWindowOnXP ? FormBorderStyle.FixedToolWindow : FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            body.FlowDirection = FlowDirection.TopDown;
            body.WrapContents = false;
            body.AutoSize = true;
            body.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            body.Padding = new Padding(10);
            RadioButtonIndex = -1;
            CommandButtonClickedIndex = -1;
        }

        public string Title { get; set; }
        public string MainInstruction { get; set; }
        public string Content { get; set; }
        public string ExpandedInfo { get; set; }
        public string Footer { get; set; }
        public string VerificationText { get; set; }
        public List<TaskDialogButton> RadioButtons { get; set; }
        public List<TaskDialogButton> CommandButtons { get; set; }
        public TaskDialogButtons Buttons { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
        public TaskDialogIcon FooterIcon { get; set; }

        /// <summary>
        /// The id of the checked radio button, or -1.
        /// </summary>
        public int RadioButtonIndex { get; private set; }

        /// <summary>
        /// The id of the command link that closed the dialog, or -1.
        /// </summary>
        public int CommandButtonClickedIndex { get; private set; }

        public bool VerificationCheckBoxChecked
        {
            get { return verificationCheckBox != null && verificationCheckBox.Checked; }
        }

        /// <summary>
        /// Makes the controls for the properties set; the text wraps to the form's Width.
        /// </summary>
        public void BuildForm()
        {
            Text = Title;
            int textWidth = Width - 40;

            Icon mainIcon = GetIcon(MainIcon);
            Label instruction = AddLabel(MainInstruction, textWidth, new Font(Font.FontFamily, Font.Size * 1.3f, FontStyle.Bold));
            if (instruction != null && mainIcon != null)
            {
                instruction.Controls.Add(new PictureBox { Image = mainIcon.ToBitmap(), Size = mainIcon.Size });
                instruction.Padding = new Padding(mainIcon.Width + 4, 0, 0, 0);
                instruction.MinimumSize = new Size(textWidth, mainIcon.Height);
            }
            AddLabel(Content, textWidth, Font);

            if (RadioButtons != null)
            {
                foreach (TaskDialogButton button in RadioButtons)
                {
                    RadioButton radio = new RadioButton { Text = button.ButtonText, Tag = button.ButtonId, AutoSize = true };
                    radio.Checked = radioControls.Count == 0;
                    radioControls.Add(radio);
                    body.Controls.Add(radio);
                }
            }

            if (CommandButtons != null)
            {
                foreach (TaskDialogButton button in CommandButtons)
                {
                    Button link = new Button { Text = button.ButtonText, Tag = button.ButtonId, Width = textWidth, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
                    link.Click += (sender, e) =>
                    {
                        CommandButtonClickedIndex = (int)((Button)sender).Tag;
                        DialogResult = DialogResult.OK;
                    };
                    body.Controls.Add(link);
                }
            }

            if (!string.IsNullOrEmpty(ExpandedInfo))
            {
                Label details = AddLabel(ExpandedInfo, textWidth, Font);
                details.Visible = false;
                LinkLabel toggle = new LinkLabel { Text = Resources.TaskDialogShowDetails, AutoSize = true };
                toggle.LinkClicked += (sender, e) =>
                {
                    details.Visible = !details.Visible;
                    toggle.Text = details.Visible ? Resources.TaskDialogHideDetails : Resources.TaskDialogShowDetails;
                };
                body.Controls.Add(toggle);
                body.Controls.SetChildIndex(toggle, body.Controls.GetChildIndex(details));
            }

            if (!string.IsNullOrEmpty(VerificationText))
            {
                verificationCheckBox = new CheckBox { Text = VerificationText, AutoSize = true };
                body.Controls.Add(verificationCheckBox);
            }

            FlowLayoutPanel buttonRow = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, MinimumSize = new Size(textWidth, 0) };
            // With no common button and no command link the task dialog shows OK.
            bool noButton = !CommonButtonsFor(Buttons).Any() && (CommandButtons == null || CommandButtons.Count == 0);
            foreach (KeyValuePair<string, DialogResult> pair in CommonButtonsFor(noButton ? TaskDialogButtons.OK : Buttons))
            {
                Button button = new Button { Text = pair.Key, DialogResult = pair.Value };
                buttonRow.Controls.Add(button);
                if (pair.Value == DialogResult.Cancel || (pair.Value == DialogResult.No && CancelButton == null))
                    CancelButton = button;
                if (AcceptButton == null && (pair.Value == DialogResult.OK || pair.Value == DialogResult.Yes))
                    AcceptButton = button;
            }
            if (buttonRow.Controls.Count > 0)
                body.Controls.Add(buttonRow);

            Label footer = AddLabel(Footer, textWidth, Font);
            Icon footerIcon = GetIcon(FooterIcon);
            if (footer != null && footerIcon != null)
            {
                footer.Controls.Add(new PictureBox { Image = new Bitmap(footerIcon.ToBitmap(), 16, 16), Size = new Size(16, 16) });
                footer.Padding = new Padding(20, 0, 0, 0);
            }

            body.SizeChanged += (sender, e) => ClientSize = new Size(ClientSize.Width, body.Height);
            Controls.Add(body);
        }

        private Label AddLabel(string text, int width, Font font)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            Label label = new Label { Text = text, Font = font, AutoSize = true, MaximumSize = new Size(width, 0) };
            body.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// The text and result of each common button, left to right as the task dialog has them.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, DialogResult>> CommonButtonsFor(TaskDialogButtons buttons)
        {
            // The row flows right to left, so the rightmost button comes first.
            switch (buttons)
            {
                case TaskDialogButtons.YesNo:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogNo, DialogResult.No);
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogYes, DialogResult.Yes);
                    break;
                case TaskDialogButtons.YesNoCancel:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogCancel, DialogResult.Cancel);
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogNo, DialogResult.No);
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogYes, DialogResult.Yes);
                    break;
                case TaskDialogButtons.OKCancel:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogCancel, DialogResult.Cancel);
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogOk, DialogResult.OK);
                    break;
                case TaskDialogButtons.RetryCancel:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogCancel, DialogResult.Cancel);
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogRetry, DialogResult.Retry);
                    break;
                case TaskDialogButtons.OK:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogOk, DialogResult.OK);
                    break;
                case TaskDialogButtons.Close:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogClose, DialogResult.Cancel);
                    break;
                case TaskDialogButtons.Cancel:
                    yield return new KeyValuePair<string, DialogResult>(Resources.TaskDialogCancel, DialogResult.Cancel);
                    break;
            }
        }

        private static Icon GetIcon(TaskDialogIcon icon)
        {
            switch (icon)
            {
                case TaskDialogIcon.Warning:
                    return SystemIcons.Warning;
                case TaskDialogIcon.Error:
                    return SystemIcons.Error;
                case TaskDialogIcon.Information:
                    return SystemIcons.Information;
                case TaskDialogIcon.Shield:
                    return SystemIcons.Shield;
                default:
                    return null;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!UITaskDialog.PlaySystemSounds)
                return;
            if (MainIcon == TaskDialogIcon.Error)
                SystemSounds.Hand.Play();
            else if (MainIcon == TaskDialogIcon.Warning)
                SystemSounds.Exclamation.Play();
            else if (MainIcon == TaskDialogIcon.Information)
                SystemSounds.Asterisk.Play();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (RadioButton radio in radioControls)
            {
                if (radio.Checked)
                    RadioButtonIndex = (int)radio.Tag;
            }
            base.OnFormClosed(e);
        }
    }
}
