// Stand-in for DevComponents.DotNetBar.ItemPaintArgs (ribbon suite, no registry serves it): what an item paints with.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ItemPaintArgs
    {
        public ItemPaintArgs(Control containerControl, Graphics g)
        {
            ContainerControl = containerControl;
            Graphics = g;
        }

        public Graphics Graphics { get; }

        public Control ContainerControl { get; }

        public Font Font => ContainerControl?.Font ?? SystemFonts.DefaultFont;
    }
}
