// Stand-in for DevComponents.DotNetBar.Controls.Slider (ribbon suite, no registry serves it): a control that shows a
// slider item filling it (see SliderItem): its value, range, steps and events are the item's.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Slider : ItemControl
    {
        private readonly SliderItem item = new SliderItem();

        public Slider()
        {
            Items.Add(item);
            item.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            item.ValueChanging += (s, e) => ValueChanging?.Invoke(this, e);
        }

        public event EventHandler ValueChanged;
        public event CancelIntValueEventHandler ValueChanging;

        public int Value
        {
            get => item.Value;
            set => item.Value = value;
        }

        public int Minimum
        {
            get => item.Minimum;
            set => item.Minimum = value;
        }

        public int Maximum
        {
            get => item.Maximum;
            set => item.Maximum = value;
        }

        public int SmallChange
        {
            get => item.Step;
            set => item.Step = value;
        }

        public int LargeChange { get; set; } = 5;

        public bool LabelVisible
        {
            get => item.LabelVisible;
            set => item.LabelVisible = value;
        }

        public int LabelWidth
        {
            get => item.LabelWidth;
            set => item.LabelWidth = value;
        }

        public bool TrackMarker
        {
            get => item.TrackMarker;
            set => item.TrackMarker = value;
        }

        public override string Text
        {
            get => item.Text;
            set => item.Text = value;
        }

        /// <summary>The slider item fills the control.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            item.Width = ClientSize.Width;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.PageUp) item.SetValue(Value + LargeChange, eEventSource.Keyboard);
            else if (e.KeyCode == Keys.PageDown) item.SetValue(Value - LargeChange, eEventSource.Keyboard);
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up) item.SetValue(Value + SmallChange, eEventSource.Keyboard);
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down) item.SetValue(Value - SmallChange, eEventSource.Keyboard);
        }
    }
}
