// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabItemStateColorTable (ribbon suite, no registry serves it): the colors of a ribbon tab in one state.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabItemStateColorTable
    {
        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable OuterBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable InnerBorder { get; set; } = new LinearGradientColorTable();

        public Color Text { get; set; } = Color.Empty;
    }
}
