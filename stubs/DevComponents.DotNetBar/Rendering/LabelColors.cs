// Stand-in for DevComponents.DotNetBar.Rendering.LabelColors (ribbon suite, no registry serves it): the text colors of a label, enabled and disabled.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class LabelColors
    {
        public LabelColors(Color text, Color disabledText)
        {
            Text = text;
            DisabledText = disabledText;
        }

        public Color Text { get; set; }

        public Color DisabledText { get; set; }
    }
}
