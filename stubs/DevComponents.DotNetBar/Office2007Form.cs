// Stand-in for DevComponents.DotNetBar.Office2007Form (ribbon suite, no registry serves it): a styled form; it works as a Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }
}
