using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Slider option that re-raises the item's events with this option as sender. ValueBeforeChange
    /// comes from SliderInteractionBegin, so listeners can note the value at the start of an
    /// interaction.
    /// </summary>
    class DynamicToolOptionsSliderDropDownButtonOption : DynamicToolOptionsBaseItemOption<SliderDropDownButton>, ISliderOption<int>
    {
        #region ISliderOption<int> Members

        public event EventHandler ValueBeforeChange;
        public event EventHandler ValueChanging;
        public event EventHandler ValueChanged;

        public int Value
        {
            get
            {
                return item.Value;
            }
            set
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Writes item.Value directly, the same as the Value setter.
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
