/*
 * Code-behind that only builds the container's XAML content.
 */
namespace RalvoLio.Controls.Status
{
    public partial class InterruptButtonContainer
    {
        public InterruptButtonContainer()
        {
            InitializeComponent();
        }
    }
}
