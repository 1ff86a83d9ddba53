/*
 * Mirrors whether the mouse is over an element onto the Previewing flag of the view model attached
 * as Source. Setting Source creates a Behavior, stored in the element's Resources, that binds the
 * element's IsMouseOverElement attached property to the element's own IsMouseOver. Each change of
 * that attached property runs IsMouseOverElementPropertyChanged, which finds the Behavior by the
 * same resource key and writes the new value to its Source. So the Behavior must be in Resources
 * for a change to reach the view model, and replacing Source disposes the old Behavior first.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.Views.Behaviors
{
    public static class MouseOverPreviewingBehavior
    {
        private const string MouseOverPreviewingBehaviorResourceKey = "MouseOverPreviewingBehaviorResourceKey";

        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached(
                "Source",
                typeof(IBaseViewModel),
                typeof(MouseOverPreviewingBehavior),
                new PropertyMetadata(null, SourcePropertyChanged));

        /// <summary>
        /// Serves only as a binding target so that IsMouseOver changes reach a property-changed
        /// callback; its default is false.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverElementProperty =
            DependencyProperty.RegisterAttached(
                "IsMouseOverElement",
                typeof(bool),
                typeof(MouseOverPreviewingBehavior),
                new PropertyMetadata(false, IsMouseOverElementPropertyChanged));

        public static IBaseViewModel GetSource(DependencyObject obj)
        {
            return (IBaseViewModel)obj.GetValue(SourceProperty);
        }

        public static bool GetIsMouseOverElement(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsMouseOverElementProperty);
        }

        public static void SetIsMouseOverElement(DependencyObject obj, bool value)
        {
            obj.SetValue(IsMouseOverElementProperty, value);
        }

        public static void SetSource(DependencyObject obj, IBaseViewModel value)
        {
            obj.SetValue(SourceProperty, value);
        }

        private static void SourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement frameworkElement)
            {
                // Dispose runs while the old Behavior is still in Resources, so if the mouse is
                // over the element, clearing the binding drops IsMouseOverElement from true to
                // false and the callback sets the old source's Previewing to false before removal.
                if (frameworkElement.Resources.Contains(MouseOverPreviewingBehaviorResourceKey))
                {
                    (frameworkElement.Resources[MouseOverPreviewingBehaviorResourceKey] as Behavior).Dispose();
                    frameworkElement.Resources.Remove(MouseOverPreviewingBehaviorResourceKey);
                }

                // A null Source only clears the previous Behavior, so no view model receives
                // further Previewing updates.
                if (e.NewValue != null)
                {
                    var behavior = new Behavior(frameworkElement, GetSource(frameworkElement));
                    frameworkElement.Resources[MouseOverPreviewingBehaviorResourceKey] = behavior;
                }
            }
        }

        private static void IsMouseOverElementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement frameworkElement)
            {
                // If no Behavior is found under the key, the change is ignored and no view model
                // is touched.
                if (frameworkElement.TryFindResource(MouseOverPreviewingBehaviorResourceKey) is Behavior element)
                {
                    // Example: the pointer enters the element, IsMouseOver becomes true, the
                    // binding pushes true here, and Source.Previewing becomes true.
                    element.Source.Previewing = Convert.ToBoolean(e.NewValue);
                }
            }
        }

        private sealed class Behavior : IDisposable
        {
            public Behavior(UIElement element, IBaseViewModel source)
            {
                Element = element;
                Source = source;

                // The binding's source is the element itself, so the attached property tracks that
                // element's IsMouseOver and nothing else.
                var binding = new Binding
                {
                    Source = Element,
                    Path = new PropertyPath(UIElement.IsMouseOverProperty)
                };

                BindingOperations.SetBinding(Element, IsMouseOverElementProperty, binding);
            }

            public UIElement Element { get; }
            public IBaseViewModel Source { get; }

            public void Dispose()
            {
                // Removing the binding stops further IsMouseOver changes from reaching the
                // callback for this element.
                BindingOperations.ClearBinding(Element, IsMouseOverElementProperty);
            }
        }

    }
}
