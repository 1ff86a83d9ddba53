using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexPageList : ItemsControl
    {
        #region Commands

        /// <summary>
        /// Command used for navigating to the next page.
        /// </summary>
        public static readonly RoutedCommand NextPageCommand;

        /// <summary>
        /// Command used for navigating to the last page.
        /// </summary>
        public static readonly RoutedCommand LastPageCommand;

        #endregion

        #region Dependency properties

        /// <summary>
        /// Defines the page count.
        /// </summary>
        public static readonly DependencyProperty PageCountProperty;

        /// <summary>
        /// Defines the page index.
        /// </summary>
        public static readonly DependencyProperty PageIndexProperty;

        #endregion

        #region Initialization

        static MelmedexPageList()
        {

            NextPageCommand = new RoutedCommand("Next Page", typeof(MelmedexPageList));
            LastPageCommand = new RoutedCommand("Last Page", typeof(MelmedexPageList));

            PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(MelmedexPageList),
                new PropertyMetadata(0, new PropertyChangedCallback(PageCountPropertyChanged)));
            PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int), typeof(MelmedexPageList),
                new FrameworkPropertyMetadata(0, null, new CoerceValueCallback(PageIndexPropertyCoerceValue)));

            // This points the control at its own default style, so a theme must supply a template
            // for it.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexPageList), new FrameworkPropertyMetadata(typeof(MelmedexPageList)));
        }

        /// <summary>
        /// Construction.
        /// </summary>
        public MelmedexPageList()
        {
            // Define command bindings
            CommandBinding nextPageBinding = new CommandBinding(NextPageCommand,
                ExecuteNextPageCommand, CanExecuteNextPageCommand);
            CommandBinding lastPageBinding = new CommandBinding(LastPageCommand,
                ExecuteLastPageCommand, CanExecuteLastPageCommand);

            // Bind commands
            CommandBindings.Add(nextPageBinding);
            CommandBindings.Add(lastPageBinding);

            // Coerce the index
            CoerceValue(PageIndexProperty);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the page count.
        /// </summary>
        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the page index.
        /// </summary>
        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        #endregion

        /// <summary>
        /// Called when page count is changed.
        /// </summary>
        /// <param name="d">Source dependency object.</param>
        /// <param name="e">Arguments associated with object change.</param>
        private static void PageCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-running the index coercion here clamps an existing index when the count shrinks.
            // Without it, PageIndex 4 would stay in place after PageCount drops to 2.
            d.CoerceValue(PageIndexProperty);
        }

        /// <summary>
        /// Coerces the value.
        /// </summary>
        /// <param name="d">Source dependency object.</param>
        /// <param name="value">The value to coerce.</param>
        /// <returns>A proper value.</returns>
        private static object PageIndexPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexPageList melmedexPageList = d as MelmedexPageList;
            if (melmedexPageList != null)
            {
                // Coercion keeps PageIndex within 0..PageCount-1, or at -1 when there are no
                // pages. For example, with PageCount 3, a value of 5 becomes 2 and -4 becomes 0.
                // With PageCount 0, every value becomes -1, because the first branch already
                // returns 0 - 1.
                int current = Convert.ToInt32(value);
                if (current >= melmedexPageList.PageCount)
                {
                    return melmedexPageList.PageCount - 1;
                }
                else if (current < 0 && melmedexPageList.PageCount > 0)
                {
                    return 0;
                }
                else if (melmedexPageList.PageCount == 0)
                {
                    return -1;
                }
            }
            // A non-MelmedexPageList owner passes through unchanged, as does a value that is
            // already in range.
            return value;
        }

        #region Command implementation

        void ExecuteNextPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // If this is invoked anyway, going past the last page is clamped back by the coercion
            // callback.
            this.PageIndex++;
        }

        void CanExecuteNextPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only while a later page exists. The PageCount check also covers the -1 index
            // of an empty list.
            e.CanExecute = (this.PageCount > 0) && (this.PageIndex < (this.PageCount - 1));
        }

        void ExecuteLastPageCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // This command moves one page back. It does not jump to the final page.
            this.PageIndex--;
        }

        void CanExecuteLastPageCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only when an earlier page exists. An index of 0 or -1 disables it.
            e.CanExecute = (this.PageCount > 0) && (this.PageIndex > 0);
        }

        #endregion
    }
}
