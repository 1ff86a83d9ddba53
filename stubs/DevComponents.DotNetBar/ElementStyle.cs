// Stand-in for DevComponents.DotNetBar.ElementStyle (ribbon suite, no registry serves it): the background, border,
// padding, margin and text style of an element; it paints an element's background and border.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevComponents.DotNetBar
{
    [ToolboxItem(false)]
    public class ElementStyle : Component
    {
        public string Name { get; set; }

        public string Class { get; set; } = "";

        public string Description { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color BackColor2 { get; set; } = Color.Empty;

        public eColorSchemePart BackColorSchemePart { get; set; }

        public eColorSchemePart BackColor2SchemePart { get; set; }

        public int BackColorGradientAngle { get; set; }

        public BackgroundColorBlendCollection BackColorBlend { get; } = new BackgroundColorBlendCollection();

        public Color TextColor { get; set; } = Color.Empty;

        public eColorSchemePart TextColorSchemePart { get; set; }

        public Font Font { get; set; }

        public eStyleTextAlignment TextAlignment { get; set; }

        public eStyleTextAlignment TextLineAlignment { get; set; } = eStyleTextAlignment.Center;

        public Color TextShadowColor { get; set; } = Color.Empty;

        public Point TextShadowOffset { get; set; }

        /// <summary>Sets the border type of all four sides.</summary>
        public eStyleBorderType Border
        {
            get => BorderTop;
            set => BorderTop = BorderBottom = BorderLeft = BorderRight = value;
        }

        public eStyleBorderType BorderTop { get; set; }

        public eStyleBorderType BorderBottom { get; set; }

        public eStyleBorderType BorderLeft { get; set; }

        public eStyleBorderType BorderRight { get; set; }

        /// <summary>Sets the border width of all four sides.</summary>
        public int BorderWidth
        {
            get => BorderTopWidth;
            set => BorderTopWidth = BorderBottomWidth = BorderLeftWidth = BorderRightWidth = value;
        }

        public int BorderTopWidth { get; set; }

        public int BorderBottomWidth { get; set; }

        public int BorderLeftWidth { get; set; }

        public int BorderRightWidth { get; set; }

        public Color BorderColor { get; set; } = Color.Empty;

        public Color BorderColor2 { get; set; } = Color.Empty;

        public Color BorderColorLight { get; set; } = Color.Empty;

        public Color BorderColorLight2 { get; set; } = Color.Empty;

        public Color BorderTopColor { get; set; } = Color.Empty;

        public Color BorderBottomColor { get; set; } = Color.Empty;

        public Color BorderLeftColor { get; set; } = Color.Empty;

        public Color BorderRightColor { get; set; } = Color.Empty;

        public eColorSchemePart BorderColorSchemePart { get; set; }

        public eColorSchemePart BorderLeftColorSchemePart { get; set; }

        public eCornerType CornerType { get; set; } = eCornerType.Square;

        public eCornerType CornerTypeTopLeft { get; set; } = eCornerType.Inherit;

        public eCornerType CornerTypeTopRight { get; set; } = eCornerType.Inherit;

        public eCornerType CornerTypeBottomLeft { get; set; } = eCornerType.Inherit;

        public eCornerType CornerTypeBottomRight { get; set; } = eCornerType.Inherit;

        public int CornerDiameter { get; set; } = 4;

        /// <summary>Sets the padding of all four sides.</summary>
        public int Padding
        {
            get => PaddingTop;
            set => PaddingTop = PaddingBottom = PaddingLeft = PaddingRight = value;
        }

        public int PaddingTop { get; set; }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int MarginTop { get; set; }

        public int MarginBottom { get; set; }

        public int MarginLeft { get; set; }

        public int MarginRight { get; set; }

        /// <summary>Clears every setting back to the defaults.</summary>
        public void Reset()
        {
            var empty = new ElementStyle();
            ApplyStyle(empty);
            Class = "";
        }

        /// <summary>Takes over every setting of the given style.</summary>
        public void ApplyStyle(ElementStyle style)
        {
            if (style == null) return;
            foreach (var property in typeof(ElementStyle).GetProperties())
            {
                if (!property.CanWrite || property.Name == nameof(Name) || property.GetIndexParameters().Length > 0) continue;
                if (property.Name == nameof(Border) || property.Name == nameof(BorderWidth) || property.Name == nameof(Padding)) continue;
                property.SetValue(this, property.GetValue(style));
            }
            BackColorBlend.Clear();
            foreach (BackgroundColorBlend blend in style.BackColorBlend) BackColorBlend.Add(new BackgroundColorBlend(blend.Color, blend.Position));
        }

        public ElementStyle Copy()
        {
            var copy = new ElementStyle();
            copy.ApplyStyle(this);
            copy.Name = Name;
            return copy;
        }

        /// <summary>Paints the background (a gradient when a second color is set) and the borders in this rectangle.</summary>
        internal void Paint(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0) return;
            if (!BackColor.IsEmpty)
            {
                if (!BackColor2.IsEmpty)
                {
                    using (var brush = new LinearGradientBrush(r, BackColor, BackColor2, BackColorGradientAngle)) g.FillRectangle(brush, r);
                }
                else
                {
                    using (var brush = new SolidBrush(BackColor)) g.FillRectangle(brush, r);
                }
            }
            Color border = BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor;
            using (var pen = new Pen(border))
            {
                if (BorderTop != eStyleBorderType.None && BorderTopWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
                if (BorderBottom != eStyleBorderType.None && BorderBottomWidth > 0) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
                if (BorderLeft != eStyleBorderType.None && BorderLeftWidth > 0) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (BorderRight != eStyleBorderType.None && BorderRightWidth > 0) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            }
        }
    }
}
