// Stand-in for DevComponents.DotNetBar.OfficeForm (ribbon suite, no registry serves it): a styled form; it works as a Windows Forms form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class OfficeForm : Form
    {
    }
}
