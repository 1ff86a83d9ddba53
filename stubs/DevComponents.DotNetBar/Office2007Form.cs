// Stand-in for DevComponents.DotNetBar.Office2007Form (ribbon suite, no registry serves it): a styled form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : System.Windows.Forms.Form
    {
    }
}
