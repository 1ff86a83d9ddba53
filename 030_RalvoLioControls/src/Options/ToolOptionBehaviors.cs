/*
 * Provides an attached boolean property that, when set to true on a TextBox, subscribes it to
 * GotKeyboardFocus. On focus, the TextBox's text is cleared if its DataContext is an
 * IToolOptionsValidatingStringInputViewModel still showing an unmodified default with a watermark,
 * so the user starts typing into an empty box.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels.Options;

namespace RalvoLio.Controls.Options
{
    class ToolOptionBehaviors : FrameworkElement
    {

        public static readonly DependencyProperty TextBoxWithDefaultClearingBehaviorProperty = DependencyProperty.RegisterAttached(
            "TextBoxWithDefaultClearingBehavior", typeof(bool), typeof(ToolOptionBehaviors), new PropertyMetadata(false, TextBoxWithDefaultClearingBehaviorPropertyChanged));
        public static bool GetTextBoxWithDefaultClearingBehavior(DependencyObject obj)
        {
            return (bool)obj.GetValue(TextBoxWithDefaultClearingBehaviorProperty);
        }

        public static void SetTextBoxWithDefaultClearingBehavior(DependencyObject obj, bool value)
        {
            obj.SetValue(TextBoxWithDefaultClearingBehaviorProperty, value);
        }

        /// <summary>
        /// Targets other than TextBox are ignored, and only a change to true adds the focus
        /// handler.
        /// </summary>
        private static void TextBoxWithDefaultClearingBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            if (textBox == null)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                textBox.GotKeyboardFocus += TextBox_GotKeyboardFocus;
            }
        }

        private static void TextBox_GotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            IToolOptionsValidatingStringInputViewModel viewModel = textBox.DataContext as IToolOptionsValidatingStringInputViewModel;
            if (viewModel == null)
            {
                return;
            }
            // All three conditions must hold: a default value typed in by the user keeps its text
            // because IsUserModified is true.
            if( viewModel.IsDefault && viewModel.ShowDefaultWatermark && ! viewModel.IsUserModified)
            {
                textBox.Text = string.Empty;
            }

        }
    }
}
