// Stand-in for DevComponents.DotNetBar.Controls.DataGridViewX (ribbon suite, no registry serves it): a styled grid; it
// works as the Windows Forms grid.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class DataGridViewX : DataGridView
    {
    }
}
