using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls;

/// <summary>
/// Represents an <see cref="System.Windows.Controls.ListBoxItem"/> which has additional
/// attached and dependency properties.
/// </summary>
public class MelmedexListBoxItem : ListBoxItem
{
    /// <summary>
    /// Identifies the <see cref="IsPressedChangedEvent"/> routed event.
    /// </summary>
    public static readonly RoutedEvent IsPressedChangedEvent =
        EventManager.RegisterRoutedEvent("IsPressedChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(MelmedexListBoxItem));

    /// <summary>
    /// Identifies the <see cref="BackgroundOpacity"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty BackgroundOpacityProperty =
        DependencyProperty.Register("BackgroundOpacity", typeof(double), typeof(MelmedexListBoxItem),
            new FrameworkPropertyMetadata(1.0));

    /// <summary>
    /// Read-only so only this class sets IsPressed; its change callback raises IsPressedChanged.
    /// </summary>
    private static readonly DependencyPropertyKey IsPressedPropertyKey =
        DependencyProperty.RegisterReadOnly("IsPressed", typeof(bool), typeof(MelmedexListBoxItem),
            new FrameworkPropertyMetadata(false, IsPressedPropertyChanged));

    /// <summary>
    /// Identifies the <see cref="IsPressed"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsPressedProperty = IsPressedPropertyKey.DependencyProperty;

    /// <summary>
    /// Identifies th <see cref="ContentRenderTransformProperty"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ContentRenderTransformProperty =
        DependencyProperty.Register("ContentRenderTransform", typeof(Transform), typeof(MelmedexListBoxItem),
            new FrameworkPropertyMetadata(null));

    static MelmedexListBoxItem()
    {
        // Points the default style key at this type so its own theme style and template are used
        // instead of the ListBoxItem one.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexListBoxItem),
            new FrameworkPropertyMetadata(typeof(MelmedexListBoxItem)));
    }

    /// <summary>
    /// Represents the <see cref="Transform"/> applied to the content.
    /// </summary>
    public Transform ContentRenderTransform
    {
        get => (Transform)GetValue(ContentRenderTransformProperty);
        set => SetValue(ContentRenderTransformProperty, value);
    }

    /// <summary>
    /// Gets or sets the background opacity value.
    /// </summary>
    public double BackgroundOpacity
    {
        get => (double)GetValue(BackgroundOpacityProperty);
        set => SetValue(BackgroundOpacityProperty, value);
    }

    /// <summary>
    /// Gets a boolean indicating if the left-mouse button is currently down and pressed over the item.
    /// </summary>
    public bool IsPressed
    {
        get => (bool)GetValue(IsPressedProperty);
        private set => SetValue(IsPressedPropertyKey, value);
    }

    /// <summary>
    /// Adds a listener for the <see cref="IsPressedChangedEvent"/>.
    /// </summary>
    /// <param name="element">The dependency object to which the handler should be added.</param>
    /// <param name="handler">The routed event handler to add.</param>
    public static void AddIsPressedChangedHandler(DependencyObject element, RoutedEventHandler handler)
    {
        // Routed handlers need a UIElement; any other DependencyObject is silently ignored.
        if (element is UIElement uielement)
        {
            uielement.AddHandler(IsPressedChangedEvent, handler);
        }
    }

    /// <summary>
    /// Removes a listener for the <see cref="IsPressedChangedEvent"/>.
    /// </summary>
    /// <param name="element">The dependency object from which the handler should be removed.</param>
    /// <param name="handler">The routed event handler to remove.</param>
    public static void RemoveIsPressedChangedHandler(DependencyObject element, RoutedEventHandler handler)
    {
        if (element is UIElement uielement)
        {
            uielement.RemoveHandler(IsPressedChangedEvent, handler);
        }
    }

    /// <summary>
    /// Fires only when the value actually changes, so repeated sets to the same value raise no
    /// event.
    /// </summary>
    private static void IsPressedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((MelmedexListBoxItem)d).RaiseEvent(new RoutedEventArgs(IsPressedChangedEvent));
    }

    /// <summary>
    /// Called when a mouse capture moves into this element.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnGotMouseCapture(MouseEventArgs e)
    {
        // Pressed state follows mouse capture, so it also clears when capture is taken away, not
        // only on button release.
        IsPressed = true;
    }

    /// <summary>
    /// Called when a mouse capture moves away from this element.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnLostMouseCapture(MouseEventArgs e)
    {
        IsPressed = false;
    }

    /// <inheritdoc/>
    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
    {
        // Releasing capture sets IsPressed to false via OnLostMouseCapture before the click is
        // handled.
        bool wasCaptured = IsMouseCaptured;
        ReleaseMouseCapture();

        // A release outside the item cancels the click, like a button.
        if (wasCaptured && IsMouseOver)
        {
            // Selecting always sets it true; when it is already selected it only becomes false if
            // the owning list allows deselection.
            IsSelected = !IsSelected || !MelmedexListBox.GetCanDeselect(this);
            // Runs after the selection change, so overrides see the new IsSelected.
            OnClick();
        }
    }

    /// <summary>
    /// Called when the item is clicked.
    /// </summary>
    protected virtual void OnClick()
    {
    }

    /// <inheritdoc/>
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        // The base ListBoxItem behaviour is not called, so selection happens only on button up
        // here.
        CaptureMouse();
    }

    /// <inheritdoc/>
    protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
    {
    }
}
