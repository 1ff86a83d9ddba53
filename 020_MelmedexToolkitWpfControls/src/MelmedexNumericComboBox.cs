using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A numeric text box used as the editor of a numeric combo box column: the value is typed in its text box.
    /// </summary>
    public class MelmedexNumericComboBox : MelmedexNumericTextBox
    {
        /// <summary>
        /// Gets the text box the value is typed in (PART_TextBox of the template; null until the template is applied).
        /// </summary>
        public TextBox ComboTextBox
        {
            get
            {
                return TextBox;
            }
        }
    }
}
