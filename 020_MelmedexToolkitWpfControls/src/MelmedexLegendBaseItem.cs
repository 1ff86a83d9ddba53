using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Legend Base item.
    /// </summary>
    public abstract class MelmedexLegendBaseItem : Control
    {
        #region Static Members

        /// <summary>
        /// IsScaledToMaxima DependencyProperty
        /// </summary>
        public static readonly DependencyProperty IsScaledToMaximaProperty =
            DependencyProperty.RegisterAttached("IsScaledToMaxima", typeof(bool), typeof(MelmedexLegendBaseItem),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// MelmedexLegendBaseItem.Maximum DependencyProperty
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(MelmedexLegendBaseItem),
                new FrameworkPropertyMetadata(0d, null, MaximumPropertyCoerceValue));

        /// <summary>
        /// MelmedexLegendBaseItem.Minimum DependencyProperty
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(MelmedexLegendBaseItem),
                new FrameworkPropertyMetadata(0d, null, MinimumPropertyCoerceValue));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexLegendBaseItem" /> class.
        /// </summary>
        protected MelmedexLegendBaseItem()
        {
            // Register all loaded event handler
            AddHandler(LoadedEvent, new RoutedEventHandler(OnLoaded));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the MelmedexLegendBaseItem.Maximum property: Returns the
        /// maximum value of the legend
        /// </summary>
        public double Maximum => (double)GetValue(MaximumProperty);

        /// <summary>
        /// Gets the MelmedexLegendBaseItem.Minimum property: Returns the
        /// minimum value of the legend
        /// </summary>
        public double Minimum => (double)GetValue(MinimumProperty);

        /// <summary>
        /// Gets or sets the MelmedexLegendBaseItem.IsScaledToMaxima property: Returns
        /// if the legend needs to be scaled to the maxima and minima it is holding
        /// </summary>
        public bool IsScaledToMaxima
        {
            get { return (bool)GetValue(IsScaledToMaximaProperty); }
            set { SetValue(IsScaledToMaximaProperty, value); }
        }

        /// <summary>
        /// Gets a given MelmedexLegendBaseItem.IsScaledToMaxima property.
        /// </summary>
        /// <param name="obj"> The given dependency object. </param>
        /// <returns> The state of the property if it is scaled to the maxima and minima. </returns>
        public static bool GetIsScaledToMaxima(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsScaledToMaximaProperty);
        }

        /// <summary>
        /// Sets a given MelmedexLegendBaseItem.IsScaledToMaxima property.
        /// </summary>
        /// <param name="obj"> The given dependency object. </param>
        /// <param name="value"> The value to set for the property. </param>
        public static void SetIsScaledToMaxima(DependencyObject obj, bool value)
        {
            obj.SetValue(IsScaledToMaximaProperty, value);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// The incoming value is always discarded, so Maximum always follows inputs read from this
        /// element. With IsScaledToMaxima set it takes the full-range maximum, otherwise the
        /// selected high value. For example, a maximum of 1000 and a high value of 600 give 1000 or
        /// 600.
        /// </summary>
        private static object MaximumPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexLegendBaseItem range = (MelmedexLegendBaseItem)d;
            return range.IsScaledToMaxima ? Primitives.MelmedexValueRangeBase.GetMaximum(range) : Primitives.MelmedexValueRangeBase.GetHighValue(range);
        }

        /// <summary>
        /// Mirror of the maximum rule: the full-range minimum when scaled, otherwise the selected
        /// low value.
        /// </summary>
        private static object MinimumPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexLegendBaseItem range = (MelmedexLegendBaseItem)d;
            return range.IsScaledToMaxima ? Primitives.MelmedexValueRangeBase.GetMinimum(range) : Primitives.MelmedexValueRangeBase.GetLowValue(range);
        }

        #endregion

        #region Base Class Overrides

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Coercion only reruns when asked, so a change to any input of a derived limit must
            // re-coerce that limit. IsScaledToMaxima inherits, so a change made on an ancestor
            // also arrives here.
            if (ReferenceEquals(e.Property, IsScaledToMaximaProperty) ||
                ReferenceEquals(e.Property, Primitives.MelmedexValueRangeBase.MaximumProperty) ||
                ReferenceEquals(e.Property, Primitives.MelmedexValueRangeBase.HighValueProperty))
            {
                CoerceValue(MaximumProperty);
            }

            if (ReferenceEquals(e.Property, IsScaledToMaximaProperty) ||
                ReferenceEquals(e.Property, Primitives.MelmedexValueRangeBase.MinimumProperty) ||
                ReferenceEquals(e.Property, Primitives.MelmedexValueRangeBase.LowValueProperty))
            {
                CoerceValue(MinimumProperty);
            }

            base.OnPropertyChanged(e);
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Until something triggers coercion, both limits read the default 0. By Loaded the
        /// inherited and attached inputs are in place, so both limits are derived here once.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CoerceValue(MaximumProperty);
            CoerceValue(MinimumProperty);
        }

        #endregion
    }
}
