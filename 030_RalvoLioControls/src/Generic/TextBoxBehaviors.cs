/*
 * Adds keyboard, mouse and focus handling to every TextBox once the static constructor has run.
 * Mouse-down records whether the box was unfocused; focus gained any other way selects all, and
 * mouse-up selects all only for a first click that lands on no character. Enter and Tab push the
 * text to its binding source and check validation errors. Escape reloads the text from the source.
 * Enter and Escape raise bubbling routed events.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RalvoLio.Controls.Generic
{
    public static class TextBoxBehaviors
    {
        /// <summary>
        /// True from a mouse-down on an unfocused box until the next mouse-up, telling the focus
        /// handler to leave selection to the mouse-up handler.
        /// </summary>
        public static readonly DependencyProperty BehaviorIsGettingFocusProperty =
            DependencyProperty.RegisterAttached("BehaviorIsGettingFocus", typeof(bool), typeof(TextBoxBehaviors), new PropertyMetadata(false));

        public static readonly RoutedEvent TextBoxEnterPressedEvent = EventManager.RegisterRoutedEvent(
            "TextBoxEnterPressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBoxBehaviors));

        public static readonly RoutedEvent TextBoxEscapePressedEvent = EventManager.RegisterRoutedEvent(
            "TextBoxEscapePressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBoxBehaviors));

        static TextBoxBehaviors()
        {
            // Class handlers apply to every TextBox instance without any per-control setup.
            EventManager.RegisterClassHandler(
                typeof(TextBox), UIElement.LostKeyboardFocusEvent, new RoutedEventHandler(TextBox_LostKeyboardFocus));

            EventManager.RegisterClassHandler(
                typeof(TextBox), UIElement.GotKeyboardFocusEvent, new RoutedEventHandler(TextBox_GotKeyboardFocus));

            EventManager.RegisterClassHandler(
                typeof(TextBox), UIElement.PreviewMouseLeftButtonUpEvent, new RoutedEventHandler(TextBox_PreviewMouseLeftButtonUp));

            EventManager.RegisterClassHandler(
                typeof(TextBox), UIElement.PreviewMouseLeftButtonDownEvent, new RoutedEventHandler(TextBox_PreviewMouseLeftButtonDown));

            EventManager.RegisterClassHandler(
                typeof(TextBox), UIElement.PreviewKeyDownEvent, new KeyEventHandler(TextBox_PreviewKeyDown));

            EventManager.RegisterClassHandler(
                typeof(TextBox), Control.PreviewMouseDoubleClickEvent, new RoutedEventHandler(TextBox_DoubleClick));
        }

        private static void TextBox_DoubleClick(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Selects all only when nothing is selected yet, so a double click over an existing
            // selection is left to default handling.
            if (string.IsNullOrEmpty(textBox.SelectedText))
            {
                textBox.SelectAll();
                e.Handled = true;
            }
        }

        private static void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var textBox = (TextBox)sender;
            if (e.Key == Key.Return)
            {
                // Pushing the source here commits the text even when the binding would otherwise
                // update only on focus loss; a box without a Text binding skips the update.
                var binding = textBox.GetBindingExpression(TextBox.TextProperty);
                binding?.UpdateSource();

                var errors = Validation.GetErrors(textBox);
                textBox.SelectAll();
                // A null error collection counts as no errors, so the Enter event is raised only
                // when the update left no validation error.
                if (!(errors?.Any() ?? false))
                {
                    textBox.RaiseEvent(new RoutedEventArgs(TextBoxEnterPressedEvent));
                }

                // Marking the preview handled keeps the Return key from reaching the box's normal
                // key handling.
                e.Handled = true;
            }
            else if (e.Key == Key.Tab)
            {
                var binding = textBox.GetBindingExpression(TextBox.TextProperty);
                binding?.UpdateSource();

                var errors = Validation.GetErrors(textBox);
                if (errors?.Any() ?? false)
                {
                    textBox.SelectAll();
                    // Handling Tab while errors remain cancels the move to the next control,
                    // keeping focus on the invalid text; without errors Tab proceeds normally.
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Escape)
            {
                var binding = textBox.GetBindingExpression(TextBox.TextProperty);
                // Reloads the text from the source, discarding the uncommitted edit.
                binding?.UpdateTarget();

                textBox.SelectAll();

                textBox.RaiseEvent(new RoutedEventArgs(TextBoxEscapePressedEvent));

                e.Handled = true;
            }
        }

        private static void TextBox_PreviewMouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            var rectOfTextBox = new Rect(textBox.RenderSize);
            var mousePos = Mouse.GetPosition(textBox);
            var shouldSelectAllText = GetBehaviorIsGettingFocus(textBox);
            if (shouldSelectAllText)
            {
                textBox.SetValue(BehaviorIsGettingFocusProperty, false);
            }

            // Example: the first click on an unfocused box, to the right of its text, hits no
            // character, so GetCharacterIndexFromPoint with no snapping returns -1 and all text is
            // selected. A drag that selected text, or a click on a character, keeps the caret or
            // selection.
            if (shouldSelectAllText &&
                string.IsNullOrEmpty(textBox.SelectedText) &&
                rectOfTextBox.Contains(mousePos) &&
                textBox.GetCharacterIndexFromPoint(mousePos, false) < 0)
            {
                textBox.SelectAll();
            }
        }

        private static void TextBox_PreviewMouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Preview mouse-down runs before the box takes focus, so IsKeyboardFocused still
            // reflects the state before the click.
            SetBehaviorIsGettingFocus(textBox, !textBox.IsKeyboardFocused);
        }

        private static void TextBox_LostKeyboardFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Deferring to ContextIdle lets pending focus and binding work finish before errors
            // are inspected.
            textBox.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                var myBinding = textBox.GetBindingExpression(TextBox.TextProperty);
                if (Validation.GetHasError(textBox))
                {
                    foreach (ValidationError error in Validation.GetErrors(textBox))
                    {
                        // Refreshes the other bindings that are in error from their sources, but
                        // skips the Text binding so the invalid text the user typed stays visible.
                        // If there is no Text binding, every erroring binding is refreshed.
                        if (error.BindingInError is BindingExpression errorBinding &&
                            errorBinding != myBinding)
                        {
                            errorBinding.UpdateTarget();
                        }
                    }
                }
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        private static void TextBox_GotKeyboardFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Focus gained by keyboard or code selects all; focus from a mouse click defers to the
            // mouse-up handler.
            if (!GetBehaviorIsGettingFocus(textBox))
            {
                textBox.SelectAll();
            }
        }

        public static void Load() { }

        public static bool GetBehaviorIsGettingFocus(DependencyObject obj)
        {
            return (bool)obj.GetValue(BehaviorIsGettingFocusProperty);
        }

        public static void SetBehaviorIsGettingFocus(DependencyObject obj, bool value)
        {
            obj.SetValue(BehaviorIsGettingFocusProperty, value);
        }

        /// <summary>
        /// The Add and Remove handler pairs follow the naming WPF uses to expose attached events to
        /// XAML; objects that are not UIElements are ignored without error.
        /// </summary>
        public static void AddTextBoxEnterPressedEventHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement uie)
            {
                uie.AddHandler(TextBoxEnterPressedEvent, handler);
            }
        }

        public static void RemoveTextBoxEnterPressedEventHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement uie)
            {
                uie.RemoveHandler(TextBoxEnterPressedEvent, handler);
            }
        }

        public static void AddTextBoxEscapePressedEventHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement uie)
            {
                uie.AddHandler(TextBoxEscapePressedEvent, handler);
            }
        }

        public static void RemoveTextBoxEscapePressedEventHandler(DependencyObject d, RoutedEventHandler handler)
        {
            if (d is UIElement uie)
            {
                uie.RemoveHandler(TextBoxEscapePressedEvent, handler);
            }
        }
    }
}
