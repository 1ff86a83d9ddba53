// Part of the stand-in for the editors of the ribbon suite (DevComponents.Editors): an input box for a number between
// a minimum and a maximum, typed in or stepped with the up/down buttons; empty shows the watermark when allowed.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public abstract class NumericInput : Control
    {
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };
        private readonly VScrollBar upDown = new VScrollBar { Dock = DockStyle.Right, Width = 16, Minimum = 0, Maximum = 2, LargeChange = 1, Value = 1 };
        private double value;
        private bool empty;

        protected NumericInput()
        {
            Height = 20;
            Controls.Add(box);
            Controls.Add(upDown);
            upDown.ValueChanged += (s, e) =>
            {
                if (upDown.Value == 1) return;
                double step = upDown.Value == 0 ? IncrementValue : -IncrementValue;
                upDown.Value = 1;
                SetValue(value + step);
            };
            box.Leave += (s, e) => Commit();
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) Commit();
                else if (e.KeyCode == Keys.Up) SetValue(value + IncrementValue);
                else if (e.KeyCode == Keys.Down) SetValue(value - IncrementValue);
            };
            box.GotFocus += (s, e) =>
            {
                if (AutoOverwrite) box.SelectAll();
            };
            ShowText();
        }

        public event EventHandler ValueChanged;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();

        public bool AllowEmptyState { get; set; } = true;

        public bool AutoOverwrite { get; set; }

        public bool ThemeAware { get; set; }

        public bool ShowUpDown
        {
            get => upDown.Visible;
            set => upDown.Visible = value;
        }

        public bool WatermarkEnabled { get; set; } = true;

        public string WatermarkText { get; set; } = "";

        public Color WatermarkColor { get; set; } = SystemColors.GrayText;

        protected abstract double IncrementValue { get; }

        protected abstract double Min { get; }

        protected abstract double Max { get; }

        protected abstract string Format(double v);

        protected double CurrentValue => value;

        /// <summary>Takes the number typed in: an empty box is the empty state where allowed; text that is no number is
        /// dropped and the shown value stays.</summary>
        private void Commit()
        {
            string text = box.Text.Trim();
            if (text.Length == 0 && AllowEmptyState)
            {
                empty = true;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out double typed)) SetValue(typed);
            else ShowText();
        }

        protected void SetValue(double newValue)
        {
            newValue = Math.Max(Min, Math.Min(Max, newValue));
            bool changed = empty || newValue != value;
            value = newValue;
            empty = false;
            ShowText();
            if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Keeps the value within a new minimum or maximum.</summary>
        protected void Clamp()
        {
            if (value < Min || value > Max) SetValue(value);
        }

        private void ShowText()
        {
            box.Text = empty ? "" : Format(value);
            box.ForeColor = ForeColor;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            box.SetBounds(2, Math.Max(0, (Height - box.Height) / 2), Math.Max(0, Width - (ShowUpDown ? upDown.Width : 0) - 4), box.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
