using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a control that displays a reviewer's avatar(s) in a jira-like way.
    /// </summary>
    public class MelmedexReviewersControl : ItemsControl
    {
        #region Attached Properties

        #region Orientation

        /// <summary>
        /// Gets or sets whether the items will be stacked horizontally or vertically.
        /// </summary>
        [Category("Layout"), Description("Gets or sets whether the items will be stacked horizontally or vertically.")]
        public System.Windows.Controls.Orientation Orientation
        {
            // The instance property and the static Get/Set accessors read and write the same
            // dependency property, so instance code and attached-property syntax in markup stay
            // interchangeable.
            get { return (System.Windows.Controls.Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        /// <summary>
        /// This is registered as attached with Inherits so the value flows down the element tree to
        /// item containers and their template parts. Those elements can read it with
        /// GetOrientation, and a value set directly on one of them takes precedence over the
        /// inherited one.
        /// </summary>
        public static readonly System.Windows.DependencyProperty OrientationProperty = System.Windows.DependencyProperty.RegisterAttached("Orientation", typeof(System.Windows.Controls.Orientation), typeof(MelmedexReviewersControl), new FrameworkPropertyMetadata(System.Windows.Controls.Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits));
        public static System.Windows.Controls.Orientation GetOrientation(DependencyObject obj) => (System.Windows.Controls.Orientation)obj.GetValue(OrientationProperty);
        public static void SetOrientation(DependencyObject obj, System.Windows.Controls.Orientation value) => obj.SetValue(OrientationProperty, value);
        #endregion

        #region ReviewersHorizontalAlignment

        /// <summary>
        /// Gets or sets the horizontal alignment of the reviewers inside this control.
        /// </summary>
        [Category("Layout"), Description("Gets or sets the horizontal alignment of the reviewers inside this control.")]
        public System.Windows.HorizontalAlignment ReviewersHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ReviewersHorizontalAlignmentProperty); }
            set { SetValue(ReviewersHorizontalAlignmentProperty, value); }
        }
        /// <summary>
        /// This is attached and inherited like Orientation, so one setting on the control reaches
        /// every nested reviewer unless a descendant sets its own value. The default is Left.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ReviewersHorizontalAlignmentProperty = System.Windows.DependencyProperty.RegisterAttached("ReviewersHorizontalAlignment", typeof(HorizontalAlignment), typeof(MelmedexReviewersControl), new FrameworkPropertyMetadata(System.Windows.HorizontalAlignment.Left, FrameworkPropertyMetadataOptions.Inherits));
        public static System.Windows.HorizontalAlignment GetReviewersHorizontalAlignment(DependencyObject obj) => (System.Windows.HorizontalAlignment)obj.GetValue(ReviewersHorizontalAlignmentProperty);
        public static void SetReviewersHorizontalAlignment(DependencyObject obj, System.Windows.HorizontalAlignment value) => obj.SetValue(ReviewersHorizontalAlignmentProperty, value);

        #endregion

        #region ReviewersVerticalAlignment

        /// <summary>
        /// Gets or sets the vertical alignment of the reviewers inside this control.
        /// </summary>
        [Category("Layout"), Description("Gets or sets the vertical alignment of the reviewers inside this control.")]
        public VerticalAlignment ReviewersVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(ReviewersVerticalAlignmentProperty); }
            set { SetValue(ReviewersVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// This is attached and inherited in the same way, with Top as the default.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ReviewersVerticalAlignmentProperty = System.Windows.DependencyProperty.RegisterAttached("ReviewersVerticalAlignment", typeof(System.Windows.VerticalAlignment), typeof(MelmedexReviewersControl), new FrameworkPropertyMetadata(System.Windows.VerticalAlignment.Top, FrameworkPropertyMetadataOptions.Inherits));
        public static System.Windows.VerticalAlignment GetReviewersVerticalAlignment(DependencyObject obj) => (System.Windows.VerticalAlignment)obj.GetValue(ReviewersVerticalAlignmentProperty);
        public static void SetReviewersVerticalAlignment(DependencyObject obj, System.Windows.VerticalAlignment value) => obj.SetValue(ReviewersVerticalAlignmentProperty, value);

        #endregion

        #region AddItemMargin

        /// <summary>
        /// Gets or sets whether there is added an horizontal margin (10 px on the left and right) to control's items.
        /// </summary>
        [Category("Layout"), Description("Gets or sets whether there is added an horizontal margin (10 px on the left and right) to control's items.")]
        public bool? AddItemMargin
        {
            get { return (bool?)GetValue(AddItemMarginProperty); }
            set { SetValue(AddItemMarginProperty, value); }
        }
        /// <summary>
        /// The default is null rather than false, so anything reading this value (including
        /// inherited reads on nested elements) must handle three states: null, true and false.
        /// </summary>
        public static readonly System.Windows.DependencyProperty AddItemMarginProperty = System.Windows.DependencyProperty.RegisterAttached("AddItemMargin", typeof(bool?), typeof(MelmedexReviewersControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static bool? GetAddItemMargin(DependencyObject obj) => (bool?)obj.GetValue(AddItemMarginProperty);
        public static void SetAddItemMargin(DependencyObject obj, bool? value) => obj.SetValue(AddItemMarginProperty, value);

        #endregion

        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexReviewersControl"/> class.
        /// </summary>
        static MelmedexReviewersControl()
        {
            // Without this override, WPF would look up the default style under the ItemsControl
            // key, and the control would render with the plain ItemsControl template instead of a
            // style keyed on this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexReviewersControl), new FrameworkPropertyMetadata(typeof(MelmedexReviewersControl)));
        }

        #region Override items and containers

        /// <summary>
        /// Determines everything defined in XAML as the element defining the current instance.
        /// </summary>
        /// <param name="item">The element.</param>
        /// <returns>
        /// A boolean indicating whether the element is its own instance.
        /// </returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items already of type MelmedexReviewer are used as they are, so their own settings
            // stay in place. Any other item is wrapped in a container from
            // GetContainerForItemOverride, so the two overrides must agree on the container type.
            return item is MelmedexReviewer;
        }

        /// <summary>
        /// Overrides the method that creates the actual item container.
        /// </summary>
        /// <returns>
        /// The actual container.
        /// </returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // A fresh reviewer container receives the alignment, orientation and margin values
            // through property inheritance, because all four properties are registered with
            // Inherits.
            return new MelmedexReviewer();
        }

        #endregion
    }
}
