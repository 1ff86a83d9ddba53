/*
 * Internal contract for a control that exposes its text, visibility, underlying WinForms control,
 * help tooltip label and tooltip offset.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OblaLio.Controls
{
    internal interface ISCControl
    {
        string Text { get; }
        bool Visible { get; set; }
        string HelpTooltip { get; }
        Label HelpTooltipLabel { get; set; }
        Control BaseControl { get; }
        Point TooltipOffset { get;  }
    }
}
