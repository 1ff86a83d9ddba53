/*
 * Code-behind that only builds the options control's XAML content.
 */
namespace RalvoLio.Controls
{
    public partial class OptionsControl
    {
        public OptionsControl()
        {
            InitializeComponent();
        }
    }
}
