// Stand-in for DevComponents.DotNetBar.Office2007RibbonForm (ribbon suite, no registry serves it): a form that hosts
// a ribbon; it works as a Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007RibbonForm : Form
    {
        /// <summary>Whether the ribbon is drawn into the glass of the window frame.</summary>
        public bool EnableGlass { get; set; } = true;
    }
}
