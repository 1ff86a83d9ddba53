using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's text box: a <see cref="TextBox"/> that tells whether the user is typing in it
    /// (<see cref="IsTyping"/>), so a template can hide its watermark meanwhile.
    /// </summary>
    public class MelmedexTextBox : TextBox
    {
        private static readonly DependencyPropertyKey IsTypingPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsTyping), typeof(bool), typeof(MelmedexTextBox), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsTyping"/> property.
        /// </summary>
        public static readonly DependencyProperty IsTypingProperty = IsTypingPropertyKey.DependencyProperty;

        static MelmedexTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTextBox), new FrameworkPropertyMetadata(typeof(MelmedexTextBox)));
        }

        /// <summary>
        /// Gets whether the user is typing: the box has keyboard focus and holds text.
        /// </summary>
        public bool IsTyping
        {
            get { return (bool)GetValue(IsTypingProperty); }
            private set { SetValue(IsTypingPropertyKey, value); }
        }

        /// <summary>
        /// Recomputes <see cref="IsTyping"/> from the focus and the text.
        /// </summary>
        public void UpdateIsTyping()
        {
            IsTyping = IsKeyboardFocusWithin && !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Updates <see cref="IsTyping"/> after the text changed.
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            UpdateIsTyping();
        }

        /// <summary>
        /// Updates <see cref="IsTyping"/> when the focus enters or leaves.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            UpdateIsTyping();
        }
    }
}
