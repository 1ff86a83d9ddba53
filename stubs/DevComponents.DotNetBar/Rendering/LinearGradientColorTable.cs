// Stand-in for DevComponents.DotNetBar.Rendering.LinearGradientColorTable (ribbon suite, no registry serves it): two colors and the angle of a gradient between them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class LinearGradientColorTable
    {
        public LinearGradientColorTable() { }

        public LinearGradientColorTable(Color color) : this(color, Color.Empty) { }

        public LinearGradientColorTable(Color start, Color end) : this(start, end, 90) { }

        public LinearGradientColorTable(Color start, Color end, int gradientAngle)
        {
            Start = start;
            End = end;
            GradientAngle = gradientAngle;
        }

        public Color Start { get; set; } = Color.Empty;

        public Color End { get; set; } = Color.Empty;

        public int GradientAngle { get; set; } = 90;

        /// <summary>True when neither color is set.</summary>
        public bool IsEmpty => Start.IsEmpty && End.IsEmpty;
    }
}
