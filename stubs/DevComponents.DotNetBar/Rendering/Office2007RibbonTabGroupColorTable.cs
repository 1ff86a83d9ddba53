// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabGroupColorTable (ribbon suite, no registry serves it): the colors of a ribbon tab group.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabGroupColorTable
    {
        public string Name { get; set; }

        public System.Drawing.Color Text { get; set; } = System.Drawing.Color.Empty;
    }
}
