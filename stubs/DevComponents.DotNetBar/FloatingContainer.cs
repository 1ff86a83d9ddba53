// Stand-in for DevComponents.DotNetBar.FloatingContainer (ribbon suite, no registry serves it): the window of a floating bar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class FloatingContainer : System.Windows.Forms.Form
    {
    }
}
