// Stand-in for DevComponents.DotNetBar.FloatingContainer (ribbon suite, no registry serves it): the window of a floating bar; it works as a Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class FloatingContainer : Form
    {
    }
}
