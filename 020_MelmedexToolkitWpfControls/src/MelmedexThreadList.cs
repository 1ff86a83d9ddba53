using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Defines an items control that presents a list of <see cref="MelmedexThread" /> objects.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Primitives.Selector" />
    public class MelmedexThreadList : Selector
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.DisplayMode"/> property.
        /// </summary>
        public static readonly DependencyProperty DisplayModeProperty =
            DependencyProperty.RegisterAttached(nameof(DisplayMode), typeof(MelmedexThreadListDisplayMode), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(MelmedexThreadListDisplayMode.Default, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.IsResizable"/> property.
        /// </summary>
        public static readonly DependencyProperty IsResizableProperty =
            DependencyProperty.Register(nameof(IsResizable), typeof(bool), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.IsSelectable"/> property.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty =
            DependencyProperty.RegisterAttached(nameof(IsSelectable), typeof(bool), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.DraftMinHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty DraftMinHeightProperty =
            DependencyProperty.Register(nameof(DraftMinHeight), typeof(double), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.DraftThread"/> property.
        /// </summary>
        public static readonly DependencyProperty DraftThreadProperty =
            DependencyProperty.Register(nameof(DraftThread), typeof(object), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.DraftThreadTemplate"/> property.
        /// </summary>
        public static readonly DependencyProperty DraftThreadTemplateProperty =
            DependencyProperty.Register(nameof(DraftThreadTemplate), typeof(DataTemplate), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MelmedexThreadList.ShowDraftThread"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowDraftThreadProperty =
            DependencyProperty.Register(nameof(ShowDraftThread), typeof(bool), typeof(MelmedexThreadList), new FrameworkPropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        public MelmedexThreadListDisplayMode DisplayMode
        {
            get { return (MelmedexThreadListDisplayMode)GetValue(DisplayModeProperty); }
            set { SetValue(DisplayModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is resizable.
        /// </summary>
        public bool IsResizable
        {
            get { return (bool)GetValue(IsResizableProperty); }
            set { SetValue(IsResizableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the fills within the control are selectable.
        /// </summary>
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        /// <summary>
        /// Gets or sets the minimum height for the draft thread.
        /// </summary>
        public double DraftMinHeight
        {
            get { return (double)GetValue(DraftMinHeightProperty); }
            set { SetValue(DraftMinHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the draft thread.
        /// </summary>
        public object DraftThread
        {
            get { return (object)GetValue(DraftThreadProperty); }
            set { SetValue(DraftThreadProperty, value); }
        }

        /// <summary>
        /// Gets or sets the draft thread's DataTemplate.
        /// </summary>
        public DataTemplate DraftThreadTemplate
        {
            get { return (DataTemplate)GetValue(DraftThreadTemplateProperty); }
            set { SetValue(DraftThreadTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the draft thread.
        /// </summary>
        public bool ShowDraftThread
        {
            get { return (bool)GetValue(ShowDraftThreadProperty); }
            set { SetValue(ShowDraftThreadProperty, value); }
        }

        /// <summary>
        /// Gets or sets the previously selected thread.
        /// </summary>
        private MelmedexThread PreviouslySelectedThread { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the display mode.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> whose <see cref="MelmedexThreadList.DisplayMode"/> property value should be read.</param>
        /// <returns>A <see cref="MelmedexThreadListDisplayMode"/> that determines how the control is rendered.</returns>
        public static MelmedexThreadListDisplayMode GetDisplayMode(DependencyObject obj)
        {
            // DisplayMode is registered as an inherited attached property, so reading it on any
            // descendant, such as a thread inside this list, returns the nearest ancestor's value
            // unless it is set locally.
            return (MelmedexThreadListDisplayMode)obj.GetValue(DisplayModeProperty);
        }

        /// <summary>
        /// Sets the display mode.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> whose <see cref="MelmedexThreadList.DisplayMode"/> property value should be set.</param>
        /// <param name="value">A <see cref="MelmedexThreadListDisplayMode"/> that determines how the control is rendered.</param>
        public static void SetDisplayMode(DependencyObject obj, MelmedexThreadListDisplayMode value)
        {
            obj.SetValue(DisplayModeProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the fills within the control are selectable.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject" /> whose <see cref="MelmedexThreadList.IsSelectable" /> property value should be read.</param>
        /// <returns>True if the fills within the control are selectable; otherwise, false.</returns>
        public static bool GetIsSelectable(DependencyObject obj)
        {
            // This property is also inherited and defaults to false. OnThreadSelected reads the
            // list's own value, so selection stays off unless it is set on the list or an
            // ancestor.
            return (bool)obj.GetValue(IsSelectableProperty);
        }

        /// <summary>
        /// Sets a value indicating whether the fills within the control are selectable.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject" /> whose <see cref="MelmedexThreadList.IsSelectable" /> property value should be set.</param>
        /// <param name="value">True if the fills within the control are selectable; otherwise, false.</param>
        public static void SetIsSelectable(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSelectableProperty, value);
        }

        /// <summary>
        /// Handles the selected event for the thread.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnThreadSelected(object sender, RoutedEventArgs e)
        {
            // OriginalSource is checked because the event bubbles up from a thread nested anywhere
            // below the list, and any other source is ignored. With IsSelectable false the event
            // changes nothing, and SelectedItem keeps its old value.
            if (e.OriginalSource is MelmedexThread thread && IsSelectable)
            {
                if (PreviouslySelectedThread != null)
                {
                    // Clearing the previous thread keeps at most one thread selected. If this
                    // raises UnselectedEvent, OnThreadUnselected nulls SelectedItem and
                    // PreviouslySelectedThread because the thread still matches, so the next two
                    // lines must come after it to set both again.
                    PreviouslySelectedThread.IsSelected = false;
                }

                // Without an ItemTemplate the items are the threads themselves. With one, each
                // thread's DataContext is the data item, so SelectedItem matches the entry in
                // Items or ItemsSource rather than its container.
                SelectedItem = ItemTemplate == null ? thread : thread.DataContext;
                PreviouslySelectedThread = thread;
            }
        }

        /// <summary>
        /// Handles the unselected event for the thread.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void OnThreadUnselected(object sender, RoutedEventArgs e)
        {
            // Only the tracked thread clears the selection. An unselect from any other thread
            // leaves SelectedItem alone.
            if (e.OriginalSource is MelmedexThread thread && PreviouslySelectedThread == thread)
            {
                SelectedItem = null;
                PreviouslySelectedThread = null;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexThreadList"/> class.
        /// </summary>
        static MelmedexThreadList()
        {
            // Makes the theme look up a style keyed by this type instead of the Selector style.
            // Without a matching style the control has no template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexThreadList), new FrameworkPropertyMetadata(typeof(MelmedexThreadList)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexThreadList" /> class.
        /// </summary>
        public MelmedexThreadList()
            : base()
        {
            // The handlers are registered on the list so that Selected and Unselected events
            // bubbling up from any descendant thread reach it. Events already marked handled below
            // are not delivered, since this overload does not request handled events.
            AddHandler(MelmedexThread.SelectedEvent, new RoutedEventHandler(OnThreadSelected));
            AddHandler(MelmedexThread.UnselectedEvent, new RoutedEventHandler(OnThreadUnselected));
        }

        #endregion
    }
}
