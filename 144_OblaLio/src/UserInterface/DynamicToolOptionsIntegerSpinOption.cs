/*
 * Adapts an integer spin input to the double-based spin option interface of the dynamic tool
 * options panel. Values cross the boundary as doubles and are cast to int on the way in, and the
 * input's value-changed event is re-raised with this option as sender. A subclass forwards
 * default-value, watermark, conflict and user-modified state to an input that supports defaults.
 */
using System;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsIntegerSpinOption<T>:DynamicToolOptionsInputBaseOption<T>, ISpinInputOption where T:IntegerSpinInput 
    {
        public DynamicToolOptionsIntegerSpinOption(DynamicToolOptionsPanelGroupForm parent, T item):
            base(parent, item)
        {
            // The handler re-raises the input's change with this option as sender, passing the
            // original arguments through.
            item.OnValueChanged += (sender, args) =>
            {
                if (ValueChanged != null)
                    ValueChanged(this, args);
            };
        }

        public double Value
        {
            get { return (item.GetValue()); }
            // The cast truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2; GetIntegerValue's
            // rounding never sees a fraction, because the input stores whole numbers.
            set { item.SetValue((int)value); }
        }

        public double GetValue()
        {
            return (item.GetValue());
        }

        public void SetValue(double value)
        {
            item.SetValue((int)value);
        }

        public void Focus()
        {
            item.Focus();
        }

        public void ClearValue()
        {
            item.ClearValue();
        }

        public int GetIntegerValue()
        {
            return (int)Math.Round(GetValue());
        }

        public event EventHandler ValueChanged;
    }

    internal class DynamicToolOptionsIntegerSpinOptionWithDefault : DynamicToolOptionsIntegerSpinOption<IntegerSpinInputWithDefault>, ISpinInputOptionWithDefault
    {
        public DynamicToolOptionsIntegerSpinOptionWithDefault(DynamicToolOptionsPanelGroupForm parent, IntegerSpinInputWithDefault item) : base(parent, item)
        { }

        public double? DefaultValue 
        { 
            get { return item.DefaultValue; }
            // Null becomes 0; other values are rounded with Math.Round's default to-even rule, so
            // 2.5 gives 2 and 3.5 gives 4. The getter never returns null, because the input holds
            // an int.
            set { item.DefaultValue = value.HasValue ? (int)Math.Round(value.Value) : 0; }
        }
        public bool IsDefault => item.IsDefault;
        public bool ShowDefaultWatermark
        {
            get => item.ShowDefaultWatermark;
            set => item.ShowDefaultWatermark = value;
        }
        public bool HasConflicts 
        {
            get => item.HasConflicts;
            set => item.HasConflicts = value;
        }
        public bool IsUserModified 
        {
            get => item.IsUserModified;
            set => item.IsUserModified = value;
        }
        public string WatermarkDisplayText 
        {
            get => item.WatermarkDisplayText;
            set => item.WatermarkDisplayText = value;
        }
    }
}
