// Stand-in for DevComponents.DotNetBar.MenuPanel (ribbon suite, no registry serves it): the popup that shows a menu.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class MenuPanel : ItemControl
    {
    }
}
