// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ScrollBarStateColorTable (ribbon suite, no registry serves it): the colors of a scroll bar in one state.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ScrollBarStateColorTable
    {
        public LinearGradientColorTable Background { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable Border { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ThumbInnerBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ThumbOuterBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable ThumbSignBackground { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TrackInnerBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TrackOuterBorder { get; set; } = new LinearGradientColorTable();

        public LinearGradientColorTable TrackSignBackground { get; set; } = new LinearGradientColorTable();
    }
}
