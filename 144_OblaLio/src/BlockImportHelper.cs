using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The symbol import's undo name and the question it asks when the document already holds
    /// another version of the picked symbol.
    /// </summary>
    internal static class BlockImportHelper
    {
        public static string ImportSymbolTranslatedString
        {
            get { return "Import Symbol"; }
        }

        /// <summary>
        /// Asks whether to use the document's version of the symbol, replace it with the library's,
        /// or keep both. False when the user cancels.
        /// </summary>
        public static bool TryShowImportBlockDialog(out ImportBlockDialogOption option)
        {
            option = ImportBlockDialogOption.overwrite;
            using (var form = new Form())
            {
                form.Text = ImportSymbolTranslatedString;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(420, 110);

                var label = new Label
                {
                    Text = "Another version of this symbol is already in the document.",
                    Location = new Point(12, 12),
                    Size = new Size(396, 40)
                };
                form.Controls.Add(label);

                var choices = new[]
                {
                    new { Text = "Use existing", Option = ImportBlockDialogOption.Use },
                    new { Text = "Replace", Option = ImportBlockDialogOption.Replace },
                    new { Text = "Keep both", Option = ImportBlockDialogOption.KeepBoth }
                };
                ImportBlockDialogOption chosen = option;
                int x = 12;
                foreach (var choice in choices)
                {
                    var value = choice.Option;
                    var button = new Button { Text = choice.Text, Location = new Point(x, 70), Size = new Size(90, 26), DialogResult = DialogResult.OK };
                    button.Click += (sender, e) => chosen = value;
                    form.Controls.Add(button);
                    x += 98;
                }
                var cancel = new Button { Text = "Cancel", Location = new Point(x, 70), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };
                form.Controls.Add(cancel);
                form.CancelButton = cancel;

                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                option = chosen;
                return true;
            }
        }
    }
}
