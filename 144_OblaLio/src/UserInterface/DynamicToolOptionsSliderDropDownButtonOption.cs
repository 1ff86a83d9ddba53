/*
 * Wraps a SliderDropDownButton as an integer slider option and re-raises the button's events with
 * this wrapper as the sender. Value changed and value changing are passed on as they are, and a
 * mouse press on the button is passed on as ValueBeforeChange. Reads of Value are held between
 * Minimum and Maximum. Those bounds start at the full int range, so no limit applies until they
 * are set. Writes go to the button without that limit.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    class DynamicToolOptionsSliderDropDownButtonOption : DynamicToolOptionsBaseItemOption<SliderDropDownButton>, ISliderOption<int>
    {
        public DynamicToolOptionsSliderDropDownButtonOption(SliderDropDownButton item) : base(item)
        {
            item.OnValueChanged += SliderDropDownButtonItem_ValueChanged;
            item.OnValueChanging += SliderDropDownButtonItem_ValueChanging;
            // A mouse press on the button is the only signal used here for the start of an
            // interaction.
            item.MouseDown += SliderDropDownButtonItem_SliderInteractionBegin;
        }

        #region ISliderOption<int> Members

        public event EventHandler ValueBeforeChange;
        public event EventHandler ValueChanging;
        public event EventHandler ValueChanged;

        public int Value
        {
            get
            {
                // The drop-down slider itself is unbounded (each drag adds to the value set last);
                // the value read is held within Minimum and Maximum.
                return Math.Max(Minimum, Math.Min(Maximum, item.Value));
            }
            set
            {
                // The value is stored without the limit. With Minimum 0 and Maximum 10, setting 15
                // leaves the button at 15, but Value reads back 10.
                item.Value = value;
            }
        }

        public int Minimum { get; set; } = int.MinValue;

        public int Maximum { get; set; } = int.MaxValue;

        public string OverlayHelpId { get; set; }

        /// <summary>
        /// Does the same as the Value setter, so this path is not limited either.
        /// </summary>
        public void SetValue(int value)
        {
            item.Value = value;
        }
        #endregion ISliderOption Members

        void SliderDropDownButtonItem_ValueChanged(object sender, EventArgs args)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        void SliderDropDownButtonItem_ValueChanging(object sender, EventArgs args)
        {
            if (this.ValueChanging != null)
            {
                this.ValueChanging(this, args);
            }
        }

        void SliderDropDownButtonItem_SliderInteractionBegin(object sender, MouseEventArgs args)
        {
            if (this.ValueBeforeChange != null)
            {
                this.ValueBeforeChange(this, args);
            }
        }
    }
}
