/*
 * Displays a row of collaborator buttons, with popup lists behind them, and three mode-grouped
 * lists, all derived from one observable collection of reviewers. When the collection instance,
 * its contents or the flyout limit change, BuildCollections regenerates the flyout list and the
 * Editors, Reviewers and Viewers lists, then re-coerces the section flags and the flyout order.
 * When only one reviewer's mode changes, a lighter handler moves that reviewer between the mode
 * lists. Each button and flyout entry is a new reviewer object one-way bound to its source, while
 * the three mode lists hold the source objects themselves. Two commands open and close the popup
 * and set blocking flags on every non-null flyout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Extensions.Helpers;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Shows the users collaborating on a product, grouped by their reviewing mode.
    /// </summary>
    public class MelmedexCollaborationControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Default flyout limit. With 5, up to four collaborators get their own button and the
        /// fifth slot becomes a "+N" button once a sixth collaborator exists; with exactly five
        /// collaborators, all five get their own button.
        /// </summary>
        private const int _maxNumberFlyoutCollaborators = 5;

        #region Properties
        /// <summary>
        /// Indicates whether the order of the collaborator flyouts is reversed.
        /// </summary>
        public static readonly DependencyProperty ReverseCollaboratorsProperty = DependencyProperty.Register(
            "ReverseCollaborators",
            typeof(bool),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(false, ReverseCollaboratorsPropertyChanged));
        /// <summary>
        /// Indicates whether the order of the collaborator flyouts is reversed.
        /// </summary>
        public bool ReverseCollaborators
        {
            get
            {
                return (bool)this.GetValue(ReverseCollaboratorsProperty);
            }
            set
            {
                this.SetValue(ReverseCollaboratorsProperty, value);
            }
        }

        /// <summary>
        /// Indicates whether the popup should be present.
        /// </summary>
        public static readonly DependencyProperty ShowPopupProperty = DependencyProperty.Register(
            "ShowPopup",
            typeof(bool),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Indicates whether the popup should be present.
        /// </summary>
        public bool ShowPopup
        {
            get
            {
                return (bool)this.GetValue(ShowPopupProperty);
            }
            set
            {
                this.SetValue(ShowPopupProperty, value);
            }
        }

        /// <summary>
        /// Indicates whether the editing reviewer section should be shown.
        /// </summary>
        public static readonly DependencyProperty ShowEditingSectionProperty = DependencyProperty.Register(
            "ShowEditingSection",
            typeof(bool),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(true, null, ShowEditingSectionPropertyCoerceValue));
        /// <summary>
        /// Indicates whether the editing reviewer section should be shown.
        /// </summary>
        public bool ShowEditingSection
        {
            get
            {
                return (bool)this.GetValue(ShowEditingSectionProperty);
            }
            set
            {
                this.SetValue(ShowEditingSectionProperty, value);
            }
        }

        /// <summary>
        /// Indicates whether the reviewing reviewer section should be shown.
        /// </summary>
        public static readonly DependencyProperty ShowReviewingSectionProperty = DependencyProperty.Register(
            "ShowReviewingSection",
            typeof(bool),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(true, null, ShowReviewingSectionPropertyCoerceValue));
        /// <summary>
        /// Indicates whether the reviewing user section should be shown.
        /// </summary>
        public bool ShowReviewingSection
        {
            get
            {
                return (bool)this.GetValue(ShowReviewingSectionProperty);
            }
            set
            {
                this.SetValue(ShowReviewingSectionProperty, value);
            }
        }
        
        /// <summary>
        /// Indicates whether the viewing user section should be shown.
        /// </summary>
        public static readonly DependencyProperty ShowViewingSectionProperty = DependencyProperty.Register(
            "ShowViewingSection",
            typeof(bool),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(true, null, ShowViewingSectionPropertyCoerceValue));
        /// <summary>
        /// Indicates whether the viewing reviewer section should be shown.
        /// </summary>
        public bool ShowViewingSection
        {
            get
            {
                return (bool)this.GetValue(ShowViewingSectionProperty);
            }
            set
            {
                this.SetValue(ShowViewingSectionProperty, value);
            }
        }

        /// <summary>
        /// Specifies the maximum number of flyout collaborators.
        /// </summary>
        public static readonly DependencyProperty MaxNumberFlyoutCollaboratorsProperty = DependencyProperty.Register(
            "MaxNumberFlyoutCollaborators",
            typeof(int),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(_maxNumberFlyoutCollaborators, MaxNumberFlyoutUsersPropertyChanged));
        /// <summary>
        /// Specifies the maximum number of flyout collaborators.
        /// </summary>
        public int MaxNumberFlyoutCollaborators
        {
            get
            {
                return (int)this.GetValue(MaxNumberFlyoutCollaboratorsProperty);
            }
            set
            {
                this.SetValue(MaxNumberFlyoutCollaboratorsProperty, value);
            }
        }

        /// <summary>
        /// Specifies the background of the number flyout collaborators initials.
        /// </summary>
        public static readonly DependencyProperty NumFlyoutInitialsBackgroundProperty = DependencyProperty.Register(
            "NumFlyoutInitialsBackground",
            typeof(Brush),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(Brushes.Maroon, NumFlyoutInitialsBackgroundPropertyChanged));
        /// <summary>
        /// Specifies the background of the number flyout collaborators initials.
        /// </summary>
        public Brush NumFlyoutInitialsBackground
        {
            get
            {
                return (Brush)this.GetValue(NumFlyoutInitialsBackgroundProperty);
            }
            set
            {
                this.SetValue(NumFlyoutInitialsBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Specifies the foreground of the number flyout collaborators initials.
        /// </summary>
        public static readonly DependencyProperty NumFlyoutInitialsForegroundProperty = DependencyProperty.Register(
            "NumFlyoutInitialsForeground",
            typeof(Brush),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(Brushes.White, NumFlyoutInitialsForegroundPropertyChanged));
        /// <summary>
        /// Specifies the foreground of the number flyout collaborators initials.
        /// </summary>
        public Brush NumFlyoutInitialsForeground
        {
            get
            {
                return (Brush)this.GetValue(NumFlyoutInitialsForegroundProperty);
            }
            set
            {
                this.SetValue(NumFlyoutInitialsForegroundProperty, value);
            }
        }

        /// <summary>
        /// Read-only registration: only this class holds the key, so the command can be replaced
        /// only through the private setter. It is assigned once, in the constructor.
        /// </summary>
        private static readonly DependencyPropertyKey ClosePopupCommandPropertyKey = DependencyProperty.RegisterReadOnly(
            "ClosePopupCommand",
            typeof(ICommand),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The command triggered when trying to close the popup.
        /// </summary>
        public static readonly DependencyProperty ClosePopupCommandProperty = ClosePopupCommandPropertyKey.DependencyProperty;
        /// <summary>
        /// The command triggered when trying to close the popup.
        /// </summary>
        public ICommand ClosePopupCommand
        {
            get
            {
                return (ICommand)this.GetValue(ClosePopupCommandProperty);
            }
            private set
            {
                this.SetValue(ClosePopupCommandPropertyKey, value);
            }
        }

        /// <summary>
        /// Read-only for the same reason as the close command; it is assigned once, in the
        /// constructor.
        /// </summary>
        private static readonly DependencyPropertyKey CollaboratorFlyoutCommandPropertyKey = DependencyProperty.RegisterReadOnly(
            "CollaboratorFlyoutCommand",
            typeof(ICommand),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The command that opens or closes the popup.
        /// </summary>
        public static readonly DependencyProperty CollaboratorFlyoutCommandProperty = CollaboratorFlyoutCommandPropertyKey.DependencyProperty;
        /// <summary>
        /// The command triggered when trying to toggle the popup.
        /// </summary>
        public ICommand CollaboratorFlyoutCommand
        {
            get
            {
                return (ICommand)this.GetValue(CollaboratorFlyoutCommandProperty);
            }
            private set
            {
                this.SetValue(CollaboratorFlyoutCommandPropertyKey, value);
            }
        }

        /// <summary>
        /// Specifies the list of Collaborators to present. 
        /// </summary>
        public static readonly DependencyProperty CollaboratorsProperty = DependencyProperty.Register(
            "Collaborators",
            typeof(ObservableCollection<MelmedexReviewer>),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(null, CollaboratorsPropertyChanged));
        /// <summary>
        /// Gets or sets the list of Collaborators to present.
        /// </summary>
        public ObservableCollection<MelmedexReviewer> Collaborators
        {
            get
            {
                return (ObservableCollection<MelmedexReviewer>)this.GetValue(CollaboratorsProperty);
            }
            set
            {
                this.SetValue(CollaboratorsProperty, value);
            }
        }

        /// <summary>
        /// List raises no change notifications, so every update replaces the whole instance through
        /// the key instead of editing it in place. Bindings see the update because the property
        /// value itself changes.
        /// </summary>
        private static readonly DependencyPropertyKey EditorsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Editors",
            typeof(List<MelmedexReviewer>),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(new List<MelmedexReviewer>()));
        /// <summary>
        /// Specifies the list of Editors to present. 
        /// </summary>
        public static readonly DependencyProperty EditorsProperty = EditorsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the list of Editors to present. 
        /// </summary>
        public List<MelmedexReviewer> Editors
        {
            get
            {
                return (List<MelmedexReviewer>)this.GetValue(EditorsProperty);
            }
            private set
            {
                this.SetValue(EditorsPropertyKey, value);
            }
        }

        /// <summary>
        /// Holds collaborators whose mode is Reviewer, in Collaborators order after a full rebuild.
        /// Like Editors, it is replaced wholesale on every update.
        /// </summary>
        private static readonly DependencyPropertyKey ReviewersPropertyKey = DependencyProperty.RegisterReadOnly(
            "Reviewers",
            typeof(List<MelmedexReviewer>),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(new List<MelmedexReviewer>()));
        /// <summary>
        /// Specifies the list of Reviewers to present.
        /// </summary>
        public static readonly DependencyProperty ReviewersProperty = ReviewersPropertyKey.DependencyProperty;
        /// <summary>
        /// Specifies the list of Reviewers to present. 
        /// </summary>
        public List<MelmedexReviewer> Reviewers
        {
            get
            {
                return (List<MelmedexReviewer>)this.GetValue(ReviewersProperty);
            }
            private set
            {
                this.SetValue(ReviewersPropertyKey, value);
            }
        }

        /// <summary>
        /// Holds collaborators whose mode is Viewer. Like Editors, it is replaced wholesale on
        /// every update.
        /// </summary>
        private static readonly DependencyPropertyKey ViewersPropertyKey = DependencyProperty.RegisterReadOnly(
            "Viewers",
            typeof(List<MelmedexReviewer>),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(new List<MelmedexReviewer>()));
        /// <summary>
        /// Specifies the list of Viewers to present.
        /// </summary>
        public static readonly DependencyProperty ViewersProperty = ViewersPropertyKey.DependencyProperty;
        /// <summary>
        /// Specifies the list of Viewers to present. 
        /// </summary>
        public List<MelmedexReviewer> Viewers
        {
            get
            {
                return (List<MelmedexReviewer>)this.GetValue(ViewersProperty);
            }
            private set
            {
                this.SetValue(ViewersPropertyKey, value);
            }
        }

        /// <summary>
        /// Because of the coerce callback, the stored value keeps build order while readers get a
        /// reversed copy when ReverseCollaborators is set. Coercion always starts from the stored
        /// list, so coercing again never reverses twice.
        /// </summary>
        private static readonly DependencyPropertyKey CollaboratorFlyoutsPropertyKey = DependencyProperty.RegisterReadOnly(
            "CollaboratorFlyouts",
            typeof(List<MelmedexReviewerFlyout>),
            typeof(MelmedexCollaborationControl),
            new FrameworkPropertyMetadata(new List<MelmedexReviewerFlyout>(), null, CollaboratorFlyoutsPropertyCoerceValue));
        /// <summary>
        /// Gets the list of flyouts to present in the collaboration control.
        /// </summary>
        public static readonly DependencyProperty CollaboratorFlyoutsProperty = CollaboratorFlyoutsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the list of flyouts to present in the collaboration control.
        /// </summary>
        public List<MelmedexReviewerFlyout> CollaboratorFlyouts
        {
            get { return (List<MelmedexReviewerFlyout>)this.GetValue(CollaboratorFlyoutsProperty); }
            private set
            {
                this.SetValue(CollaboratorFlyoutsPropertyKey, value);
            }
        }
        #endregion Properties

        /// <summary>
        /// Makes WPF look up the default style keyed by this type, so the control's template comes
        /// from the theme resources rather than from the base Control style.
        /// </summary>
        static MelmedexCollaborationControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexCollaborationControl), 
                new FrameworkPropertyMetadata(typeof(MelmedexCollaborationControl)));
        }

        /// <summary>
        /// One instance per control, shared by every image binding that CreateAndBindReviewer
        /// creates. It is used when the source reviewer has UpdateImageSizes set.
        /// </summary>
        private readonly ImageCloneConverter _imageCloneConverter= new ImageCloneConverter();
        /// <summary>
        /// Used on the multi-binding path when UpdateImageSizes is false. It receives the source
        /// reviewer and its image as values, and whether the copy is a flyout entry as the
        /// parameter.
        /// </summary>
        private readonly ReviewerImageCloneConverter _reviewerImageCloneConverter = new ReviewerImageCloneConverter();

        /// <summary>
        /// Instantiates a new instance of the <see cref="MelmedexCollaborationControl"/> class.
        /// </summary>
        public MelmedexCollaborationControl()
        {
            // Does nothing when the popup is already hidden. Otherwise it hides the popup and runs
            // two passes over the flyouts: every flyout has BlockFlyoutOpening cleared before any
            // flyout gets SynchBlockFlyoutOpening set, an order that merging the loops would
            // change. The null checks are needed because BuildCollections stores a null flyout for
            // each null collaborator within the limit.
            ClosePopupCommand = new DelegateCommand(() =>
            {
                if (ShowPopup)
                {
                    ShowPopup = false;
                    foreach (MelmedexReviewerFlyout flyout in CollaboratorFlyouts)
                    {
                        if (flyout != null)
                        {
                            flyout.BlockFlyoutOpening = false;
                        }
                    }
                    foreach (MelmedexReviewerFlyout flyout in CollaboratorFlyouts)
                    {
                        if (flyout != null)
                        {
                            flyout.SynchBlockFlyoutOpening = true;
                        }
                    }
                }
            });

            // Toggles the popup. Opening only clears SynchBlockFlyoutOpening on each flyout.
            // Closing repeats exactly the two-pass sequence of ClosePopupCommand, so both ways of
            // closing leave the flyouts in the same state.
            CollaboratorFlyoutCommand = new DelegateCommand(() =>
            {
                if (!ShowPopup)
                {
                    ShowPopup = true;
                    foreach (MelmedexReviewerFlyout flyout in CollaboratorFlyouts)
                    {
                        if (flyout != null)
                        {
                            flyout.SynchBlockFlyoutOpening = false;
                        }
                    }
                }
                else
                {
                    ShowPopup = false;
                    foreach (MelmedexReviewerFlyout flyout in CollaboratorFlyouts)
                    {
                        if (flyout != null)
                        {
                            flyout.BlockFlyoutOpening = false;
                        }
                    }
                    foreach (MelmedexReviewerFlyout flyout in CollaboratorFlyouts)
                    {
                        if (flyout != null)
                        {
                            flyout.SynchBlockFlyoutOpening = true;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Updates the control if the <see cref="ReverseCollaborators"/> property changed.
        /// </summary>
        /// <param name="d">The <see cref="MelmedexCollaborationControl"/>.</param>
        /// <param name="e">The event arguments.</param>
        private static void ReverseCollaboratorsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexCollaborationControl control)
            {
                // Re-coercion is enough because the stored flyout list is unchanged and only the
                // coerced order flips. For example, with a limit of 3, [A, B, +2] becomes [+2, B,
                // A].
                control.CoerceValue(CollaboratorFlyoutsProperty);
            }
        }

        /// <summary>
        /// Hides the editing section whenever there are no editors, whatever value was assigned.
        /// Nothing links Editors to this property, so every code path that replaces Editors must
        /// call CoerceValue on it afterwards, as BuildCollections and the mode-change handler do. A
        /// base value that is not a bool passes through unchanged.
        /// </summary>
        private static object ShowEditingSectionPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexCollaborationControl control &&
                baseValue is bool show)
            {
                return show &&
                       control.Editors != null &&
                       control.Editors.Count > 0;
            }

            return baseValue;
        }

        /// <summary>
        /// The same rule for the reviewing section. A base of true with two reviewers yields true;
        /// a base of true with zero reviewers yields false; a base of false always yields false.
        /// </summary>
        private static object ShowReviewingSectionPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexCollaborationControl control &&
                baseValue is bool show)
            {
                return show &&
                       control.Reviewers != null &&
                       control.Reviewers.Count > 0;
            }

            return baseValue;
        }
        /// <summary>
        /// The same rule for the viewing section, keyed on Viewers.
        /// </summary>
        private static object ShowViewingSectionPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if (d is MelmedexCollaborationControl control &&
                baseValue is bool show)
            {
                return show &&
                       control.Viewers != null &&
                       control.Viewers.Count > 0;
            }

            return baseValue;
        }

        /// <summary>
        /// Updates the control if the <see cref="MaxNumberFlyoutCollaborators"/> property changed.
        /// </summary>
        /// <param name="d">The <see cref="MelmedexCollaborationControl"/>.</param>
        /// <param name="e">The event arguments.</param>
        private static void MaxNumberFlyoutUsersPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexCollaborationControl control)
            {
                // A new limit changes which collaborators get their own button and what the "+N"
                // count is, so the whole set is rebuilt rather than adjusted.
                control.BuildCollections();
            }
        }

        /// <summary>
        /// Updates the control if the <see cref="NumFlyoutInitialsBackground"/> property changed.
        /// </summary>
        /// <param name="d">The <see cref="MelmedexCollaborationControl"/>.</param>
        /// <param name="e">The event arguments.</param>
        private static void NumFlyoutInitialsBackgroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // These changes apply only when the list overflows and the flyout list is full. In
            // that state the last entry of CollaboratorFlyouts, or the first when
            // ReverseCollaborators is set, is taken as the "+N" slot, and only its brush is replaced.
            if (d is MelmedexCollaborationControl control &&
                control.Collaborators != null &&
                control.Collaborators.Count > control.MaxNumberFlyoutCollaborators &&
                control.CollaboratorFlyouts != null &&
                control.CollaboratorFlyouts.Count == control.MaxNumberFlyoutCollaborators)
            {
                MelmedexReviewerFlyout flyout = control.CollaboratorFlyouts[control.ReverseCollaborators ? 0 : control.CollaboratorFlyouts.Count - 1];
                // A null slot, or one without a button copy, is left untouched.
                if (flyout?.Reviewer != null)
                {
                    flyout.Reviewer.InitialsBackground = control.NumFlyoutInitialsBackground;
                }
            }
        }

        /// <summary>
        /// Updates the control if the <see cref="NumFlyoutInitialsForeground"/> property changed.
        /// </summary>
        /// <param name="d">The <see cref="MelmedexCollaborationControl"/>.</param>
        /// <param name="e">The event arguments.</param>
        private static void NumFlyoutInitialsForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same guard as the background handler. For example, with a limit of 5 and seven
            // collaborators, the built list has five flyouts, so the condition holds and the
            // foreground of the "+3" slot is replaced; with five or fewer collaborators, no slot
            // is touched.
            if (d is MelmedexCollaborationControl control &&
                control.Collaborators != null &&
                control.Collaborators.Count > control.MaxNumberFlyoutCollaborators &&
                control.CollaboratorFlyouts != null &&
                control.CollaboratorFlyouts.Count == control.MaxNumberFlyoutCollaborators)
            {
                MelmedexReviewerFlyout flyout = control.CollaboratorFlyouts[control.ReverseCollaborators ? 0 : control.CollaboratorFlyouts.Count - 1];
                if (flyout?.Reviewer != null)
                {
                    flyout.Reviewer.InitialsForeground = control.NumFlyoutInitialsForeground;
                }
            }
        }

        /// <summary>
        /// Updates the flyouts and the children when <see cref="Collaborators"/> changed.
        /// </summary>
        /// <param name="d">The <see cref="MelmedexCollaborationControl"/>.</param>
        /// <param name="e">The event arguments.</param>
        private static void CollaboratorsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is MelmedexCollaborationControl control)
            {
                // Unsubscribing from the old collection and from each of its reviewers stops them
                // from triggering rebuilds of this control after they have been replaced.
                if (e.OldValue is ObservableCollection<MelmedexReviewer> oldValue)
                {
                    oldValue.CollectionChanged -= control.CollaboratorsCollectionChanged;
                    foreach (MelmedexReviewer reviewer in oldValue)
                    {
                        if (reviewer != null)
                        {
                            reviewer.ReviewingModeChangedEvent -= control.ReviewingModeChangedEventHandler;
                        }
                    }
                }

                // Subscribes to the collection for adds and removes, and to each reviewer for mode
                // changes. Null entries are skipped here and by every later loop.
                if (e.NewValue is ObservableCollection<MelmedexReviewer> newValue)
                {
                    newValue.CollectionChanged += control.CollaboratorsCollectionChanged;
                    foreach (MelmedexReviewer reviewer in newValue)
                    {
                        if (reviewer != null)
                        {
                            reviewer.ReviewingModeChangedEvent += control.ReviewingModeChangedEventHandler;
                        }
                    }
                }

                // Runs for both assignment and clearing; after a null assignment, all rebuilt
                // lists are empty.
                control.BuildCollections();
            }
        }

        /// <summary>
        /// Returns a reversed shallow copy rather than reversing in place. The stored base list
        /// therefore keeps build order, and each later coercion starts from it.
        /// </summary>
        private static object CollaboratorFlyoutsPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            if(d is MelmedexCollaborationControl control
               && baseValue is List<MelmedexReviewerFlyout> flyouts)
            {
                if (control.ReverseCollaborators)
                {
                    var list = new List<MelmedexReviewerFlyout>(flyouts);
                    list.Reverse();
                    return list;
                }
               
                return flyouts;
            }

            return baseValue;
        }

        /// <summary>
        /// Keeps the per-reviewer mode subscriptions in step with adds, removes and replaces, then
        /// rebuilds everything. A Reset, as raised by Clear, reports no old items, so cleared
        /// reviewers stay subscribed until they next change mode. At that point
        /// ReviewingModeChangedEventHandler sees they are no longer in Collaborators and detaches
        /// itself.
        /// </summary>
        private void CollaboratorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var oldItems = e.OldItems;
            var newItems = e.NewItems;
            
            if (oldItems != null && oldItems.Count > 0)
            {
                foreach (object item in oldItems)
                {
                    if (item is MelmedexReviewer oldReviewer)
                    {
                        oldReviewer.ReviewingModeChangedEvent -= ReviewingModeChangedEventHandler;
                    }
                }
            }

            if (newItems != null && newItems.Count > 0)
            {
                foreach (object item in newItems)
                {
                    if (item is MelmedexReviewer newReviewer)
                    {
                        newReviewer.ReviewingModeChangedEvent += ReviewingModeChangedEventHandler;
                    }
                }
            }

            // Every kind of collection change, including a Move, gets a full rebuild, because
            // positions decide which collaborators get buttons and which fold into the "+N" slot.
            BuildCollections();
        }

        /// <summary>
        /// Recomputes all derived state from Collaborators in two passes. The first pass groups
        /// non-null reviewers by mode into fresh lists. The second builds one flyout per
        /// collaborator up to the limit and folds the rest into the last slot. Fresh lists are
        /// assigned even when empty, so entries from an earlier build do not carry over.
        /// </summary>
        private void BuildCollections()
        {
            var flyouts = new List<MelmedexReviewerFlyout>();
            var editors = new List<MelmedexReviewer>();
            var reviewers = new List<MelmedexReviewer>();
            var viewers = new List<MelmedexReviewer>();
            // With a limit of zero or less, the mode lists are also left empty, not only the
            // flyouts, because the grouping loop sits inside this guard.
            if (MaxNumberFlyoutCollaborators > 0 &&
                Collaborators != null && Collaborators.Count > 0)
            {
                foreach (MelmedexReviewer reviewer in Collaborators)
                {
                    if (reviewer != null)
                    {
                        // Mode None, or any value not listed here, puts the reviewer in no
                        // section; the reviewer can still occupy a flyout slot below.
                        switch (reviewer.ReviewingMode)
                        {
                            case MelmedexReviewingMode.None:
                                break;
                            case MelmedexReviewingMode.Editor:
                                editors.Add(reviewer);
                                break;
                            case MelmedexReviewingMode.Reviewer:
                                reviewers.Add(reviewer);
                                break;
                            case MelmedexReviewingMode.Viewer:
                                viewers.Add(reviewer);
                                break;
                        }
                    }
                }

                // Indexes follow Collaborators order, null entries included. A null within the
                // limit yields a null flyout. A null beyond the limit is skipped by
                // UpdateReviewerFlyout, so its index updates neither the label nor the list.
                for (int i = 0; i < Collaborators.Count; i++)
                {
                    MelmedexReviewer reviewer = Collaborators[i];
                    if (i < MaxNumberFlyoutCollaborators)
                    {
                        flyouts.Add(CreateReviewerFlyout(reviewer));
                    }
                    else
                    {
                        // The count covers the displaced occupant of the last slot plus every
                        // collaborator from index limit to i. With a limit of 5, i = 5 gives "+2"
                        // (collaborators 4 and 5) and i = 6 gives "+3". Each pass overwrites the
                        // label, so the last one wins.
                        int numOthers = i + 2 - MaxNumberFlyoutCollaborators;
                        string initials = $"+{numOthers}";
                        // The last slot is reused rather than a new flyout being added, so the
                        // list never grows past the limit. Its button copy already exists from
                        // CreateReviewerFlyout, and its list already holds the displaced
                        // collaborator.
                        MelmedexReviewerFlyout flyout = flyouts[MaxNumberFlyoutCollaborators - 1];
                        UpdateReviewerFlyout(flyout, reviewer, initials);
                    }
                }
            }

            // Each private setter goes through the property key, so coercion of
            // CollaboratorFlyouts also runs during this assignment.
            this.CollaboratorFlyouts = flyouts;
            this.Editors = editors;
            this.Reviewers = reviewers;
            this.Viewers = viewers;
            // The section flags depend on the new lists, but nothing links them, so they are
            // re-coerced explicitly once the lists are in place. Coercing before the assignments
            // would read the old lists.
            this.CoerceValue(ShowEditingSectionProperty);
            this.CoerceValue(ShowReviewingSectionProperty);
            this.CoerceValue(ShowViewingSectionProperty);
            // Coerces again from the stored build-order list, which gives the same result as the
            // coercion during the assignment above; the list is not reversed twice.
            this.CoerceValue(CollaboratorFlyoutsProperty);
        }

        /// <summary>
        /// Builds two separate bound copies of one reviewer: a button copy that follows the
        /// FlyoutButton sizes, and a single popup-list entry that follows the Flyout sizes. Returns
        /// null for a null reviewer, which is why later loops check each flyout for null.
        /// </summary>
        private MelmedexReviewerFlyout CreateReviewerFlyout(MelmedexReviewer reviewer)
        {
            if (reviewer is null)
            {
                return null;
            }

            // The flyout's list starts with exactly one entry. UpdateReviewerFlyout appends to it
            // when this flyout becomes the "+N" slot.
            var flyout = new MelmedexReviewerFlyout
            {
                Reviewer = CreateAndBindReviewer(reviewer, false),
                FlyoutHorizontalAlignment = HorizontalAlignment.Center,
                FlyoutVerticalAlignment = VerticalAlignment.Center,
                FlyoutAddItemMargin = true,
                FlyoutReviewers = new ObservableCollection<MelmedexReviewer>
                { 
                    CreateAndBindReviewer(reviewer, true), 
                },
            };

            return flyout;
        }

        /// <summary>
        /// Turns a built flyout into the "+N" slot. Its button copy gets the label and the
        /// control's brushes, loses its image, name and email, and gets mode None; then the extra
        /// collaborator is appended to its list. It is called once per overflow collaborator on the
        /// same slot, so the label and brushes are reassigned each time with the latest count.
        /// </summary>
        private void UpdateReviewerFlyout(MelmedexReviewerFlyout reviewerFlyout, MelmedexReviewer reviewer, string initials)
        {
            if (reviewerFlyout is null ||
                reviewer is null)
            {
                return;
            }

            MelmedexReviewer flyoutReviewer = reviewerFlyout.Reviewer;
            if (flyoutReviewer is null)
            {
                return;
            }

            flyoutReviewer.Initials = initials;
            flyoutReviewer.InitialsBackground = NumFlyoutInitialsBackground;
            flyoutReviewer.InitialsForeground = NumFlyoutInitialsForeground;
            flyoutReviewer.UseImage = false;
            flyoutReviewer.Image = null;
            flyoutReviewer.DisplayName = null;
            flyoutReviewer.Email = null;
            flyoutReviewer.ReviewingMode = MelmedexReviewingMode.None;
            AddReviewerToReviewerFlyout(reviewerFlyout, reviewer);
        }

        /// <summary>
        /// Appends a fresh flyout-style copy. The "+N" list therefore reads: the displaced occupant
        /// first, then each overflow collaborator in Collaborators order.
        /// </summary>
        private void AddReviewerToReviewerFlyout(MelmedexReviewerFlyout reviewerFlyout, MelmedexReviewer reviewer)
        {
            if (reviewerFlyout is null ||
                reviewer is null)
            {
                return;
            }

            reviewerFlyout.FlyoutReviewers.Add(CreateAndBindReviewer(reviewer, true));
        }

        /// <summary>
        /// Creates a new reviewer whose display properties follow the source through one-way
        /// bindings, so edits to the source show on the copy but edits to the copy never reach the
        /// source. inFlyout chooses which of the source's two sets of size, border, margin and
        /// treatment values to follow, and is also passed to the image converter.
        /// </summary>
        private MelmedexReviewer CreateAndBindReviewer(MelmedexReviewer sourceReviewer, bool inFlyout)
        {
            if(sourceReviewer is null)
            {
                return null;
            }

            // UpdateImageSizes is copied once, not bound. A later change on the source neither
            // reaches the copy nor switches its image binding until the next rebuild.
            var reviewer = new MelmedexReviewer
            {
                UpdateImageSizes = sourceReviewer.UpdateImageSizes
            };

            var reviewingModeBinding = new Binding("ReviewingMode")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding imageOrInitialsSizeBinding;
            Binding imageBorderBinding;
            Binding imageMarginBinding;
            Binding userTreatmentBinding;

            var initialsBinding = new Binding("Initials")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            var initialsSizeBinding = new Binding("InitialsSize")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            var initialsBackgroundBinding = new Binding("InitialsBackground")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            var initialsForegroundBinding = new Binding("InitialsForeground")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            BindingBase imageBinding;

            Binding useImageBinding = new Binding("UseImage")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding displayNameBinding = new Binding("DisplayName")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding emailBinding = new Binding("Email")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding itemsPanelBinding = new Binding("ItemsPanel")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding itemTemplateBinding = new Binding("ItemTemplate")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            Binding imageTemplateBinding = new Binding("ImageTemplate")
            {
                Source = sourceReviewer,
                Mode = BindingMode.OneWay
            };

            // Chooses the image path. With UpdateImageSizes set, the image alone goes through
            // ImageCloneConverter; otherwise a multi-binding gives the converter both the source
            // reviewer and its image.
            if(sourceReviewer.UpdateImageSizes)
            {
                imageBinding = new Binding("Image")
                { 
                    Source = sourceReviewer,
                    Converter = _imageCloneConverter,
                    Mode = BindingMode.OneWay
                };
            }
            else
            {
                // The "." binding supplies the source object itself and does not change. The Image
                // binding is what makes the multi-binding re-run when the source's image changes.
                imageBinding = new MultiBinding()
                {
                    Converter = _reviewerImageCloneConverter,
                    ConverterParameter = inFlyout,
                    Mode = BindingMode.OneWay,
                    Bindings =
                    {
                        new Binding(".")
                        {
                            Source = sourceReviewer,
                            Mode = BindingMode.OneWay
                        },
                        new Binding("Image")
                        {
                            Source = sourceReviewer,
                            Mode = BindingMode.OneWay
                        }
                    }
                };
            }

            // Popup-list entries follow the source's Flyout values; the button copy follows the
            // FlyoutButton values.
            if (inFlyout)
            {
                imageOrInitialsSizeBinding = new Binding("FlyoutImageOrInitialsSize")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                imageBorderBinding = new Binding("FlyoutImageBorder")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                imageMarginBinding = new Binding("FlyoutImageMargin")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                userTreatmentBinding = new Binding("FlyoutUserTreatment")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };
            }
            else
            {
                imageOrInitialsSizeBinding = new Binding("FlyoutButtonImageOrInitialsSize")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                imageBorderBinding = new Binding("FlyoutButtonImageBorder")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                imageMarginBinding = new Binding("FlyoutButtonImageMargin")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };

                userTreatmentBinding = new Binding("FlyoutButtonUserTreatment")
                {
                    Source = sourceReviewer,
                    Mode = BindingMode.OneWay
                };
            }

            // ReviewingMode is bound as well, so a mode change on the source also changes the mode
            // of every copy made from it.
            reviewer.SetBinding(MelmedexReviewer.ReviewingModeProperty, reviewingModeBinding);
            reviewer.SetBinding(MelmedexReviewer.ImageOrInitialsSizeProperty, imageOrInitialsSizeBinding);
            reviewer.SetBinding(MelmedexReviewer.UserImageBorderProperty, imageBorderBinding);
            reviewer.SetBinding(MelmedexReviewer.UserImageMarginProperty, imageMarginBinding);
            reviewer.SetBinding(MelmedexReviewer.UserTreatmentProperty, userTreatmentBinding);
            reviewer.SetBinding(MelmedexReviewer.InitialsProperty, initialsBinding);
            reviewer.SetBinding(MelmedexReviewer.InitialsSizeProperty, initialsSizeBinding);
            reviewer.SetBinding(MelmedexReviewer.InitialsBackgroundProperty, initialsBackgroundBinding);
            reviewer.SetBinding(MelmedexReviewer.InitialsForegroundProperty, initialsForegroundBinding);
            reviewer.SetBinding(MelmedexReviewer.ImageProperty, imageBinding);
            reviewer.SetBinding(MelmedexReviewer.UseImageProperty, useImageBinding);
            reviewer.SetBinding(MelmedexReviewer.DisplayNameProperty, displayNameBinding);
            reviewer.SetBinding(MelmedexReviewer.EmailProperty, emailBinding);
            reviewer.SetBinding(MelmedexReviewer.ItemsPanelProperty, itemsPanelBinding);
            reviewer.SetBinding(MelmedexReviewer.ItemTemplateProperty, itemTemplateBinding);
            reviewer.SetBinding(MelmedexReviewer.ImageTemplateProperty, imageTemplateBinding);
            return reviewer;
        }

        /// <summary>
        /// Handles a mode change of one collaborator without a full rebuild. It copies the three
        /// lists, removes the reviewer from the list of its old mode, appends it to the list of its
        /// new mode, and republishes only the lists that changed. Flyouts are left alone because
        /// their copies follow ReviewingMode through bindings.
        /// </summary>
        private void ReviewingModeChangedEventHandler(object sender, MelmedexReviewer.ReviewingModeChangedEventArgs e)
        {
            MelmedexReviewer reviewer = e.Reviewer;
            // An event from a reviewer that is no longer in Collaborators, for example one removed
            // by Clear, detaches this handler and stops. A null reviewer does not take this path.
            if (reviewer != null && (Collaborators == null || !Collaborators.Contains(reviewer)))
            {
                reviewer.ReviewingModeChangedEvent -= ReviewingModeChangedEventHandler;
                return;
            }

            // Copies are edited instead of the current lists because assigning a new instance is
            // what makes the read-only property change.
            var editors = new List<MelmedexReviewer>(Editors);
            var reviewers = new List<MelmedexReviewer>(Reviewers);
            var viewers = new List<MelmedexReviewer>(Viewers);

            bool changedEditors = false;
            bool changedReviewers = false;
            bool changedViewers = false;

            // Example: Editor to Viewer removes the reviewer from editors, appends it to the end
            // of viewers, and sets two flags. The reviewer lands at the end even if it comes
            // earlier in Collaborators, until the next full rebuild restores Collaborators order.
            // None on either side touches no list.
            switch(e.OldReviewingMode)
            {
                case MelmedexReviewingMode.Editor:
                    editors.Remove(reviewer);
                    changedEditors = true;
                    break;
                case MelmedexReviewingMode.Reviewer:
                    reviewers.Remove(reviewer);
                    changedReviewers = true;
                    break;
                case MelmedexReviewingMode.Viewer:
                    viewers.Remove(reviewer);
                    changedViewers = true;
                    break;
                case MelmedexReviewingMode.None:
                default:
                    break;
            }

            switch (e.NewReviewingMode)
            {
                case MelmedexReviewingMode.Editor:
                    editors.Add(reviewer);
                    changedEditors = true;
                    break;
                case MelmedexReviewingMode.Reviewer:
                    reviewers.Add(reviewer);
                    changedReviewers = true;
                    break;
                case MelmedexReviewingMode.Viewer:
                    viewers.Add(reviewer);
                    changedViewers = true;
                    break;
                case MelmedexReviewingMode.None:
                default:
                    break;
            }

            // Each section is re-coerced right after its list is replaced. A list that just became
            // empty hides its section, and one that just gained its first entry shows it again,
            // provided its base value is true.
            if(changedEditors)
            {
                Editors = editors;
                this.CoerceValue(ShowEditingSectionProperty);
            }
            if(changedReviewers)
            {
                Reviewers = reviewers;
                this.CoerceValue(ShowReviewingSectionProperty);
            }
            if(changedViewers)
            {
                Viewers = viewers;
                this.CoerceValue(ShowViewingSectionProperty);
            }
        }
    }
}
