/*
 * A LabelItem whose Update sets the given back colour and fixed padding of 3 on top and 2 on the
 * bottom.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    class AnalysisHeaderLabelItem : LabelItem
    {
        const int paddingTop = 3;
        const int paddingBottom = 2;

        public void Update(Color backColor)
        {
            this.BackColor = backColor;
            this.PaddingTop = paddingTop;
            this.PaddingBottom = paddingBottom;
        }
    }
}
