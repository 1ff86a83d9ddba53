// Stand-in for DevComponents.DotNetBar.SuperTabControl (ribbon suite, no registry serves it): a tab control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControl : System.Windows.Forms.Control
    {
    }
}
