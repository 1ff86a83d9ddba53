using System;
using System.Windows;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// Lays the items of a radial list out like <see cref="MelmedexRadialFitPanel"/>, but each in a fixed
    /// <see cref="ItemAngle"/>; the items that do not fit are scrolled into the wedge with the mouse wheel
    /// (<see cref="ScrollOffset"/>, in degrees). A change of offset raises
    /// <see cref="MelmedexRadialScrollBehavior.ScrollOffsetChangedEvent"/>.
    /// </summary>
    public class MelmedexRadialScrollPanel : MelmedexRadialFitPanel
    {
        /// <summary>
        /// Identifies the <see cref="ItemAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemAngleProperty = DependencyProperty.Register(nameof(ItemAngle), typeof(double),
            typeof(MelmedexRadialScrollPanel), new FrameworkPropertyMetadata(30.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="ScrollOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty = DependencyProperty.Register(nameof(ScrollOffset), typeof(double),
            typeof(MelmedexRadialScrollPanel), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsArrange,
                                                                             ScrollOffsetPropertyChanged, ScrollOffsetPropertyCoerceValue));

        /// <summary>
        /// Gets or sets the angle, in degrees, each item takes.
        /// </summary>
        public double ItemAngle
        {
            get => (double)GetValue(ItemAngleProperty);
            set => SetValue(ItemAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the angle, in degrees, the items are scrolled back by.
        /// </summary>
        public double ScrollOffset
        {
            get => (double)GetValue(ScrollOffsetProperty);
            set => SetValue(ScrollOffsetProperty, value);
        }

        /// <inheritdoc />
        protected override double Offset => ScrollOffset;

        /// <inheritdoc />
        protected override double GetItemAngle(RadialWedgeDefinition wedge, int count)
        {
            return ItemAngle;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            CoerceValue(ScrollOffsetProperty);
            return base.MeasureOverride(availableSize);
        }

        /// <inheritdoc />
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);

            double steps = e.Delta / (double)Mouse.MouseWheelDeltaForOneLine;
            if (MelmedexRadialScrollBehavior.GetInvertMouseWheel(this))
            {
                steps = -steps;
            }

            double offset = ScrollOffset;
            ScrollOffset = offset - (steps * ItemAngle);
            e.Handled = ScrollOffset != offset;
        }

        private static void ScrollOffsetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexRadialScrollPanel panel = (MelmedexRadialScrollPanel)d;
            panel.RaiseEvent(new RoutedEventArgs(MelmedexRadialScrollBehavior.ScrollOffsetChangedEvent, panel));
        }

        /// <summary>
        /// Keeps the offset between no scroll and the one that shows the last item at the end of the wedge.
        /// </summary>
        private static object ScrollOffsetPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexRadialScrollPanel panel = (MelmedexRadialScrollPanel)d;
            RadialWedgeDefinition wedge = RadialGeometry.GetActualGeometry(panel);
            double maximum = wedge == null
                ? 0.0
                : Math.Max(0.0, (panel.InternalChildren.Count * panel.ItemAngle) - wedge.SweepAngle);

            return Math.Min(Math.Max((double)value, 0.0), maximum);
        }
    }
}
