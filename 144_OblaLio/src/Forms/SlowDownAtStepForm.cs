using System.Windows.Forms;

namespace OblaLio.Forms
{
    /// <summary>
    /// Asks how to replay a journal: the journal file, the step from which replay slows down, the step it breaks
    /// at, the delay between steps (ms), and whether it runs as a demo and is recorded to a video (with or without
    /// skipping frames). The numbers are kept as the text typed; the caller parses them.
    /// </summary>
    internal class SlowDownAtStepForm : UIBaseForm
    {
        private readonly TextBox journalTextBox = new TextBox { Width = 260 };
        private readonly TextBox slowDownTextBox = new TextBox { Width = 80 };
        private readonly TextBox breakAtTextBox = new TextBox { Width = 80 };
        private readonly TextBox delayTextBox = new TextBox { Width = 80 };
        private readonly CheckBox demoCheckBox = new CheckBox { Text = "Demo mode", AutoSize = true };
        private readonly CheckBox makeAviCheckBox = new CheckBox { Text = "Record video", AutoSize = true };
        private readonly CheckBox doNotSkipFramesCheckBox = new CheckBox { Text = "Do not skip frames", AutoSize = true };

        public SlowDownAtStepForm()
        {
            Text = "Replay journal with delay";
            journalTextBox.Text = UserSettings.Default.CurrentJournalLocation;
            var browse = new Button { Text = "...", Width = 30 };
            browse.Click += (sender, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = MainForm.JournalFileDialogFilter, FileName = journalTextBox.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        journalTextBox.Text = dialog.FileName;
                }
            };
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Journal:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(journalTextBox, 1, 0);
            layout.Controls.Add(browse, 2, 0);
            layout.Controls.Add(new Label { Text = "Slow down at step:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(slowDownTextBox, 1, 1);
            layout.Controls.Add(new Label { Text = "Break at step:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            layout.Controls.Add(breakAtTextBox, 1, 2);
            layout.Controls.Add(new Label { Text = "Delay (ms):", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            layout.Controls.Add(delayTextBox, 1, 3);
            layout.Controls.Add(demoCheckBox, 1, 4);
            layout.Controls.Add(makeAviCheckBox, 1, 5);
            layout.Controls.Add(doNotSkipFramesCheckBox, 1, 6);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 7);
            layout.SetColumnSpan(buttons, 3);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(460, 280);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The journal file to replay.</summary>
        public string JournalToPlay
        {
            get { return journalTextBox.Text; }
            set { journalTextBox.Text = value; }
        }

        /// <summary>The step from which replay slows down, as text.</summary>
        public string JournalSlowDown
        {
            get { return slowDownTextBox.Text; }
            set { slowDownTextBox.Text = value; }
        }

        /// <summary>The step replay breaks at, as text.</summary>
        public string BreakAtStepNumber
        {
            get { return breakAtTextBox.Text; }
            set { breakAtTextBox.Text = value; }
        }

        /// <summary>The delay between steps in milliseconds, as text.</summary>
        public string DelayAmount
        {
            get { return delayTextBox.Text; }
            set { delayTextBox.Text = value; }
        }

        public bool DemoMode => demoCheckBox.Checked;

        public bool IsMakeAVI => makeAviCheckBox.Checked;

        public bool DoNotSkipFrames => doNotSkipFramesCheckBox.Checked;
    }
}
