/*
 * A control that pairs one owning reviewer with a collection of reviewers shown in a flyout, and
 * stores settings for the flyout's button, layout, placement, orientation, alignment, item margin
 * and opening blocks. Apart from registering these dependency properties with defaults and a
 * type-keyed default style, its only logic is structural equality. The flyout-to-flyout overload
 * compares the owning reviewers and then both collections item by item in order. The
 * flyout-to-reviewer overloads forward, in either argument order, to one helper that matches a
 * flyout holding exactly that reviewer, and all comparisons go through MelmedexReviewer.AreEqual,
 * so any null reviewer makes the result false.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexReviewerFlyout : Control
    {
        /// <summary>
        /// Registered without a default, so it is null until assigned, and every AreEqual overload
        /// returns false for a flyout in that state.
        /// </summary>
        public static readonly DependencyProperty ReviewerProperty;
        /// <summary>
        /// Also null by default, so each flyout needs its own collection assigned before AreEqual
        /// can succeed; no callback is registered, so adding or removing items is not observed by
        /// this class.
        /// </summary>
        public static readonly DependencyProperty FlyoutReviewersProperty;
        public static readonly DependencyProperty FlyoutButtonTreatmentProperty;
        public static readonly DependencyProperty FlyoutLayoutTreatmentProperty;
        public static readonly DependencyProperty FlyoutPlacementProperty;
        public static readonly DependencyProperty FlyoutOrientationProperty;
        public static readonly DependencyProperty FlyoutHorizontalAlignmentProperty;
        public static readonly DependencyProperty FlyoutVerticalAlignmentProperty;
        public static readonly DependencyProperty FlyoutAddItemMarginProperty;
        public static readonly DependencyProperty BlockFlyoutOpeningProperty;
        public static readonly DependencyProperty SynchBlockFlyoutOpeningProperty;

        static MelmedexReviewerFlyout()
        {
            ReviewerProperty = DependencyProperty.Register(
                name: "Reviewer",
                propertyType: typeof(MelmedexReviewer),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(propertyChangedCallback: null));

            FlyoutReviewersProperty = DependencyProperty.Register(
                name: "FlyoutReviewers",
                propertyType: typeof(ObservableCollection<MelmedexReviewer>),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(propertyChangedCallback: null));

            // These layout settings are plain stored values with fixed defaults and no change
            // callbacks, so changing one affects only whatever reads or binds to it.
            FlyoutButtonTreatmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutButtonTreatment),
                propertyType: typeof(MelmedexButtonTreatment),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexButtonTreatment.UserFlyout));

            FlyoutLayoutTreatmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutLayoutTreatment),
                propertyType: typeof(MelmedexFlyoutLayoutTreatment),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexFlyoutLayoutTreatment.Callout));

            FlyoutPlacementProperty = DependencyProperty.Register(
                name: nameof(FlyoutPlacement),
                propertyType: typeof(MelmedexPlacementMode),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: MelmedexPlacementMode.BottomRight));

            FlyoutOrientationProperty = DependencyProperty.Register(
                name: nameof(FlyoutOrientation),
                propertyType: typeof(Orientation),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: Orientation.Vertical));

            FlyoutHorizontalAlignmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutHorizontalAlignment),
                propertyType: typeof(HorizontalAlignment),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: HorizontalAlignment.Left));

            FlyoutVerticalAlignmentProperty = DependencyProperty.Register(
                name: nameof(FlyoutVerticalAlignment),
                propertyType: typeof(VerticalAlignment),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: VerticalAlignment.Top));

            FlyoutAddItemMarginProperty = DependencyProperty.Register(
                name: nameof(FlyoutAddItemMargin),
                propertyType: typeof(bool),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: false));

            // Stored flags with no callback or coercion; nothing in this class reads them.
            BlockFlyoutOpeningProperty = DependencyProperty.Register(
                name: nameof(BlockFlyoutOpening),
                propertyType: typeof(bool),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: false));

            SynchBlockFlyoutOpeningProperty = DependencyProperty.Register(
                name: nameof(SynchBlockFlyoutOpening),
                propertyType: typeof(bool),
                ownerType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: true));

            // Makes WPF look up the default style keyed by this type, so the flyout gets its own
            // template.
            DefaultStyleKeyProperty.OverrideMetadata(
                forType: typeof(MelmedexReviewerFlyout),
                typeMetadata: new FrameworkPropertyMetadata(defaultValue: typeof(MelmedexReviewerFlyout)));
        }

        /// <summary>
        /// Gets or sets an <see cref="MelmedexReviewer"/> that owns the <see cref="MelmedexReviewerFlyout"/>.
        /// </summary>
        public MelmedexReviewer Reviewer
        {
            get => (MelmedexReviewer)GetValue(ReviewerProperty);
            set => SetValue(ReviewerProperty, value);
        }

        /// <summary>
        /// Gets or sets an <see cref="ObservableCollection{MelmedexReviewer}"/> containing the <see cref="MelmedexReviewer"/> shown in the Flyout.
        /// </summary>
        public ObservableCollection<MelmedexReviewer> FlyoutReviewers
        {
            get => (ObservableCollection<MelmedexReviewer>)GetValue(FlyoutReviewersProperty);
            set => SetValue(FlyoutReviewersProperty, value);
        }

        public MelmedexButtonTreatment FlyoutButtonTreatment
        {
            get => (MelmedexButtonTreatment)GetValue(FlyoutButtonTreatmentProperty);
            set => SetValue(FlyoutButtonTreatmentProperty, value);
        }

        public MelmedexFlyoutLayoutTreatment FlyoutLayoutTreatment
        {
            get => (MelmedexFlyoutLayoutTreatment)GetValue(FlyoutLayoutTreatmentProperty);
            set => SetValue(FlyoutLayoutTreatmentProperty, value);
        }

        public MelmedexPlacementMode FlyoutPlacement
        {
            get => (MelmedexPlacementMode)GetValue(FlyoutPlacementProperty);
            set => SetValue(FlyoutPlacementProperty, value);
        }

        public Orientation FlyoutOrientation
        {
            get => (Orientation)GetValue(FlyoutOrientationProperty);
            set => SetValue(FlyoutOrientationProperty, value);
        }

        public HorizontalAlignment FlyoutHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(FlyoutHorizontalAlignmentProperty);
            set => SetValue(FlyoutHorizontalAlignmentProperty, value);
        }

        public VerticalAlignment FlyoutVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(FlyoutVerticalAlignmentProperty);
            set => SetValue(FlyoutVerticalAlignmentProperty, value);
        }

        public bool FlyoutAddItemMargin
        {
            get => (bool)GetValue(FlyoutAddItemMarginProperty);
            set => SetValue(FlyoutAddItemMarginProperty, value);
        }

        public bool BlockFlyoutOpening
        {
            get => (bool)GetValue(BlockFlyoutOpeningProperty);
            set => SetValue(BlockFlyoutOpeningProperty, value);
        }

        public bool SynchBlockFlyoutOpening
        {
            get => (bool)GetValue(SynchBlockFlyoutOpeningProperty);
            set => SetValue(SynchBlockFlyoutOpeningProperty, value);
        }

        /// <summary>
        /// Compares only Reviewer and FlyoutReviewers; the treatment, placement, orientation,
        /// alignment, margin and blocking properties are ignored.
        /// </summary>
        public static bool AreEqual(MelmedexReviewerFlyout reviewerFlyout1, MelmedexReviewerFlyout reviewerFlyout2)
        {
            if (reviewerFlyout1 is null || reviewerFlyout2 is null)
            {
                return false;
            }

            // MelmedexReviewers
            if (!MelmedexReviewer.AreEqual(reviewerFlyout1.Reviewer, reviewerFlyout2.Reviewer))
            {
                return false;
            }

            // Flyout MelmedexReviewers
            var reviewers1 = reviewerFlyout1.FlyoutReviewers;
            var reviewers2 = reviewerFlyout2.FlyoutReviewers;

            if (reviewers1 is null || reviewers2 is null)
            {
                return false;
            }

            // Two empty collections compare as not equal, just as two null collections do above.
            if (reviewers1.Count <= 0 || reviewers2.Count <= 0)
            {
                return false;
            }

            if (reviewers1.Count != reviewers2.Count)
            {
                return false;
            }

            // Order matters: [A, B] against [B, A] fails at index 0 unless A and B compare equal
            // to each other.
            for (var i = 0; i < reviewers1.Count; i++)
            {
                var user1 = reviewers1[i];
                var user2 = reviewers2[i];

                // A null entry in either list makes the comparison fail, because
                // MelmedexReviewer.AreEqual returns false for null.
                if (!MelmedexReviewer.AreEqual(user1, user2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Both mixed overloads pass the flyout first to AreEqualHelper, so the result does not
        /// depend on which argument order the caller uses.
        /// </summary>
        public static bool AreEqual(MelmedexReviewerFlyout reviewFlyout, MelmedexReviewer reviewer)
        {
            return AreEqualHelper(reviewFlyout, reviewer);
        }

        public static bool AreEqual(MelmedexReviewer reviewer, MelmedexReviewerFlyout reviewerFlyout)
        {
            return AreEqualHelper(reviewerFlyout, reviewer);
        }

        /// <summary>
        /// Returns true only when the flyout's Reviewer equals the reviewer and FlyoutReviewers
        /// holds exactly one entry that also equals it. For example, Reviewer R with the list [R]
        /// passes, while [R, S] or an empty list fails on the count.
        /// </summary>
        private static bool AreEqualHelper(MelmedexReviewerFlyout reviewerFlyout, MelmedexReviewer reviewer)
        {
            if (reviewerFlyout is null || reviewer is null)
            {
                return false;
            }

            // MelmedexReviewers
            if (!MelmedexReviewer.AreEqual(reviewerFlyout.Reviewer, reviewer))
            {
                return false;
            }

            // Flyout MelmedexReviewers
            var reviewers = reviewerFlyout.FlyoutReviewers;

            if (reviewers is null)
            {
                return false;
            }

            if (reviewers.Count != 1)
            {
                return false;
            }

            var flyoutReviewer = reviewers[0];
            // The reviewer is checked against both the owner and the single entry, so each of them
            // must match it on every field MelmedexReviewer.AreEqual compares.
            return MelmedexReviewer.AreEqual(flyoutReviewer, reviewer);
        }
    }
}
