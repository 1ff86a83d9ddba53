// Stand-in for DevComponents.DotNetBar.CheckBoxItem (ribbon suite, no registry serves it): a check box or radio button
// item; a click toggles it (a radio button only checks) and raises CheckedChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class CheckBoxItem : BaseItem
    {
        private bool isChecked;

        public CheckBoxItem() { }

        public CheckBoxItem(string name) : base(name, "") { }

        public CheckBoxItem(string name, string text) : base(name, text) { }

        public event CheckBoxChangeEventHandler CheckedChanged;

        public eCheckBoxStyle CheckBoxStyle { get; set; } = eCheckBoxStyle.CheckBox;

        public Color TextColor { get; set; } = Color.Empty;

        public bool TextVisible { get; set; } = true;

        public CheckState CheckState
        {
            get => Checked ? CheckState.Checked : CheckState.Unchecked;
            set => Checked = value != CheckState.Unchecked;
        }

        public virtual bool Checked
        {
            get => isChecked;
            set => SetChecked(value, eEventSource.Code);
        }

        internal void SetChecked(bool value, eEventSource source)
        {
            if (isChecked == value) return;
            isChecked = value;
            if (isChecked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                // Checking a radio button unchecks the other radio buttons beside it.
                foreach (BaseItem item in Parent.SubItems)
                {
                    if (item != this && item is CheckBoxItem c && c.CheckBoxStyle == eCheckBoxStyle.RadioButton) c.SetChecked(false, source);
                }
            }
            CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs());
            Refresh();
        }

        protected override void OnClick()
        {
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton) SetChecked(true, eEventSource.Mouse);
            else SetChecked(!Checked, eEventSource.Mouse);
            base.OnClick();
        }

        public override void RecalcSize()
        {
            Size s = TextRenderer.MeasureText(Text ?? "", SystemFonts.MenuFont);
            WidthInternal = s.Width + 20;
            HeightInternal = Math.Max(s.Height + 4, 18);
        }

        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            Rectangle box = new Rectangle(r.X + 1, r.Y + (r.Height - 13) / 2, 13, 13);
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton)
                ControlPaint.DrawRadioButton(p.Graphics, box, Checked ? ButtonState.Checked : ButtonState.Normal);
            else
                ControlPaint.DrawCheckBox(p.Graphics, box, Checked ? ButtonState.Checked : ButtonState.Normal);
            if (TextVisible) ItemPainter.DrawText(p.Graphics, Text, p.Font, TextColor, Rectangle.FromLTRB(box.Right + 4, r.Y, r.Right, r.Bottom), Enabled);
        }
    }
}
