// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTable (ribbon suite, no registry serves it): the colors of a button in each of its states.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemColorTable
    {
        public string Name { get; set; }

        public Office2007ButtonItemStateColorTable Default { get; set; } = new Office2007ButtonItemStateColorTable();

        public Office2007ButtonItemStateColorTable MouseOver { get; set; } = new Office2007ButtonItemStateColorTable();

        public Office2007ButtonItemStateColorTable Pressed { get; set; } = new Office2007ButtonItemStateColorTable();

        public Office2007ButtonItemStateColorTable Checked { get; set; } = new Office2007ButtonItemStateColorTable();

        public Office2007ButtonItemStateColorTable Disabled { get; set; } = new Office2007ButtonItemStateColorTable();

        /// <summary>The colors of a button whose popup is open.</summary>
        public Office2007ButtonItemStateColorTable Expanded { get; set; } = new Office2007ButtonItemStateColorTable();

        /// <summary>The colors of the part of a split button the mouse is not over.</summary>
        public Office2007ButtonItemStateColorTable MouseOverSplitInactive { get; set; } = new Office2007ButtonItemStateColorTable();
    }
}
