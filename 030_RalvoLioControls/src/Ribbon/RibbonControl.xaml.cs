using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using CollectionViewSource = System.Windows.Data.CollectionViewSource;
using Style = System.Windows.Style;

namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Control for displaying tool options as a ribbon.
    /// </summary>
    public partial class RibbonControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Binds Tabs to the Tabs property of the DataContext, so the whole collection is replaced
        /// only when the DataContext or that property changes.
        /// </summary>
        private readonly Binding TabsBinding = new Binding(nameof(Tabs));

        #endregion Fields

        #region Constructors

        /// <summary> Creates a new RibbonControl.
        /// </summary>
        public RibbonControl()
        {
            InitializeComponent();

            // Data-binding is set up through code so that we can force it to only update the UI when the ObservableCollection changes,
            // not when changes are made to collection properties that don't affect the UI.
            SetBinding(TabsProperty, TabsBinding);
        }

        #endregion Constructors

        #region Properties

        /// <summary> Gets the grouped tabs.
        /// </summary>
        public ObservableCollection<IRibbonTabViewModel> GroupedTabs
        {
            get { return (ObservableCollection<IRibbonTabViewModel>)GetValue(GroupedTabsProperty); }
            private set { SetValue(GroupedTabsPropertyKey, value); }
        }

        #endregion Properties

        #region Helper Methods

        /// <summary>
        /// Moves the PropertyChanged subscriptions from the old grouped collection to the new one,
        /// so replaced tabs stop triggering refreshes of a collection no longer shown.
        /// </summary>
        private static void GroupedTabsPropertyChanged(DependencyObject s, DependencyPropertyChangedEventArgs a)
        {
            RibbonControl control = (RibbonControl)s;
            ObservableCollection<IRibbonTabViewModel> newValue = a.NewValue as ObservableCollection<IRibbonTabViewModel>;
            ObservableCollection<IRibbonTabViewModel> oldValue = a.OldValue as ObservableCollection<IRibbonTabViewModel>;

            if (oldValue != null)
            {
                foreach (IRibbonTabViewModel tab in oldValue)
                {
                    tab.PropertyChanged -= control.Tab_PropertyChanged;
                }
            }

            if (newValue != null)
            {
                foreach (IRibbonTabViewModel tab in newValue)
                {
                    tab.PropertyChanged += control.Tab_PropertyChanged;
                }
            }
        }

        private void Tab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the grouping and sort keys and the filter's Visible need a refresh.
            if (e.PropertyName != nameof(IRibbonTabViewModel.TabGroupName) && e.PropertyName != nameof(IRibbonTabViewModel.OrderIndex) && e.PropertyName != nameof(IRibbonTabViewModel.Visible))
            {
                return;
            }

            // Re-applies grouping, the filter and the sort on the grouped copy's default view.
            CollectionViewSource.GetDefaultView(GroupedTabs).Refresh();
        }

        #endregion Helper Methods

        #region Dependency Properties

        private static readonly DependencyPropertyKey GroupedTabsPropertyKey = DependencyProperty.RegisterReadOnly(nameof(GroupedTabs), typeof(ObservableCollection<IRibbonTabViewModel>), typeof(RibbonControl), new PropertyMetadata(null, GroupedTabsPropertyChanged));

        /// <summary> Dependency property for <see cref="GroupedTabs"/>.
        /// </summary>
        public static readonly DependencyProperty GroupedTabsProperty = GroupedTabsPropertyKey.DependencyProperty;

        /// <summary> Gets or sets the tabs.
        /// </summary>
        public ObservableCollection<IRibbonTabViewModel> Tabs
        {
            get { return (ObservableCollection<IRibbonTabViewModel>)GetValue(TabsProperty); }
            set
            {
                SetValue(TabsProperty, value);
            }
        }

        /// <summary> Dependency property for <see cref="Tabs"/>.
        /// </summary>
        public static readonly DependencyProperty TabsProperty = DependencyProperty.Register(
            nameof(Tabs),
            typeof(ObservableCollection<IRibbonTabViewModel>),
            typeof(RibbonControl),
            new PropertyMetadata(null, TabsPropertyChanged));

        /// <summary>
        /// Moves the CollectionChanged handler to the new collection before rebuilding, so changes
        /// to a replaced collection no longer trigger UpdateTabs.
        /// </summary>
        private static void TabsPropertyChanged(DependencyObject s, DependencyPropertyChangedEventArgs a)
        {
            RibbonControl control = (RibbonControl)s;
            ObservableCollection<IRibbonTabViewModel> newValue = a.NewValue as ObservableCollection<IRibbonTabViewModel>;
            ObservableCollection<IRibbonTabViewModel> oldValue = a.OldValue as ObservableCollection<IRibbonTabViewModel>;

            if (oldValue != null)
            {
                oldValue.CollectionChanged -= control.Tabs_CollectionChanged;
            }

            if (newValue != null)
            {
                newValue.CollectionChanged += control.Tabs_CollectionChanged;
            }

            // Runs on every assignment, including null, which yields an empty grouped collection.
            control.UpdateTabs();
        }

        private void UpdateTabs()
        {
            // We'll build a separate collection for display.  We don't want to sort/filter the original collection,
            // because we don't want to disrupt the original order.  E.g., we want to keep the items in the same
            // consistent order even when the "Visibility" of some tabs has changed.
            ObservableCollection<IRibbonTabViewModel> groupedTabs = new ObservableCollection<IRibbonTabViewModel>(Tabs ?? new ObservableCollection<IRibbonTabViewModel>());
            // The default view is shared per collection, so grouping and sorting set here are what
            // the TabControl sees when it binds to GroupedTabs.
            ICollectionView view = CollectionViewSource.GetDefaultView(groupedTabs);

            // Set up grouping
            view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(IRibbonTabViewModel.TabGroupName)));

            // Filter out invisible tabs
            view.Filter = (object item) => ((IRibbonTabViewModel)item).Visible;

            // Sort items
            view.SortDescriptions.Add(new SortDescription(nameof(IRibbonTabViewModel.TabGroupName), ListSortDirection.Ascending));
            // Secondary key: tabs within the same group are ordered by OrderIndex, e.g. group "A"
            // with indexes 2 and 1 shows 1 before 2.
            view.SortDescriptions.Add(new SortDescription(nameof(IRibbonTabViewModel.OrderIndex), ListSortDirection.Ascending));

            view.Refresh();

            // Assigned only after the view is fully configured, so the handler that attaches tab
            // listeners sees the finished collection.
            GroupedTabs = groupedTabs;

            // Selection is restored after every rebuild, because a new ItemsSource drops the
            // previous selection.
            UpdateSelection();
        }

        private void UpdateSelection()
        {
            // Nothing to select before the first UpdateTabs has run.
            if (GroupedTabs == null)
            {
                return;
            }

            IRibbonTabViewModel selectedTab = GroupedTabs.FirstOrDefault(t => t.Selected);

            // Clear selected index so SelectedItem will take priority
            tabControl.SelectedIndex = -1;

            if (selectedTab != null)
            {
                tabControl.SelectedItem = selectedTab;
            }
            else
            {
                // With no tab marked Selected, the first visible tab is chosen; with no tabs at
                // all the index stays out of range.
                tabControl.SelectedIndex = 0;
            }
        }

        private void Tabs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateTabs();
        }

        /// <summary> Gets or sets the placement of the tabs.
        /// </summary>
        public Dock TabPlacement
        {
            get { return (Dock)GetValue(TabPlacementProperty); }
            set { SetValue(TabPlacementProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="TabPlacement"/>
        /// </summary>
        public static readonly DependencyProperty TabPlacementProperty = DependencyProperty.Register(
            nameof(TabPlacement),
            typeof(Dock),
            typeof(RibbonControl),
            new PropertyMetadata(Dock.Bottom));

        /// <summary> Gets or sets the tab item style.
        /// </summary>
        public Style TabItemStyle
        {
            get { return (Style)GetValue(TabItemStyleProperty); }
            set { SetValue(TabItemStyleProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="TabItemStyle"/>
        /// </summary>
        public static readonly DependencyProperty TabItemStyleProperty = DependencyProperty.Register(
            nameof(TabItemStyle),
            typeof(Style),
            typeof(RibbonControl),
            new PropertyMetadata());

        #endregion Dependency Properties

        /// <summary>
        /// Selection is applied again once the TabControl is loaded, because a selection set before
        /// loading may not take effect.
        /// </summary>
        private void tabControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Note: this method is needed, because without it, we sometimes see visual glitches (e.g., when you have a tab opened and you're
            // switching geometry objects).
            UpdateSelection();
        }

        /// <summary> Gets or sets a <see cref="DataTemplateSelector"/> that will be used to select the template per contol within tool options dialogs.
        /// </summary>
        public DataTemplateSelector CustomTemplateSelector
        {
            // Stored as the attached property of ToolOptionsControl on this element, so
            // descendants reading that attached property can pick it up.
            get { return Options.ToolOptionsControl.GetCustomTemplateSelector(this); }
            set { Options.ToolOptionsControl.SetCustomTemplateSelector(this, value); }
        }
    }
}
