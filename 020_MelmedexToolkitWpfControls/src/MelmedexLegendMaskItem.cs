using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls;

/// <summary>
/// Represents a simple element used to mask out the low and high values.
/// </summary>
[TemplatePart(Name = "PART_High", Type = typeof(FrameworkElement))]
[TemplatePart(Name = "PART_Low", Type = typeof(FrameworkElement))]
public class MelmedexLegendMaskItem : MelmedexLegendBaseItem
{
    /// <summary>
    /// Identifies the <see cref="IsFullMask"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsFullMaskProperty =
        DependencyProperty.Register("IsFullMask", typeof(bool), typeof(MelmedexLegendMaskItem),
            new PropertyMetadata(false));

    private FrameworkElement _high;
    private FrameworkElement _low;

    static MelmedexLegendMaskItem()
    {
        // Points the default style key at this type so its own theme style and template are used
        // instead of the base item's.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexLegendMaskItem),
            new FrameworkPropertyMetadata(typeof(MelmedexLegendMaskItem)));
    }

    /// <summary>
    /// Represents whether or not the entire legend should be masked out.
    /// </summary>
    public bool IsFullMask
    {
        get => (bool)GetValue(IsFullMaskProperty);
        set => SetValue(IsFullMaskProperty, value);
    }

    /// <inheritdoc/>
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        // Any change to size, orientation, the low/high range, scaling or the full-mask flag moves
        // the masked regions, so the clip is rebuilt before the base handler runs.
        if (e.Property == ActualWidthProperty || e.Property == ActualHeightProperty || e.Property == MelmedexLegend.OrientationProperty ||
            e.Property == MelmedexValueRangeBase.LowValueProperty || e.Property == MelmedexValueRangeBase.HighValueProperty || e.Property == IsScaledToMaximaProperty ||
            e.Property == IsFullMaskProperty)
        {
            Update();
        }

        base.OnPropertyChanged(e);
    }

    /// <inheritdoc/>
    public override void OnApplyTemplate()
    {
        // Template parts are optional; a missing part leaves the field null and Update then does
        // nothing.
        if (Template.FindName("PART_High", this) is FrameworkElement high)
        {
            _high = high;
        }

        if (Template.FindName("PART_Low", this) is FrameworkElement low)
        {
            _low = low;
        }
        base.OnApplyTemplate();
    }

    /// <summary>
    /// Sizes and places the high and low parts and clips this element to their union, so only the
    /// masked regions are drawn.
    /// </summary>
    private void Update()
    {
        var orientation = MelmedexLegend.GetOrientation(this);

        // Compute the total difference of the minimum and maximum
        var diff = Maximum - Minimum;

        // Ensure that the value is not 0.0
        if (DoubleExtensions.IsEqualTo(diff, 0.0) || _high == null || _low == null)
        {
            // A zero range would divide by zero below, and without both parts there is nothing to
            // position.
            return;
        }

        // Compute the percentages of which the high and low can be rendered
        var highValue = MelmedexValueRangeBase.GetHighValue(this);
        var lowValue = MelmedexValueRangeBase.GetLowValue(this);

        // Fractions of the range, e.g. Minimum 0, Maximum 100, high 80, low 20 give high 0.8 and
        // low 0.2. Values outside the range give fractions below 0 or above 1.
        var high = (highValue - Minimum) / diff;
        var low = (lowValue - Minimum) / diff;

        if (IsFullMask)
        {
            // Both edges at the midpoint make the high and low regions meet, so together they
            // cover the whole legend.
            high = 0.50;
            low = 0.50;
        }

        Rect highRect, lowRect;
        if (orientation == Orientation.Vertical)
        {
            var highLocation = new Point(0.0, 0.0);
            // Vertical legends grow upward: the high region runs from the top down to the high
            // edge. With height 200 and high 0.8 it is 40 tall. Max keeps the size from going
            // negative when high exceeds 1.
            var highSize = new Size(ActualWidth, Math.Max(0.0, ActualHeight * (1.0 - high)));

            // First create the high section
            highRect = new Rect(highLocation, highSize);

            // The low region starts at the low edge and runs to the bottom; with height 200 and
            // low 0.2 it starts at 160 and is 40 tall.
            var lowLocation = new Point(0.0, ActualHeight * (1.0 - low));
            var lowSize = new Size(ActualWidth, Math.Max(0.0, ActualHeight * low));

            // Next create the low section
            lowRect = new Rect(lowLocation, lowSize);
        }
        else
        {
            // Horizontal legends grow rightward: high runs from the high edge to the right end,
            // low from the left end to the low edge.
            Point highLocation = new(ActualWidth * high, 0.0), lowLocation = new(0.0, 0.0);
            Size highSize = new(Math.Max(0.0, ActualWidth * (1.0 - high)), ActualHeight), lowSize = new(Math.Max(0.0, ActualWidth * low), ActualHeight);

            // First create the high section
            highRect = new Rect(highLocation, highSize);

            // Next create the low section
            lowRect = new Rect(lowLocation, lowSize);
        }

        // The parts are placed with Canvas attached properties, so they only take effect when the
        // template hosts them in a Canvas.
        Canvas.SetTop(_high, highRect.Top);
        Canvas.SetLeft(_high, highRect.Left);
        _high.Width = highRect.Width;
        _high.Height = highRect.Height;

        Canvas.SetTop(_low, lowRect.Top);
        Canvas.SetLeft(_low, lowRect.Left);
        _low.Width = lowRect.Width;
        _low.Height = lowRect.Height;

        // Now create the geometry
        var geometry = new GeometryGroup();
        geometry.Children.Add(new RectangleGeometry(highRect));
        geometry.Children.Add(new RectangleGeometry(lowRect));

        // Finally, set as the Clip
        Clip = geometry;
    }
}
