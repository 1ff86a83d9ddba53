// Stand-in for DevComponents.DotNetBar.ColorPickerDropDown (ribbon suite, no registry serves it): a button that drops
// down a palette of colors; choosing one sets SelectedColor (raising SelectedColorChanged), and a color under the
// mouse is offered through ColorPreview.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorPickerDropDown : ButtonItem
    {
        private static readonly Color[] Palette =
        {
            Color.White, Color.Black, Color.Gray, Color.Silver, Color.Red, Color.Orange, Color.Yellow, Color.Lime,
            Color.Green, Color.Cyan, Color.Blue, Color.Navy, Color.Magenta, Color.Purple, Color.Brown, Color.Pink,
        };

        private Color selectedColor = Color.Empty;
        private bool paletteAdded;

        public ColorPickerDropDown() { }

        public ColorPickerDropDown(string name, string text) : base(name, text) { }

        public event EventHandler SelectedColorChanged;
        public event ColorPreviewEventHandler ColorPreview;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
                Refresh();
            }
        }

        /// <summary>Puts the palette's swatches in front of the sub-items the first time the popup opens.</summary>
        protected override void OnPopupOpen(PopupOpenEventArgs e)
        {
            if (!paletteAdded)
            {
                paletteAdded = true;
                var swatches = new ItemContainer { MultiLine = true, Name = Name + "_palette" };
                foreach (Color color in Palette)
                {
                    var swatch = new ButtonItem { Tag = color, Image = Swatch(color), Tooltip = color.Name, CanCustomize = false };
                    swatch.Click += (s, a) =>
                    {
                        SelectedColor = (Color)((ButtonItem)s).Tag;
                        ClosePopup();
                    };
                    swatch.MouseEnter += (s, a) => ColorPreview?.Invoke(this, new ColorPreviewEventArgs((Color)((ButtonItem)s).Tag));
                    swatches.SubItems.Add(swatch);
                }
                SubItems.Insert(0, swatches);
            }
            base.OnPopupOpen(e);
        }

        private static Image Swatch(Color color)
        {
            var bitmap = new Bitmap(12, 12);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
                g.DrawRectangle(Pens.Gray, 0, 0, 11, 11);
            }
            return bitmap;
        }

        /// <summary>Draws the button, then a bar of the selected color along its bottom.</summary>
        public override void Paint(ItemPaintArgs p)
        {
            base.Paint(p);
            if (selectedColor.IsEmpty) return;
            Rectangle r = DisplayRectangle;
            using (var brush = new SolidBrush(selectedColor)) p.Graphics.FillRectangle(brush, r.X + 2, r.Bottom - 5, Math.Max(0, r.Width - 4), 4);
        }
    }
}
