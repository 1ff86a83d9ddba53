// Stand-in for DevComponents.DotNetBar.Controls.ComboBoxEx (ribbon suite, no registry serves it): a combo box that
// draws its items (their text, and the image of an item that has one) and tells when its list drops down or closes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public delegate void DropDownChangeEventHandler(object sender, bool expanded);

    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public event DropDownChangeEventHandler DropDownChange;

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public bool ThemeAware { get; set; }

        public bool IsStandalone { get; set; } = true;

        public bool UseCustomBackColor { get; set; }

        /// <summary>The text color of a disabled box; Color.Empty for the system's.</summary>
        public Color DisabledForeColor { get; set; } = Color.Empty;

        /// <summary>The colors the items' text is drawn with; null for the system colors.</summary>
        public Rendering.Office2007ButtonItemColorTable ComboItemColors { get; set; }

        /// <summary>Whether the focus rectangle is drawn on the focused item.</summary>
        public bool FocusCuesEnabled { get; set; } = true;

        /// <summary>The colors the items are drawn with: ComboItemColors, else the renderer's for combo items.</summary>
        protected Rendering.Office2007ButtonItemColorTable GetComboItemColor()
        {
            if (ComboItemColors != null) return ComboItemColors;
            if (Rendering.GlobalManager.Renderer is Rendering.Office2007Renderer renderer && renderer.ColorTable != null
                && renderer.ColorTable.ButtonItemColors.Count > 0)
                return renderer.ColorTable.ButtonItemColors[0];
            return new Rendering.Office2007ButtonItemColorTable();
        }

        /// <summary>Fills the list with the names of the installed font families.</summary>
        public void LoadFonts()
        {
            Items.Clear();
            foreach (FontFamily family in FontFamily.Families) Items.Add(family.Name);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            DropDownChange?.Invoke(this, true);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            DropDownChange?.Invoke(this, false);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= Items.Count) return;
            e.DrawBackground();
            DrawObjectItem(e);
            e.DrawFocusRectangle();
        }

        /// <summary>Draws one item of the list: its image if it has one, then its text.</summary>
        protected virtual void DrawObjectItem(DrawItemEventArgs e)
        {
            object item = Items[e.Index];
            Rectangle r = e.Bounds;
            // An item that has an Image property (a combo item of the editors) shows its image before the text.
            if (TypeDescriptor.GetProperties(item)["Image"]?.GetValue(item) is Image image)
            {
                e.Graphics.DrawImage(image, r.X + 1, r.Y + (r.Height - image.Height) / 2);
                r = Rectangle.FromLTRB(r.X + image.Width + 3, r.Y, r.Right, r.Bottom);
            }
            Color text = !Enabled ? (DisabledForeColor.IsEmpty ? SystemColors.GrayText : DisabledForeColor)
                : (e.State & DrawItemState.Selected) == 0 && ComboItemColors != null && !ComboItemColors.Default.Text.IsEmpty
                ? ComboItemColors.Default.Text : e.ForeColor;
            TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, r, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
