/*
 * Wraps a toolbar text box item as a text input option. Its value is the box's Text, its width is
 * the box's TextBoxWidth, and every TextChanged is raised again as ValueChanged with this option
 * as the sender.
 */
using System;
using static System.Linq.Enumerable;

using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    internal class DynamicToolOptionsTextBoxOption : DynamicToolOptionsBaseItemOption<TextBoxItem>, ITextInputOption
    {
        public DynamicToolOptionsTextBoxOption(TextBoxItem item) : base(item)
        {
            // Fires for any text change, including changes made through Value or SetValue.
            item.TextChanged += (sender, args) => ValueChanged?.Invoke(this, args);
        }

        public int Width { get {return item.TextBoxWidth; } set {item.TextBoxWidth = value; } }
        public string Value { get { return item.Text; } set { item.Text = value; } }
        public event EventHandler ValueChanged;
        public void SetValue(string value) => item.Text = value;
    }
}
