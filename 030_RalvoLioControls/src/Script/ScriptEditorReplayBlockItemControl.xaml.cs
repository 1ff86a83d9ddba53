/*
 * Scrolls a block's item into view whenever its view model raises FocusEvent. On every DataContext
 * change the handler moves from the old view model to the new one, and it is held through
 * WeakEventManager so the view model keeps no strong reference to the control. The control is
 * focusable from construction.
 */
using RalvoLio.ViewModels.Script;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Shapes;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;
using UserControl = System.Windows.Controls.UserControl;
namespace RalvoLio.Controls.Script
{
    public class ScriptEditorReplayBlockItemControl : UserControl
    {
        public ScriptEditorReplayBlockItemControl()
        {
            DataContextChanged += OnDataContextChanged;
            Focusable = true;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var newValue = dependencyPropertyChangedEventArgs.NewValue as IFeatureTrackBlockViewModel;
            var oldValue = dependencyPropertyChangedEventArgs.OldValue as IFeatureTrackBlockViewModel;

            if (oldValue != null)
            {
                WeakEventManager<IFeatureTrackBlockViewModel, EventArgs>.RemoveHandler(oldValue, nameof(IFeatureTrackBlockViewModel.FocusEvent), OnFocusEvent);
            }

            if (newValue != null)
            {
                WeakEventManager<IFeatureTrackBlockViewModel, EventArgs>.AddHandler(newValue, nameof(IFeatureTrackBlockViewModel.FocusEvent), OnFocusEvent);
            }
        }

        private void OnFocusEvent(object sender, EventArgs eventArgs)
        {
            BringIntoView();
        }

        /// <summary>
        /// Counts the element as visible when it is shown and its top-left or bottom-right corner,
        /// mapped into the container, lies inside the container; an element overhanging both ends
        /// counts as hidden.
        /// </summary>
        bool IsUserVisible(FrameworkElement element, FrameworkElement container)
        {
            if (!element.IsVisible)
                return false;

            var bounds = element.TransformToAncestor(container).TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            var rect = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);
            return rect.Contains(bounds.TopLeft) || rect.Contains(bounds.BottomRight);
        }
    }
}
