// Stand-in for DevComponents.DotNetBar.ColorPreviewEventArgs (ribbon suite, no registry serves it): the color a color
// picker offers for preview.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);

    public class ColorPreviewEventArgs : EventArgs
    {
        public ColorPreviewEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
