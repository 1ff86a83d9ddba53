// Stand-in for DevComponents.DotNetBar.ContextMenuBar (ribbon suite, no registry serves it): a bar that holds context menus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ContextMenuBar : Bar
    {
    }
}
