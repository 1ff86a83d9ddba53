// Stand-in for DevComponents.DotNetBar.ButtonItem (ribbon suite, no registry serves it): a ribbon, bar or menu
// button that shows its text and image, can be checked, opens its sub-items, and raises Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonItem : PopupItem
    {
        private bool isChecked;
        private Image image;

        public ButtonItem() : this("", "") { }

        public ButtonItem(string name) : this(name, "") { }

        public ButtonItem(string name, string text) : base(name, text) { }

        public event EventHandler CheckedChanged;

        public override Image Image
        {
            get => image;
            set
            {
                image = value;
                Refresh();
            }
        }

        public Image HoverImage { get; set; }

        public Image PressedImage { get; set; }

        public Icon Icon { get; set; }

        public int ImageIndex { get; set; } = -1;

        public ImageList ImageList { get; set; }

        public eImagePosition ImagePosition { get; set; } = eImagePosition.Left;

        public eButtonStyle ButtonStyle { get; set; } = eButtonStyle.Default;

        public eHotTrackingStyle HotTrackingStyle { get; set; } = eHotTrackingStyle.Default;

        public eButtonColor ColorTable { get; set; } = eButtonColor.Default;

        public int ImagePaddingHorizontal { get; set; } = 8;

        public int ImagePaddingVertical { get; set; } = 6;

        public bool AutoExpandOnClick { get; set; }

        public bool AutoExpand { get; set; }

        public bool AutoExpandMenuItem { get; set; } = true;

        public bool FontBold { get; set; }

        public bool HotFontBold { get; set; }

        public bool HotFontUnderline { get; set; }

        public Size ImageFixedSize { get; set; } = Size.Empty;

        public bool UseSmallImage { get; set; }

        /// <summary>True while the button pulses to draw the eye.</summary>
        internal bool IsPulsing { get; private set; }

        public void Pulse()
        {
            IsPulsing = true;
            Refresh();
        }

        public void StopPulse()
        {
            IsPulsing = false;
            Refresh();
        }

        /// <summary>Whether a click opens the sub-items: so when AutoExpandOnClick is set and there are sub-items.</summary>
        protected virtual bool ShouldAutoExpandOnClick => AutoExpandOnClick && SubItems.Count > 0;

        public bool RibbonWordWrap { get; set; } = true;

        public int SubItemsExpandWidth { get; set; } = 12;

        public Size FixedSize { get; set; }

        public bool SplitButton { get; set; }

        public Color HotForeColor { get; set; } = Color.Empty;

        public Color ForeColor { get; set; } = Color.Empty;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                Refresh();
            }
        }

        protected override void OnClick()
        {
            base.OnClick();
            if (ShouldAutoExpandOnClick) Popup(PopupLocation);
        }

        public override void RecalcSize()
        {
            if (FixedSize.Width > 0 && FixedSize.Height > 0)
            {
                WidthInternal = FixedSize.Width;
                HeightInternal = FixedSize.Height;
                return;
            }
            Size text = ButtonStyle == eButtonStyle.Default && Image != null ? Size.Empty
                : TextRenderer.MeasureText(Text ?? "", SystemFonts.MenuFont);
            Size img = Image == null ? Size.Empty : ImageFixedSize.IsEmpty ? Image.Size : ImageFixedSize;
            if (ImagePosition == eImagePosition.Top || ImagePosition == eImagePosition.Bottom)
            {
                WidthInternal = Math.Max(text.Width, img.Width + ImagePaddingHorizontal) + 4;
                HeightInternal = text.Height + img.Height + ImagePaddingVertical + 4;
            }
            else
            {
                WidthInternal = text.Width + img.Width + ImagePaddingHorizontal + 4;
                HeightInternal = Math.Max(text.Height, img.Height + ImagePaddingVertical) + 4;
            }
            if (SubItems.Count > 0) WidthInternal += SubItemsExpandWidth;
        }

        /// <summary>Draws the button: pressed or hot background, the image, then the text beside or under it.</summary>
        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            if (Checked || Expanded) p.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
            Image img = Image;
            int textLeft = r.X + 2, textTop = r.Y;
            if (img != null && ButtonStyle != eButtonStyle.TextOnlyAlways)
            {
                if (ImagePosition == eImagePosition.Top)
                {
                    Size s = ImageFixedSize.IsEmpty ? img.Size : ImageFixedSize;
                    p.Graphics.DrawImage(img, r.X + (r.Width - s.Width) / 2, r.Y + ImagePaddingVertical / 2, s.Width, s.Height);
                    textTop = r.Y + s.Height + ImagePaddingVertical;
                }
                else
                {
                    Size s = ImageFixedSize.IsEmpty ? img.Size : ImageFixedSize;
                    p.Graphics.DrawImage(img, r.X + ImagePaddingHorizontal / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height);
                    textLeft = r.X + s.Width + ImagePaddingHorizontal;
                }
            }
            if (img == null || ButtonStyle != eButtonStyle.Default || ImagePosition == eImagePosition.Top)
            {
                ItemPainter.DrawText(p.Graphics, Text, p.Font, ForeColor, Rectangle.FromLTRB(textLeft, textTop, r.Right, r.Bottom), Enabled);
            }
        }

        protected override void CopyToItem(BaseItem copy)
        {
            base.CopyToItem(copy);
            ButtonItem b = (ButtonItem)copy;
            b.Image = Image;
            b.ImagePosition = ImagePosition;
            b.ButtonStyle = ButtonStyle;
            b.Checked = Checked;
            b.AutoExpandOnClick = AutoExpandOnClick;
        }
    }
}
