using System.Windows.Forms;

namespace OblaLio.Forms
{
    /// <summary>
    /// Asks for a journal book (the name its chapter files start with) and the first and last chapter to run. The
    /// values are kept as the text typed; the caller parses the numbers.
    /// </summary>
    internal class ChapteringForm : UIBaseForm
    {
        private readonly TextBox bookNameTextBox = new TextBox { Width = 240 };
        private readonly TextBox startChapterTextBox = new TextBox { Width = 80 };
        private readonly TextBox endChapterTextBox = new TextBox { Width = 80 };

        public ChapteringForm()
        {
            Text = "Run chapters";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Book:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(bookNameTextBox, 1, 0);
            layout.Controls.Add(new Label { Text = "First chapter:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            layout.Controls.Add(startChapterTextBox, 1, 1);
            layout.Controls.Add(new Label { Text = "Last chapter:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            layout.Controls.Add(endChapterTextBox, 1, 2);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons, 0, 3);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(360, 150);
            StartPosition = FormStartPosition.CenterParent;
        }

        public string BookName
        {
            get { return bookNameTextBox.Text; }
            set { bookNameTextBox.Text = value; }
        }

        public string StartChapterNumber
        {
            get { return startChapterTextBox.Text; }
            set { startChapterTextBox.Text = value; }
        }

        public string EndChapterNumber
        {
            get { return endChapterTextBox.Text; }
            set { endChapterTextBox.Text = value; }
        }
    }
}
