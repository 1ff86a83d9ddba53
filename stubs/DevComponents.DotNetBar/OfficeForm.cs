// Stand-in for DevComponents.DotNetBar.OfficeForm (ribbon suite, no registry serves it): a styled form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class OfficeForm : System.Windows.Forms.Form
    {
    }
}
