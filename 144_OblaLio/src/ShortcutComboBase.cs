using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// A drop-down list of the named view shortcuts: the keys 0 to 9 at the indices 0 to 9, then "None" at
    /// index 10 (callers read an index above 9 as no shortcut).
    /// </summary>
    public class ShortcutComboBase : ComboBox
    {
        public ShortcutComboBase()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            for (int key = 0; key < 10; key++)
                Items.Add(key.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Items.Add(Properties.Resources.None);
        }
    }
}
