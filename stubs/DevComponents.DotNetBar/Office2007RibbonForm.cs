// Stand-in for DevComponents.DotNetBar.Office2007RibbonForm (ribbon suite, no registry serves it): a form that hosts a ribbon.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007RibbonForm : System.Windows.Forms.Form
    {
    }
}
