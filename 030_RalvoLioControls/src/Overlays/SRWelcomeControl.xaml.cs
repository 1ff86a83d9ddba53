using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Constitutes the top panel of the SRWelcomeControl
    /// </summary>
    public class SrWelcomeControlTopPanel : UserControl
    {
    }

    /// <summary>
    /// Constitutes the left panel of the SRWelcomeControl
    /// </summary>
    public class SrWelcomeControlLeftPanel : UserControl
    {
    }

    /// <summary>
    /// Constitutes the right panel of the SRWelcomeControl
    /// </summary>
    public class SrWelcomeControlRightPanel : UserControl
    {
    }

    /// <summary>
    /// Interaction logic for SRWelcomeControl.xaml
    /// </summary>
    public partial class SrWelcomeControl : UserControl
    {
        /// <summary>
        /// The top, left and right panel types above are empty UserControl subclasses, so all their
        /// content comes from markup.
        /// </summary>
        public SrWelcomeControl()
        {
            this.InitializeComponent();
        }
    }
}
