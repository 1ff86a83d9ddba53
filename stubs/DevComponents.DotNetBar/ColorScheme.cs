// Stand-in for DevComponents.DotNetBar.ColorScheme (ribbon suite, no registry serves it): the named colors that bars,
// panels, items and explorer bars paint with; a style refers to one by its eColorSchemePart.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorScheme
    {
        public Color BarBackground { get; set; } = SystemColors.Control;

        public Color BarBackground2 { get; set; } = SystemColors.Control;

        public Color BarCaptionBackground { get; set; } = SystemColors.ActiveCaption;

        public Color BarCaptionInactiveBackground { get; set; } = SystemColors.InactiveCaption;

        public Color BarCaptionText { get; set; } = SystemColors.ControlText;

        public Color BarDockedBorder { get; set; } = SystemColors.ControlDark;

        public Color DockSiteBackColor { get; set; } = SystemColors.Control;

        public Color DockSiteBackColor2 { get; set; } = SystemColors.Control;

        public Color ExplorerBarBackground { get; set; } = SystemColors.Control;

        public Color ExplorerBarBackground2 { get; set; } = SystemColors.Control;

        public Color GalleryItemHoverText { get; set; } = SystemColors.HighlightText;

        public Color ItemBackground { get; set; } = Color.Empty;

        public Color ItemBackground2 { get; set; } = Color.Empty;

        public Color ItemBorder { get; set; } = SystemColors.ControlDark;

        public Color ItemDesignTimeBorder { get; set; } = SystemColors.ControlDark;

        public Color ItemPressedBackground { get; set; } = SystemColors.ControlLight;

        public Color ItemPressedBackground2 { get; set; } = SystemColors.ControlLight;

        public Color MainPanelBackground { get; set; } = SystemColors.Control;

        public Color PanelBackground { get; set; } = SystemColors.Control;

        public Color PanelBackground2 { get; set; } = SystemColors.Control;

        public Color PanelBorder { get; set; } = SystemColors.ControlDark;

        public Color PanelText { get; set; } = SystemColors.ControlText;

        /// <summary>The color of a scheme part; Color.Empty for None.</summary>
        public Color GetColor(eColorSchemePart part)
        {
            if (part == eColorSchemePart.None) return Color.Empty;
            var property = typeof(ColorScheme).GetProperty(part.ToString());
            return property != null ? (Color)property.GetValue(this) : Color.Empty;
        }
    }
}
