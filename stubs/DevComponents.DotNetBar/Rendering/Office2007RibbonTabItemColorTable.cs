// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabItemColorTable (ribbon suite, no registry serves it): the colors of a ribbon tab in each of its states.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabItemColorTable
    {
        public string Name { get; set; }

        public Office2007RibbonTabItemStateColorTable Default { get; set; } = new Office2007RibbonTabItemStateColorTable();

        public Office2007RibbonTabItemStateColorTable MouseOver { get; set; } = new Office2007RibbonTabItemStateColorTable();

        public Office2007RibbonTabItemStateColorTable Selected { get; set; } = new Office2007RibbonTabItemStateColorTable();

        public Office2007RibbonTabItemStateColorTable SelectedMouseOver { get; set; } = new Office2007RibbonTabItemStateColorTable();
    }
}
