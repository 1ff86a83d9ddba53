// Stand-in for DevComponents.DotNetBar.Controls.CheckBoxX (ribbon suite, no registry serves it): a check box that can
// act as a radio button (checking it unchecks the radio-style boxes beside it), with a text color.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        /// <summary>Raised after the check state changed.</summary>
        public event EventHandler CheckValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public eCheckBoxStyle CheckBoxStyle { get; set; } = eCheckBoxStyle.CheckBox;

        public Color TextColor
        {
            get => ForeColor;
            set => ForeColor = value;
        }

        protected override void OnClick(EventArgs e)
        {
            // A radio button is only ever checked by a click.
            if (CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked) return;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && CheckBoxStyle == eCheckBoxStyle.RadioButton && Parent != null)
            {
                foreach (Control control in Parent.Controls)
                {
                    if (control != this && control is CheckBoxX other && other.CheckBoxStyle == eCheckBoxStyle.RadioButton) other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
            CheckValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
