using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// This is a container control that collects Flyout items.
    /// </summary>
    public class MelmedexReviewerFlyoutsControl : ItemsControl
    {
        /// <summary>
        /// Identifies the <see cref="MelmedexReviewerFlyoutsControl.Orientation"/> dependency property.  This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached(nameof(Orientation), typeof(Orientation), typeof(MelmedexReviewerFlyoutsControl),
                new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Exposes the inherited attached Orientation on the container itself. Because the property
        /// is registered with Inherits, a value set here reaches every nested flyout unless a
        /// flyout sets its own value.
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Attached getter, so a flyout can read the value inherited from the nearest ancestor
        /// container. It returns Horizontal when nothing up the tree sets it.
        /// </summary>
        public static Orientation GetOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MelmedexReviewerFlyoutsControl.ReviewersHorizontalAlignment"/> dependency property.  This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty ReviewersHorizontalAlignmentProperty =
            DependencyProperty.RegisterAttached(nameof(ReviewersHorizontalAlignment), typeof(HorizontalAlignment), typeof(MelmedexReviewerFlyoutsControl),
                new FrameworkPropertyMetadata(HorizontalAlignment.Left, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Placement applied to the flyouts inside the container, separate from the container's own
        /// HorizontalAlignment. It defaults to Left and flows down through inheritance.
        /// </summary>
        public HorizontalAlignment ReviewersHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(ReviewersHorizontalAlignmentProperty);
            set => SetValue(ReviewersHorizontalAlignmentProperty, value);
        }

        public static HorizontalAlignment GetReviewersHorizontalAlignment(DependencyObject obj)
        {
            return (HorizontalAlignment)obj.GetValue(ReviewersHorizontalAlignmentProperty);
        }

        public static void SetReviewersHorizontalAlignment(DependencyObject obj, HorizontalAlignment value)
        {
            obj.SetValue(ReviewersHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MelmedexReviewerFlyoutsControl.ReviewersVerticalAlignment"/> dependency property.  This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty ReviewersVerticalAlignmentProperty =
            DependencyProperty.RegisterAttached(nameof(ReviewersVerticalAlignment), typeof(VerticalAlignment), typeof(MelmedexReviewerFlyoutsControl),
            new FrameworkPropertyMetadata(VerticalAlignment.Top, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Vertical counterpart of ReviewersHorizontalAlignment. It defaults to Top and is
        /// inherited by the flyouts inside.
        /// </summary>
        public VerticalAlignment ReviewersVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(ReviewersVerticalAlignmentProperty);
            set => SetValue(ReviewersVerticalAlignmentProperty, value);
        }

        public static VerticalAlignment GetReviewersVerticalAlignment(DependencyObject obj)
        {
            return (VerticalAlignment)obj.GetValue(ReviewersVerticalAlignmentProperty);
        }

        public static void SetReviewersVerticalAlignment(DependencyObject obj, VerticalAlignment value)
        {
            obj.SetValue(ReviewersVerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MelmedexReviewerFlyoutsControl.AddItemMargin"/> dependency property.  This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty AddItemMarginProperty =
            DependencyProperty.RegisterAttached(nameof(AddItemMargin), typeof(bool?), typeof(MelmedexReviewerFlyoutsControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Nullable on purpose: null is the default and means the container sets no preference, so
        /// consumers can tell it apart from an explicit false. The value is inherited by the
        /// flyouts inside.
        /// </summary>
        public bool? AddItemMargin
        {
            get => (bool?)GetValue(AddItemMarginProperty);
            set => SetValue(AddItemMarginProperty, value);
        }

        public static bool? GetAddItemMargin(DependencyObject obj)
        {
            return (bool?)obj.GetValue(AddItemMarginProperty);
        }

        public static void SetAddItemMargin(DependencyObject obj, bool? value)
        {
            obj.SetValue(AddItemMarginProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="MelmedexReviewerFlyoutsControl.FlyoutCommand"/> dependency property.  This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty FlyoutCommandProperty =
            DependencyProperty.RegisterAttached(nameof(FlyoutCommand), typeof(ICommand), typeof(MelmedexReviewerFlyoutsControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Shared command inherited by every flyout in the container, so one binding on the
        /// container covers all of them. It is null unless set.
        /// </summary>
        public ICommand FlyoutCommand
        {
            get => (ICommand)GetValue(FlyoutCommandProperty);
            set => SetValue(FlyoutCommandProperty, value);
        }

        public static ICommand GetFlyoutCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(FlyoutCommandProperty);
        }

        public static void SetFlyoutCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(FlyoutCommandProperty, value);
        }

        /// <summary>
        /// This static constructor is used to override the metadata.
        /// </summary>
        static MelmedexReviewerFlyoutsControl()
        {
            // Points the default style lookup at this type, so a theme style keyed to
            // MelmedexReviewerFlyoutsControl is applied instead of the plain ItemsControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexReviewerFlyoutsControl), new FrameworkPropertyMetadata((typeof(MelmedexReviewerFlyoutsControl))));
        }
        /// <summary>
        /// Items that are already MelmedexReviewerFlyout instances are used directly as their own
        /// containers. Wrapping them again would nest one flyout inside another.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexReviewerFlyout;
        }

        /// <summary>
        /// Any other item, including a plain data object, is wrapped in a new
        /// MelmedexReviewerFlyout. The wrapper then picks up the inherited orientation, alignment,
        /// margin and command values from this container.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexReviewerFlyout();
        }

    }
}
