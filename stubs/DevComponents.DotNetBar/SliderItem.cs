// Stand-in for DevComponents.DotNetBar.SliderItem (ribbon suite, no registry serves it): an item that sets a whole
// number between a minimum and a maximum: a value label, a decrease button, a track with its thumb and an increase
// button. A click on a button steps the value; a click on the track moves the thumb there.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SliderItem : BaseItem
    {
        private const int ButtonSize = 16;
        private int value;
        private int minimum;
        private int maximum = 100;

        public SliderItem() : this("", "") { }

        public SliderItem(string name) : this(name, "") { }

        public SliderItem(string name, string text) : base(name, text) { }

        public event EventHandler ValueChanged;
        public event CancelIntValueEventHandler ValueChanging;
        public event EventHandler DecreaseButtonClick;
        public event EventHandler IncreaseButtonClick;

        public int Minimum
        {
            get => minimum;
            set
            {
                minimum = value;
                if (this.value < value) Value = value;
            }
        }

        public int Maximum
        {
            get => maximum;
            set
            {
                maximum = value;
                if (this.value > value) Value = value;
            }
        }

        public int Step { get; set; } = 1;

        public eOrientation SliderOrientation { get; set; } = eOrientation.Horizontal;

        public bool LabelVisible { get; set; } = true;

        public int LabelWidth { get; set; } = 38;

        public bool TrackMarker { get; set; } = true;

        /// <summary>The value, kept between Minimum and Maximum; a ValueChanging handler may refuse a new one.</summary>
        public int Value
        {
            get => value;
            set => SetValue(value, eEventSource.Code);
        }

        internal void SetValue(int newValue, eEventSource source)
        {
            newValue = Math.Max(minimum, Math.Min(maximum, newValue));
            if (newValue == value) return;
            var args = new CancelIntValueEventArgs(newValue);
            ValueChanging?.Invoke(this, args);
            if (args.Cancel) return;
            value = Math.Max(minimum, Math.Min(maximum, args.NewValue));
            ValueChanged?.Invoke(this, EventArgs.Empty);
            Refresh();
        }

        /// <summary>The part of the slider at this point of the hosting control.</summary>
        public eSliderPart HitTest(int x, int y)
        {
            Rectangle r = DisplayRectangle;
            if (!r.Contains(x, y)) return eSliderPart.None;
            if (LabelVisible && x < r.X + LabelWidth) return eSliderPart.ValueText;
            Rectangle track = TrackBounds;
            if (x < track.Left) return eSliderPart.DecreaseButton;
            if (x >= track.Right) return eSliderPart.IncreaseButton;
            return Math.Abs(x - ThumbCenter) <= 4 ? eSliderPart.Thumb : eSliderPart.Track;
        }

        private Rectangle TrackBounds
        {
            get
            {
                Rectangle r = DisplayRectangle;
                int left = r.X + (LabelVisible ? LabelWidth : 0) + ButtonSize;
                return new Rectangle(left, r.Y, Math.Max(0, r.Right - ButtonSize - left), r.Height);
            }
        }

        private int ThumbCenter
        {
            get
            {
                Rectangle track = TrackBounds;
                double f = maximum > minimum ? (value - minimum) / (double)(maximum - minimum) : 0;
                return track.Left + (int)Math.Round(f * track.Width);
            }
        }

        public override void InternalMouseUp(MouseEventArgs e)
        {
            base.InternalMouseUp(e);
            switch (HitTest(e.X, e.Y))
            {
                case eSliderPart.DecreaseButton:
                    SetValue(value - Step, eEventSource.Mouse);
                    DecreaseButtonClick?.Invoke(this, EventArgs.Empty);
                    break;
                case eSliderPart.IncreaseButton:
                    SetValue(value + Step, eEventSource.Mouse);
                    IncreaseButtonClick?.Invoke(this, EventArgs.Empty);
                    break;
                case eSliderPart.Track:
                case eSliderPart.Thumb:
                    Rectangle track = TrackBounds;
                    if (track.Width > 0) SetValue(minimum + (int)Math.Round((e.X - track.Left) * (double)(maximum - minimum) / track.Width), eEventSource.Mouse);
                    break;
            }
        }

        public override void RecalcSize()
        {
            WidthInternal = FixedWidth > 0 ? FixedWidth : 136;
            HeightInternal = FixedHeight > 0 ? FixedHeight : 22;
        }

        public override void Paint(ItemPaintArgs p)
        {
            Rectangle r = DisplayRectangle;
            if (LabelVisible)
            {
                ItemPainter.DrawText(p.Graphics, Text.Length > 0 ? Text : value.ToString(), p.Font, Color.Empty, new Rectangle(r.X, r.Y, LabelWidth, r.Height), Enabled);
            }
            Rectangle track = TrackBounds;
            int mid = r.Y + r.Height / 2;
            ItemPainter.DrawText(p.Graphics, "-", p.Font, Color.Empty, new Rectangle(track.Left - ButtonSize, r.Y, ButtonSize, r.Height), Enabled);
            ItemPainter.DrawText(p.Graphics, "+", p.Font, Color.Empty, new Rectangle(track.Right, r.Y, ButtonSize, r.Height), Enabled);
            p.Graphics.DrawLine(SystemPens.ControlDark, track.Left, mid, track.Right, mid);
            if (TrackMarker) p.Graphics.DrawLine(SystemPens.ControlDark, track.Left + track.Width / 2, mid - 3, track.Left + track.Width / 2, mid + 3);
            p.Graphics.FillRectangle(Enabled ? SystemBrushes.ControlDarkDark : SystemBrushes.ControlDark, ThumbCenter - 3, mid - 6, 6, 12);
        }
    }
}
