// Stand-in for DevComponents.Editors.ComboItem (editors of the ribbon suite, no registry serves it): an entry of a
// combo box: its text (drawn in its font when a font name is set), image and data.
using System.Drawing;

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public ComboItem() : this("") { }

        public ComboItem(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public string FontName { get; set; }

        public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

        public override string ToString() => Text;
    }
}
