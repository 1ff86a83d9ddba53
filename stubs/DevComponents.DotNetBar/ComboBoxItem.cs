// Stand-in for DevComponents.DotNetBar.ComboBoxItem (ribbon suite, no registry serves it): an item that holds a
// combo box: its list, selection and text are the combo box's, and a caption may show before it.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar
{
    public class ComboBoxItem : ImageItem
    {
        public ComboBoxItem() : this("", "") { }

        public ComboBoxItem(string name) : this(name, "") { }

        public ComboBoxItem(string name, string caption) : base(name, caption)
        {
            ComboBoxEx = new ComboBoxEx { Width = 64 };
            ComboBoxEx.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            ComboBoxEx.TextChanged += (s, e) => ComboBoxTextChanged?.Invoke(this, e);
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler ComboBoxTextChanged;

        /// <summary>The combo box this item shows.</summary>
        public ComboBoxEx ComboBoxEx { get; }

        public ComboBox.ObjectCollection Items => ComboBoxEx.Items;

        public int SelectedIndex
        {
            get => ComboBoxEx.SelectedIndex;
            set => ComboBoxEx.SelectedIndex = value;
        }

        public object SelectedItem
        {
            get => ComboBoxEx.SelectedItem;
            set => ComboBoxEx.SelectedItem = value;
        }

        public ComboBoxStyle DropDownStyle
        {
            get => ComboBoxEx.DropDownStyle;
            set => ComboBoxEx.DropDownStyle = value;
        }

        public int ComboWidth
        {
            get => ComboBoxEx.Width;
            set => ComboBoxEx.Width = value;
        }

        public int DropDownHeight
        {
            get => ComboBoxEx.DropDownHeight;
            set => ComboBoxEx.DropDownHeight = value;
        }

        public int DropDownWidth
        {
            get => ComboBoxEx.DropDownWidth;
            set => ComboBoxEx.DropDownWidth = value;
        }

        public int ItemHeight
        {
            get => ComboBoxEx.ItemHeight;
            set => ComboBoxEx.ItemHeight = value;
        }

        /// <summary>The text shown before the combo box.</summary>
        public string Caption
        {
            get => Text;
            set => Text = value;
        }

        public bool AlwaysShowCaption { get; set; }

        /// <summary>When set, the list holds the installed font names, each drawn in its own font.</summary>
        public bool FontCombo
        {
            get => fontCombo;
            set
            {
                if (fontCombo == value) return;
                fontCombo = value;
                if (!value) return;
                ComboBoxEx.Items.Clear();
                foreach (FontFamily family in FontFamily.Families) ComboBoxEx.Items.Add(family.Name);
            }
        }
        private bool fontCombo;

        public bool IsStandalone
        {
            get => ComboBoxEx.IsStandalone;
            set => ComboBoxEx.IsStandalone = value;
        }

        public override void RecalcSize()
        {
            int caption = AlwaysShowCaption && !string.IsNullOrEmpty(Caption) ? TextRenderer.MeasureText(Caption, SystemFonts.MenuFont).Width + 4 : 0;
            WidthInternal = caption + ComboWidth;
            HeightInternal = Math.Max(ComboBoxEx.Height, 22);
        }

        /// <summary>Places the combo box on the control that hosts the item, beside the caption.</summary>
        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            int caption = 0;
            if (AlwaysShowCaption && !string.IsNullOrEmpty(Caption))
            {
                caption = TextRenderer.MeasureText(Caption, p.Font).Width + 4;
                ItemPainter.DrawText(p.Graphics, Caption, p.Font, Color.Empty, new Rectangle(r.X, r.Y, caption, r.Height), Enabled);
            }
            ItemPainter.Host(ComboBoxEx, p.ContainerControl, new Rectangle(r.X + caption, r.Y, r.Width - caption, r.Height), Visible && Enabled);
        }

        protected override void OnVisibleChanged(bool newValue)
        {
            ComboBoxEx.Visible = newValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ComboBoxEx.Dispose();
            base.Dispose(disposing);
        }
    }
}
