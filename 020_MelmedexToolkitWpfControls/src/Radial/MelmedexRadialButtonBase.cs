using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// Defines an abstract base class for a radial button.
    /// </summary>
    public abstract class MelmedexRadialButtonBase : MelmedexThreeStateButton
    {
        /// <summary>
        /// Identifies the <see cref="RadialButtonTreatment"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialButtonTreatmentProperty =
            DependencyProperty.Register(
                nameof(RadialButtonTreatment),
                typeof(MelmedexRadialButtonTreatment),
                typeof(MelmedexRadialButtonBase),
                new PropertyMetadata(MelmedexRadialButtonTreatment.Default));

        /// <summary>
        /// Identifies the <see cref="IsSelectedProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(
                nameof(IsSelected),
                typeof(bool),
                typeof(MelmedexRadialButtonBase),
                new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsThreeStateProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsThreeStateProperty =
            DependencyProperty.Register(
                nameof(IsThreeState),
                typeof(bool),
                typeof(MelmedexRadialButtonBase),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets the style of the radio button.
        /// </summary>
        public MelmedexRadialButtonTreatment RadialButtonTreatment
        {
            get => (MelmedexRadialButtonTreatment)GetValue(RadialButtonTreatmentProperty);
            set => SetValue(RadialButtonTreatmentProperty, value);
        }

        /// <summary>
        /// Gets or sets if this radial button is part of a three state group.
        /// </summary>
        public bool IsThreeState
        {
            get => (bool)GetValue(IsThreeStateProperty);
            set => SetValue(IsThreeStateProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the radial button is selected or not.
        /// </summary>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Reacts only to the attached list item property, which links this button to the list
            // item that holds it.
            if (e.Property == MelmedexRadialListItem.ListItemProperty)
            {
                var parent = MelmedexRadialListItem.GetListItem(this);
                // Null when the attached value is cleared; an item set earlier then keeps the
                // stretch settings applied below.
                if (parent != null)
                {
                    // Stretching the item's content gives the button the item's full content area
                    // in both directions.
                    parent.VerticalContentAlignment = VerticalAlignment.Stretch;
                    parent.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                }
            }
            // Base runs for every change, this one included, so inherited handling is never
            // skipped.
            base.OnPropertyChanged(e);
        }
    }
}
