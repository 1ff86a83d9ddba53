using System;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Legend Bounds item.
    /// </summary>
    [TemplatePart(Name = "PART_Slider", Type = typeof(MelmedexRangeSlider))]
    public class MelmedexLegendBoundsItem : MelmedexLegendBaseItem
    {
        #region Static Members

        /// <summary>
        /// MelmedexLegendBoundsItem.ValueUpperBound DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ValueUpperBoundProperty =
            DependencyProperty.Register("ValueUpperBound", typeof(double), typeof(MelmedexLegendBoundsItem),
                new PropertyMetadata(600d));

        /// <summary>
        /// MelmedexLegendBoundsItem.ValueLowerBound DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ValueLowerBoundProperty =
            DependencyProperty.Register("ValueLowerBound", typeof(double), typeof(MelmedexLegendBoundsItem),
                new FrameworkPropertyMetadata(300d));

        /// <summary>
        /// MelmedexLegendBoundsItem.BracketBrush Attached DependencyProperty
        /// </summary>
        public static readonly DependencyProperty BracketBrushProperty =
            DependencyProperty.RegisterAttached("BracketBrush", typeof(Brush), typeof(MelmedexLegendBoundsItem),
                new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.Inherits));


        /// <summary>
        /// Initializes static members of the <see cref="MelmedexLegendBoundsItem" /> class.
        /// </summary>
        static MelmedexLegendBoundsItem()
        {
            // Set the default style
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexLegendBoundsItem), new FrameworkPropertyMetadata(typeof(MelmedexLegendBoundsItem)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the MelmedexLegendBoundsItem.PartSlider: Returns the inner slider of the legend.
        /// </summary>
        public MelmedexRangeSlider PartSlider { get; protected set; }

        /// <summary>
        /// Gets or sets the MelmedexLegendBoundsItem.ValueUpperBound: Returns the value set to high value of the legend.
        /// </summary>
        public double ValueUpperBound
        {
            get { return (double)GetValue(ValueUpperBoundProperty); }
            set { SetValue(ValueUpperBoundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MelmedexLegendBoundsItem.ValueLowerBound: Returns the value set to low value of the legend.
        /// </summary>
        public double ValueLowerBound
        {
            get { return (double)GetValue(ValueLowerBoundProperty); }
            set { SetValue(ValueLowerBoundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the MelmedexLegendBoundsItem.BracketBrush: Returns the brush of the legend bracket (the lines going from the low to high value)
        /// </summary>
        public Brush BracketBrush
        {
            get { return (Brush)GetValue(BracketBrushProperty); }
            set { SetValue(BracketBrushProperty, value); }
        }

        /// <summary>
        /// Gets a given MelmedexLegendBoundsItem.BracketBrush property.
        /// </summary>
        /// <param name="obj"> The given dependency object. </param>
        /// <returns> The brush applied to the bracket. </returns>
        public static Brush GetBracketBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BracketBrushProperty);
        }

        /// <summary>
        /// Sets a given MelmedexLegendBoundsItem.BracketBrush property.
        /// </summary>
        /// <param name="obj"> The given dependency object. </param>
        /// <param name="value"> The brush to set to the bracket. </param>
        public static void SetBracketBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(BracketBrushProperty, value);
        }

        #endregion

        #region Base Class Overrides

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // Without a PART_Slider in the template, PartSlider stays null and bound changes are
            // not forwarded to any slider.
            MelmedexRangeSlider slider = Template.FindName("PART_Slider", this) as MelmedexRangeSlider;
            if (slider != null)
            {
                // Changes made before the template was applied were never forwarded, so the slider
                // starts from the current limits and bounds.
                PartSlider = slider;

                // Set the Maximum and Minimum to their current
                PartSlider.Maximum = Maximum;
                PartSlider.Minimum = Minimum;

                // Set the High and Low value to their current
                PartSlider.HighValue = ValueUpperBound;
                PartSlider.LowValue = ValueLowerBound;

                // The handlers go on after the initial values, so those assignments do not write
                // back into ValueUpperBound or ValueLowerBound.
                slider.AddHandler(Primitives.MelmedexValueRangeBase.HighValueChangedEvent, new RoutedEventHandler(OnHighValueChanged));
                slider.AddHandler(Primitives.MelmedexValueRangeBase.LowValueChangedEvent, new RoutedEventHandler(OnLowValueChanged));
            }

            base.OnApplyTemplate();
        }

        private void OnHighValueChanged(object o, RoutedEventArgs e)
        {
            // The equality check ends the round trip. A bound set here is pushed back to the
            // slider by OnPropertyChanged, and the slider's next change event then finds both
            // values equal.
            if (!ValueUpperBound.IsEqualTo(PartSlider.HighValue))
            {
                ValueUpperBound = PartSlider.HighValue;
            }
        }

        private void OnLowValueChanged(object o, RoutedEventArgs e)
        {
            // Same round-trip guard as for the high value.
            if (!ValueLowerBound.IsEqualTo(PartSlider.LowValue))
            {
                ValueLowerBound = PartSlider.LowValue;
            }
        }

        /// <summary>
        /// Keeps the slider in step with the derived limits and the bounds. Maximum and Minimum
        /// changes come from the coercion in the base call below, and that coercion re-enters this
        /// method.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (PartSlider != null)
            {
                if (ReferenceEquals(e.Property, MelmedexLegendBaseItem.MaximumProperty))
                {
                    PartSlider.Maximum = Maximum;
                }

                if (ReferenceEquals(e.Property, MelmedexLegendBaseItem.MinimumProperty))
                {
                    PartSlider.Minimum = Minimum;
                }

                // Skipped when the slider already holds the value, which is the case when the
                // change started in the slider itself.
                if (ReferenceEquals(e.Property, ValueLowerBoundProperty) && !ValueLowerBound.IsEqualTo(PartSlider.LowValue))
                {
                    PartSlider.LowValue = ValueLowerBound;
                }

                if (ReferenceEquals(e.Property, ValueUpperBoundProperty) && !ValueUpperBound.IsEqualTo(PartSlider.HighValue))
                {
                    PartSlider.HighValue = ValueUpperBound;
                }
            }

            base.OnPropertyChanged(e);
        }

        #endregion
    }
}
