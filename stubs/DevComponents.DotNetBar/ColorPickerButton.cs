// Stand-in for DevComponents.DotNetBar.ColorPickerButton (ribbon suite, no registry serves it): a button that picks a
// color: a click offers the color dialog, and the chosen color shows in a rectangle of the button's image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ColorPickerButton : ButtonX
    {
        private Color selectedColor = Color.Empty;

        public event EventHandler SelectedColorChanged;

        public Color SelectedColor
        {
            get => selectedColor;
            set
            {
                if (selectedColor == value) return;
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>Where on the button the selected color is painted.</summary>
        public Rectangle SelectedColorImageRectangle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = selectedColor })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) SelectedColor = dialog.Color;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selectedColor.IsEmpty || SelectedColorImageRectangle.IsEmpty) return;
            Rectangle r = SelectedColorImageRectangle;
            if (Image != null) r.Offset((Width - Image.Width) / 2, (Height - Image.Height) / 2);
            using (var brush = new SolidBrush(selectedColor)) e.Graphics.FillRectangle(brush, r);
        }
    }
}
