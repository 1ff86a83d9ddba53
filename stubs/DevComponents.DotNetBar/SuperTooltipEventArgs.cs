// Stand-in for DevComponents.DotNetBar.SuperTooltipEventArgs (ribbon suite, no registry serves it): a rich tooltip
// about to show for a control or item; a handler may change what it shows, or cancel it.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    public class SuperTooltipEventArgs : EventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo tooltipInfo, Point location)
        {
            Source = source;
            TooltipInfo = tooltipInfo;
            Location = location;
        }

        public object Source { get; }

        public SuperTooltipInfo TooltipInfo { get; set; }

        public Point Location { get; set; }

        public bool Cancel { get; set; }
    }
}
