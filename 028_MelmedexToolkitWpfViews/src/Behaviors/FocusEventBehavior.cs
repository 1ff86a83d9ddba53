/*
 * Moves keyboard focus to an element whenever the view model attached to it through the Source
 * property raises its Focus event. Each change of Source disposes and removes the Behavior kept in
 * the element's Resources under a fixed key, then stores a new one for a non-null value. The
 * Behavior subscribes through WeakEventManager, so the view model's event does not keep the
 * Behavior or its element alive.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.Views.Behaviors
{
    public static class FocusEventBehavior
    {
        private const string FocusEventBehaviorResourceKey = "FocusEventBehaviorResourceKey";

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached(
                "Source",
                typeof(IBaseFocusableViewModel),
                typeof(FocusEventBehavior),
                new PropertyMetadata(null, SourcePropertyChanged));

        public static IBaseFocusableViewModel GetSource(DependencyObject obj)
        {
            return (IBaseFocusableViewModel)obj.GetValue(SourceProperty);
        }

        public static void SetSource(DependencyObject obj, IBaseFocusableViewModel value)
        {
            obj.SetValue(SourceProperty, value);
        }

        private static void SourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only FrameworkElement has a Resources dictionary to hold the Behavior, so Source set
            // on any other DependencyObject has no effect.
            if (d is FrameworkElement frameworkElement)
            {
                // Disposing the old Behavior removes its handler, so a replaced or cleared source
                // stops moving focus here instead of firing until the Behavior is collected.
                if (frameworkElement.Resources.Contains(FocusEventBehaviorResourceKey))
                {
                    (frameworkElement.Resources[FocusEventBehaviorResourceKey] as Behavior).Dispose();
                    frameworkElement.Resources.Remove(FocusEventBehaviorResourceKey);
                }

                // Setting Source to null only tears down; GetSource then reads back the same value
                // as e.NewValue.
                if (e.NewValue != null)
                {
                    var behavior = new Behavior(frameworkElement, GetSource(frameworkElement));
                    // Keeping the Behavior in the element's own Resources ties its lifetime to the
                    // element and lets the next change find and dispose it.
                    frameworkElement.Resources[FocusEventBehaviorResourceKey] = behavior;
                }
            }
        }

        private sealed class Behavior : IDisposable
        {
            private readonly UIElement _element;
            private readonly IBaseFocusableViewModel _source;

            public Behavior(UIElement element, IBaseFocusableViewModel source)
            {
                _element = element;
                _source = source;
                WeakEventManager<IBaseFocusableViewModel, EventArgs>.AddHandler(_source, nameof(_source.Focus), OnFocusEvent);
            }

            public void Dispose()
            {
                WeakEventManager<IBaseFocusableViewModel, EventArgs>.RemoveHandler(_source, nameof(_source.Focus), OnFocusEvent);
            }

            private void OnFocusEvent(object sender, EventArgs e)
            {
                Keyboard.Focus(_element);
            }
        }
    }
}
