/*
 * A reviewer control built on MelmedexUser that adds a reviewing mode with a change event and one
 * shared size for both its image and its initials. Setting ImageOrInitialsSize to a positive value
 * makes it the source of truth: its change callback re-coerces the inherited InitialsSize to that
 * number and, when UpdateImageSizes is true, forces the Image content into a square of that size.
 * Replacing the Image reapplies the size, so size and image can be assigned in either order. A
 * non-positive size is coerced to double.MinValue, which every callback reads as unset. The flyout
 * settings are only stored here, with no callbacks.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexReviewer : MelmedexUser
    {
        public static readonly DependencyProperty ReviewingModeProperty;
        /// <summary>
        /// Backs the shared size; double.MinValue marks it unset, and the coerce callback
        /// guarantees that any stored value is either that sentinel or positive.
        /// </summary>
        public static readonly DependencyProperty ImageOrInitialsSizeProperty;
        public static readonly DependencyProperty FlyoutImageOrInitialsSizeProperty;
        public static readonly DependencyProperty FlyoutButtonImageOrInitialsSizeProperty;
        public static readonly DependencyProperty FlyoutImageMarginProperty;
        public static readonly DependencyProperty FlyoutButtonImageMarginProperty;
        public static readonly DependencyProperty FlyoutImageBorderProperty;
        public static readonly DependencyProperty FlyoutButtonImageBorderProperty;
        public static readonly DependencyProperty FlyoutUserTreatmentProperty;
        public static readonly DependencyProperty FlyoutButtonUserTreatmentProperty;
        /// <summary>
        /// Controls only the Image resize step; InitialsSize follows the shared size whether this
        /// flag is true or false.
        /// </summary>
        public static readonly DependencyProperty UpdateImageSizesProperty;

        /// <summary>
        /// Raised from the ReviewingMode change callback after the new value is stored, so it fires
        /// once per actual change; WPF does not call property-changed callbacks when the effective
        /// value stays the same.
        /// </summary>
        public event EventHandler<ReviewingModeChangedEventArgs> ReviewingModeChangedEvent;

        /// <summary>
        /// Runs once before the type is first used, so every property here is registered before any
        /// instance reads it; the overrides at the end change the inherited Image and InitialsSize
        /// metadata for this type and its subclasses only.
        /// </summary>
        static MelmedexReviewer()
        {
            ReviewingModeProperty = DependencyProperty.Register(
                name: "ReviewingMode",
                propertyType: typeof(MelmedexReviewingMode),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: MelmedexReviewingMode.None,
                    propertyChangedCallback: new PropertyChangedCallback(ReviewingModePropertyChanged)));

            // The default double.MinValue is the unset sentinel, and the coerce callback maps any
            // non-positive input, such as 0, -4 or NaN, to that same sentinel, so the change
            // callbacks need only one test.
            ImageOrInitialsSizeProperty = DependencyProperty.Register(
                name: nameof(ImageOrInitialsSize),
                propertyType: typeof(double),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: double.MinValue,
                    propertyChangedCallback: new PropertyChangedCallback(ImageOrInitialsSizePropertyChanged),
                    coerceValueCallback: new CoerceValueCallback(ImageOrInitialsSizePropertyCoerceValue)));

            // The flyout and flyout-button sizes have their own 16.0 defaults and are not tied to
            // ImageOrInitialsSize by any callback.
            FlyoutImageOrInitialsSizeProperty = DependencyProperty.Register(
                name: nameof(FlyoutImageOrInitialsSize),
                propertyType: typeof(double),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: 16.0));

            FlyoutButtonImageOrInitialsSizeProperty = DependencyProperty.Register(
                name: "FlyoutButtonImageOrInitialsSize",
                propertyType: typeof(double),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: 16.0));

            FlyoutImageMarginProperty = DependencyProperty.Register(
                name: "FlyoutImageMargin",
                propertyType: typeof(MelmedexUserImageMargin),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserImageMargin.Default));

            FlyoutButtonImageMarginProperty = DependencyProperty.Register(
                name: "FlyoutButtonImageMargin",
                propertyType: typeof(MelmedexUserImageMargin),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserImageMargin.Default));

            FlyoutImageBorderProperty = DependencyProperty.Register(
                name: "FlyoutImageBorder",
                propertyType: typeof(MelmedexUserImageBorder),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserImageBorder.Default));

            FlyoutButtonImageBorderProperty = DependencyProperty.Register(
                name: "FlyoutButtonImageBorder",
                propertyType: typeof(MelmedexUserImageBorder),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserImageBorder.Default));

            FlyoutUserTreatmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutUserTreatment),
                propertyType: typeof(MelmedexUserTreatment),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserTreatment.Mention));

            FlyoutButtonUserTreatmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutButtonUserTreatment),
                propertyType: typeof(MelmedexUserTreatment),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexUserTreatment.Border));

            // No change callback is registered, so toggling this flag by itself resizes nothing;
            // it is read only when ImageOrInitialsSize or Image changes.
            UpdateImageSizesProperty = DependencyProperty.Register(
                name: nameof(UpdateImageSizes),
                propertyType: typeof(bool),
                ownerType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: true));

            // Makes WPF look up the default style keyed by this type instead of the MelmedexUser
            // style, so the reviewer gets its own template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                forType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: typeof(MelmedexReviewer)));

            // Adds an Image change callback for this type, so newly assigned content is resized to
            // the shared size as soon as it arrives.
            ImageProperty.OverrideMetadata(
                forType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: null,
                    propertyChangedCallback: new PropertyChangedCallback(ImagePropertyChanged)));

            // Defaults InitialsSize to 16.0 for reviewers and installs a coerce callback through
            // which a set ImageOrInitialsSize overrides any value assigned to InitialsSize
            // directly.
            InitialsSizeProperty.OverrideMetadata(
                forType: typeof(MelmedexReviewer),
                typeMetadata: new FrameworkPropertyMetadata(
                    defaultValue: 16.0,
                    propertyChangedCallback: null,
                    coerceValueCallback: new CoerceValueCallback(InitialsSizePropertyCoerceValue)));
        }

        /// <summary>
        /// Gets or sets the reviewing mode of the reviewer.
        /// </summary>
        public MelmedexReviewingMode ReviewingMode
        {
            get => (MelmedexReviewingMode)GetValue(ReviewingModeProperty);
            set => SetValue(ReviewingModeProperty, value);
        }

        /// <summary>
        /// Reads double.MinValue when unset, so callers should compare with that sentinel rather
        /// than with 0.
        /// </summary>
        public double ImageOrInitialsSize
        {
            get => (double)GetValue(ImageOrInitialsSizeProperty);
            set => SetValue(ImageOrInitialsSizeProperty, value);
        }

        public double FlyoutImageOrInitialsSize
        {
            get => (double)GetValue(FlyoutImageOrInitialsSizeProperty);
            set => SetValue(FlyoutImageOrInitialsSizeProperty, value);
        }

        public double FlyoutButtonImageOrInitialsSize
        {
            get => (double)GetValue(FlyoutButtonImageOrInitialsSizeProperty);
            set => SetValue(FlyoutButtonImageOrInitialsSizeProperty, value);
        }

        public MelmedexUserImageMargin FlyoutImageMargin
        {
            get => (MelmedexUserImageMargin)GetValue(FlyoutImageMarginProperty);
            set => SetValue(FlyoutImageMarginProperty, value);
        }

        public MelmedexUserImageMargin FlyoutButtonImageMargin
        {
            get => (MelmedexUserImageMargin)GetValue(FlyoutButtonImageMarginProperty);
            set => SetValue(FlyoutButtonImageMarginProperty, value);
        }

        public MelmedexUserImageBorder FlyoutImageBorder
        {
            get => (MelmedexUserImageBorder)GetValue(FlyoutImageBorderProperty);
            set => SetValue(FlyoutImageBorderProperty, value);
        }

        public MelmedexUserImageBorder FlyoutButtonImageBorder
        {
            get => (MelmedexUserImageBorder)GetValue(FlyoutButtonImageBorderProperty);
            set => SetValue(FlyoutButtonImageBorderProperty, value);
        }

        public MelmedexUserTreatment FlyoutUserTreatment
        {
            get => (MelmedexUserTreatment)GetValue(FlyoutUserTreatmentProperty);
            set => SetValue(FlyoutUserTreatmentProperty, value);
        }

        public MelmedexUserTreatment FlyoutButtonUserTreatment
        {
            get => (MelmedexUserTreatment)GetValue(FlyoutButtonUserTreatmentProperty);
            set => SetValue(FlyoutButtonUserTreatmentProperty, value);
        }

        public bool UpdateImageSizes
        {
            get => (bool)GetValue(UpdateImageSizesProperty);
            set => SetValue(UpdateImageSizesProperty, value);
        }

        /// <summary>
        /// Immutable snapshot of one ReviewingMode change; both modes are captured when the event
        /// is raised, so handlers see the exact old and new values even if the property changes
        /// again.
        /// </summary>
        public class ReviewingModeChangedEventArgs : EventArgs
        {
            public ReviewingModeChangedEventArgs(MelmedexReviewer reviewer, MelmedexReviewingMode oldReviewingMode, MelmedexReviewingMode newReviewingMode)
            {
                Reviewer = reviewer;
                OldReviewingMode = oldReviewingMode;
                NewReviewingMode = newReviewingMode;
            }

            public MelmedexReviewer Reviewer { get; }
            public MelmedexReviewingMode OldReviewingMode { get; }
            public MelmedexReviewingMode NewReviewingMode { get; }
        }

        /// <summary>
        /// Two nulls compare as not equal, so this is not reflexive for null. Only UpdateImageSizes
        /// and ReviewingMode are checked here; everything else is left to MelmedexUser.AreEqual.
        /// </summary>
        public static bool AreEqual(MelmedexReviewer reviewer1, MelmedexReviewer reviewer2)
        {
            if (reviewer1 is null || reviewer2 is null)
            {
                return false;
            }

            if (reviewer1.UpdateImageSizes.Equals(reviewer2.UpdateImageSizes))
            {
                if (reviewer1.ReviewingMode.Equals(reviewer2.ReviewingMode))
                    return MelmedexUser.AreEqual(reviewer1, reviewer2);
            }

            return false;
        }

        /// <summary>
        /// WPF calls this after the effective value of ReviewingMode changes, whether the change
        /// comes from the CLR setter, a binding or a style.
        /// </summary>
        private static void ReviewingModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexReviewer reviewer)
            {
                if (e.OldValue is MelmedexReviewingMode oldMode && e.NewValue is MelmedexReviewingMode newMode)
                {
                    // The sender is always null; handlers must read the reviewer from the event
                    // args. The pattern match also skips the event when either value is not a
                    // MelmedexReviewingMode.
                    reviewer.ReviewingModeChangedEvent?.Invoke(null, new ReviewingModeChangedEventArgs(reviewer, oldMode, newMode));
                }
            }
        }

        /// <summary>
        /// Pushes a newly set shared size into InitialsSize and the Image content. CoerceValue
        /// reruns InitialsSizePropertyCoerceValue, which now returns this size; for example,
        /// setting 24 while InitialsSize holds 16 makes InitialsSize 24.
        /// </summary>
        private static void ImageOrInitialsSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexReviewer reviewer)
            {
                // When the size returns to the sentinel, both steps are skipped, so InitialsSize
                // and the image keep the last applied size until they are set again.
                if (reviewer.ImageOrInitialsSize != double.MinValue)
                {
                    reviewer.CoerceValue(InitialsSizeProperty);

                    // With this flag false, only the initials follow the shared size.
                    if (reviewer.UpdateImageSizes)
                    {
                        // MelmedexImage is tested before Image, so a MelmedexImage is handled by
                        // its own helper even if it also derives from Image. Any other content is
                        // left unsized.
                        if (reviewer.Image is MelmedexImage melmedexImage)
                        {
                            UpdateMelmedexImageSize(melmedexImage, reviewer.ImageOrInitialsSize);
                        }
                        else if (reviewer.Image is Image image)
                        {
                            UpdateImageSize(image, reviewer.ImageOrInitialsSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps positive sizes as given and turns everything else, including 0 and NaN, into the
        /// sentinel; non-double values and other owners pass through unchanged.
        /// </summary>
        private static object ImageOrInitialsSizePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexReviewer && baseValue is double baseValueD)
            {
                if (baseValueD > 0)
                {
                    return baseValueD;
                }

                return double.MinValue;
            }

            return baseValue;
        }

        /// <summary>
        /// Runs when Image is replaced on a reviewer and resizes the new content using the same
        /// MelmedexImage-then-Image test as the size callback. It leaves InitialsSize alone,
        /// because the coercion of InitialsSize does not depend on the image, and content of any
        /// other type keeps its own size.
        /// </summary>
        private static void ImagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexReviewer reviewer)
            {
                if (reviewer.ImageOrInitialsSize != double.MinValue)
                {
                    if (reviewer.UpdateImageSizes)
                    {
                        if (reviewer.Image is MelmedexImage melmedexImage)
                        {
                            UpdateMelmedexImageSize(melmedexImage, reviewer.ImageOrInitialsSize);
                        }
                        else if (reviewer.Image is Image image)
                        {
                            UpdateImageSize(image, reviewer.ImageOrInitialsSize);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out the effective InitialsSize. A set ImageOrInitialsSize wins over the assigned
        /// value, so with it at 24, assigning 10 yields 24. When it is unset or equal to the
        /// assigned value, the assigned value is kept if positive and otherwise replaced with 16.0,
        /// so -5 yields 16.0.
        /// </summary>
        private static object InitialsSizePropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexReviewer reviewer && baseValue is double baseValueD)
            {
                var imageOrInitialsSize = reviewer.ImageOrInitialsSize;
                if ((imageOrInitialsSize == baseValueD) || (imageOrInitialsSize == double.MinValue))
                {
                    if (baseValueD > 0)
                    {
                        return baseValueD;
                    }

                    return 16.0;
                }

                return imageOrInitialsSize;
            }

            return baseValue;
        }

        /// <summary>
        /// Sets Width, Height and both maxima to one value as local values, so the image lays out
        /// as an exact newSize square that cannot grow past it; a size of 32 gives 32 by 32.
        /// </summary>
        private static void UpdateMelmedexImageSize(MelmedexImage melmedexImage, double newSize)
        {
            melmedexImage.Width = newSize;
            melmedexImage.Height = newSize;
            melmedexImage.MaxWidth = newSize;
            melmedexImage.MaxHeight = newSize;
        }

        /// <summary>
        /// Applies the same four assignments to a plain WPF Image.
        /// </summary>
        private static void UpdateImageSize(Image image, double newSize)
        {
            image.Width = newSize;
            image.Height = newSize;
            image.MaxWidth = newSize;
            image.MaxHeight = newSize;
        }
    }
}
