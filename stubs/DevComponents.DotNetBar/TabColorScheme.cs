// Stand-in for DevComponents.DotNetBar.TabColorScheme (ribbon suite, no registry serves it): the colors a tab strip
// paints its background and its normal, hot and selected tabs with.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class TabColorScheme
    {
        public Color TabBackground { get; set; } = Color.Empty;

        public Color TabItemBackground { get; set; } = Color.Empty;

        public Color TabItemBackground2 { get; set; } = Color.Empty;

        public int TabItemBackgroundGradientAngle { get; set; } = 90;

        public Color TabItemBorder { get; set; } = Color.Empty;

        public Color TabItemBorderDark { get; set; } = Color.Empty;

        public Color TabItemBorderLight { get; set; } = Color.Empty;

        public Color TabItemHotBackground { get; set; } = Color.Empty;

        public int TabItemHotBackgroundGradientAngle { get; set; } = 90;

        public Color TabItemHotBorder { get; set; } = Color.Empty;

        public Color TabItemHotBorderDark { get; set; } = Color.Empty;

        public Color TabItemHotBorderLight { get; set; } = Color.Empty;

        public Color TabItemHotText { get; set; } = Color.Empty;

        public Color TabItemSelectedBackground { get; set; } = Color.Empty;

        public int TabItemSelectedBackgroundGradientAngle { get; set; } = 90;

        public Color TabItemSelectedBorder { get; set; } = Color.Empty;

        public Color TabItemSelectedBorderDark { get; set; } = Color.Empty;

        public Color TabItemSelectedBorderLight { get; set; } = Color.Empty;

        public Color TabItemSelectedText { get; set; } = Color.Empty;

        public Color TabItemText { get; set; } = Color.Empty;

        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();

        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();

        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
    }
}
