// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemStateColorTable (ribbon suite, no registry serves it): the colors of a button in one state.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemStateColorTable
    {
        public LinearGradientColorTable TopBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable BottomBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TopBackgroundHighlight { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable BottomBackgroundHighlight { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable OuterBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable InnerBorder { get; set; } = new LinearGradientColorTable();

        public int OuterBorderWidth { get; set; } = 1;

        public Color Text { get; set; } = Color.Empty;
    }
}
