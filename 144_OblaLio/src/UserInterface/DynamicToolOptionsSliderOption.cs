/*
 * Wraps a slider item as an integer slider option and forwards its three notifications under this
 * option's identity. A mouse press is reported as ValueBeforeChange, the slider's changing
 * notification as ValueChanging and its changed notification as ValueChanged. The handlers are
 * attached in the constructor and are never detached. Range and value pass straight through to the
 * item.
 */
using System;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsSliderOption : DynamicToolOptionsBaseItemOption<SliderItem>, ISliderOption<int>
    {
        /// <summary>
        /// Raised when the mouse is pressed on the slider, ahead of any change a drag may cause, so
        /// listeners can record the prior value.
        /// </summary>
        public event EventHandler ValueBeforeChange;
        public event EventHandler ValueChanging;
        public event EventHandler ValueChanged;


        public DynamicToolOptionsSliderOption(SliderItem item) : base(item)
        {
            item.ValueChanged += OnValueChanged;
            // The handler hands the same CancelIntValueEventArgs instance on to subscribers.
            item.ValueChanging += OnValueChanging;
            item.MouseDown += OnValueBeforeChange;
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

        public int Value
        {
            get => item.Value;
            set => item.Value = value;
        }

        public string OverlayHelpId
        {
            // Not supported in either direction.
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public void SetValue(int value) => item.Value = value;


        //event handlers
        void OnValueChanged(object sender, EventArgs args)
        {
	        ValueChanged?.Invoke(this, args);
        }

        void OnValueChanging(object sender, CancelIntValueEventArgs args)
        {
	        ValueChanging?.Invoke(this, args);
        }

        void OnValueBeforeChange(object sender, System.Windows.Forms.MouseEventArgs args)
        {
	        ValueBeforeChange?.Invoke(this, args);
        }

    }
}
