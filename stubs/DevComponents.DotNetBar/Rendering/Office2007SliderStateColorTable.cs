// Stand-in for DevComponents.DotNetBar.Rendering.Office2007SliderStateColorTable (ribbon suite, no registry serves it): the colors of a slider part in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007SliderStateColorTable
    {
        public Color LabelColor { get; set; } = Color.Empty;

        public Color SliderLabelColor { get; set; } = Color.Empty;

        public GradientColorTable PartBackground { get; set; } = new GradientColorTable();

        public Color PartBorderColor { get; set; } = Color.Empty;

        public Color PartForeColor { get; set; } = Color.Empty;

        public Color PartForeLightColor { get; set; } = Color.Empty;

        public Color TrackLineColor { get; set; } = Color.Empty;
    }
}
