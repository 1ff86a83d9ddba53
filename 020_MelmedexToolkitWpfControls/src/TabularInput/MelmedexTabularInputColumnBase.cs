using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions.Helpers;

namespace Melmedex.Toolkit.Wpf.Controls.TabularInput
{
    public class MelmedexTabularInputColumnBase : DataGridTemplateColumn
    {
        public static readonly DependencyProperty HeaderContentTemplateProperty = DependencyProperty.Register(
            "HeaderContentTemplate", typeof(DataTemplate), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderContextMenuProperty = DependencyProperty.Register(
            "HeaderContextMenu", typeof(ContextMenu), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty = DependencyProperty.Register(
            "HorizontalHeaderAlignment", typeof(HorizontalAlignment), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata(HorizontalAlignment.Left));
        public static readonly DependencyProperty IsNewRowWatermarkVisibleProperty = DependencyProperty.Register(
            "IsNewRowWatermarkVisible", typeof(bool), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty NewRowTextProperty = DependencyProperty.Register(
            "NewRowText", typeof(string), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
            "PropertyName", typeof(string), typeof(MelmedexTabularInputColumnBase), new PropertyMetadata(null));
        public static readonly DependencyProperty TagProperty = DependencyProperty.Register(
            "Tag", typeof(object), typeof(MelmedexTabularInputColumnBase), new PropertyMetadata(null));
        public static readonly DependencyProperty ToolTipProperty = DependencyProperty.Register(
            "ToolTip", typeof(object), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty ToolTipTemplateProperty = DependencyProperty.Register(
            "ToolTipTemplate", typeof(DataTemplate), typeof(MelmedexTabularInputColumnBase), new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used to display content in the Header element.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/> used to display content in the Header element.</value>
        public DataTemplate HeaderContentTemplate
        {
            get => (DataTemplate)GetValue(HeaderContentTemplateProperty);
            set => SetValue(HeaderContentTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="ContextMenu"/> to display for a column header.
        /// </summary>
        /// <value>The <see cref="ContextMenu"/> to display for a column header.</value>
        public ContextMenu HeaderContextMenu
        {
            get => (ContextMenu)GetValue(HeaderContextMenuProperty);
            set => SetValue(HeaderContextMenuProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="HorizontalAlignment"/> for the column header.
        /// </summary>
        /// <value>The <see cref="HorizontalAlignment"/> for the column header.</value>
        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get => (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty);
            set => SetValue(HorizontalHeaderAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the watermark text of the new row is visible.
        /// </summary>
        /// <value>A value indicating whether the watermark text of the new row is visible.</value>
        public bool IsNewRowWatermarkVisible
        {
            get => (bool)GetValue(IsNewRowWatermarkVisibleProperty);
            set => SetValue(IsNewRowWatermarkVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the text that is displayed in the row header for the new row.
        /// </summary>
        /// <value>The text that is displayed in the row header for the new row.</value>
        public string NewRowText
        {
            get => (string)GetValue(NewRowTextProperty);
            set => SetValue(NewRowTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the name of the field or property that the <see cref="MelmedexTabularInputColumnBase"/> instance is bound to, for purposes of automatically generating
        /// columns.
        /// </summary>
        /// <value>The name of the field or property that the <see cref="MelmedexTabularInputColumnBase"/> instance is bound to, for purposes of
        /// automatically generating columns.</value>
        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the user defined value for the column.
        /// </summary>
        /// <value>The user defined value for the column.</value>
        public object Tag
        {
            get => GetValue(TagProperty);
            set => SetValue(TagProperty, value);
        }

        /// <summary>
        /// Gets or sets an object that represents the tool-tip for a <see cref="MelmedexTabularInputDataGrid"/> column header.
        /// </summary>
        /// <value>The tool-tip object. The default is null.</value>
        public object ToolTip
        {
            get => GetValue(ToolTipProperty);
            set => SetValue(ToolTipProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> that is used to display the tool-tip of a column header.
        /// </summary>
        /// <value>The <see cref="DataTemplate"/> that is used to display the tool-tip of a column header.</value>
        public DataTemplate ToolTipTemplate
        {
            get => (DataTemplate)GetValue(ToolTipTemplateProperty);
            set => SetValue(ToolTipTemplateProperty, value);
        }

        /// <summary>
        /// Returns a binding instance that has its source set to the given source and uses the given binding mode with value update trigger set to <see cref="UpdateSourceTrigger.PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property to use as the binding source.</param>
        /// <param name="source">The object to use as the binding source.</param>
        /// <param name="mode">The <see cref="BindingMode"/> used to create the binding.</param>
        public static Binding BuildBinding(string propertyName, object source, BindingMode mode) => new Binding(propertyName) { Source = source, Mode = mode, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

        public void OnColumnAddedToGrid() => BuildColumnHeaderContextMenu();

        /// <summary>
        /// UpdateCell runs before the base builds the template content, so an override can set up
        /// the cell before its element exists; this happens each time the grid generates the
        /// element.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            UpdateCell(cell, dataItem);
            return base.GenerateElement(cell, dataItem);
        }

        /// <summary>
        /// The base returns an empty string for every row; derived columns override this to give a
        /// text form of their cell.
        /// </summary>
        public virtual string GetCellContentAsString(object dataItem) => string.Empty;

        /// <summary>
        /// Gets the value of the property of the data item to which the <see cref="MelmedexTabularInputColumnBase"/> instance is bound.
        /// </summary>
        /// <param name="dataItem">The data item of the row.</param>
        /// <returns>The value of the bound property, or null if it cannot be found.</returns>
        protected object GetCellDataItem(object dataItem)
        {
            // A null row yields null rather than an error, so callers can pass placeholder or new
            // rows.
            if (dataItem == null)
                return null;

            // PropertyName is looked up by reflection on each call, and it must be set before this
            // runs with a non-null row: GetProperty throws on a null name. A name the item type
            // lacks yields null.
            var dataProperty = dataItem.GetType().GetProperty(PropertyName);
            if (dataProperty == null)
                return null;

            return dataProperty.GetValue(dataItem);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // SortMemberPath follows PropertyName so the sort comparer reads the same property the
            // column shows. A SortMemberPath set directly is overwritten the next time
            // PropertyName changes.
            if (ReferenceEquals(e.Property, PropertyNameProperty))
                SortMemberPath = PropertyName;
        }

        /// <summary>
        /// The base does nothing; derived columns override this to adjust each cell as it is
        /// generated.
        /// </summary>
        protected virtual void UpdateCell(DataGridCell cell, object dataItem)
        {
        }

        /// <summary>
        /// This rebuilds the menu from scratch on each call, so it can run again when the owning
        /// grid or its menu texts change.
        /// </summary>
        public void BuildColumnHeaderContextMenu()
        {
            // Without a MelmedexTabularInputDataGrid owner, the menu is still created and
            // subscribed but stays empty.
            var grid = DataGridOwner as MelmedexTabularInputDataGrid;
            // One command serves all three items; the parameter picks the direction, and null
            // means no sorting.
            var command = new DelegateCommand<System.ComponentModel.ListSortDirection?>(OnColumnSort);

            // The handler is detached from the old menu before it is replaced, so repeated
            // rebuilds leave no stale subscriptions and the old menu stops committing edits.
            if (HeaderContextMenu != null)
                HeaderContextMenu.Opened -= OnHeaderContextMenuOnOpened;

            HeaderContextMenu = new MelmedexContextMenu();

            // An item appears only when the grid gives a non-empty text for it, so a grid can hide
            // any of the three choices by leaving its text empty.
            if (grid != null && !string.IsNullOrEmpty(grid.AscendingSortMenuText))
                HeaderContextMenu.Items.Add(new MelmedexMenuItem { Header = grid.AscendingSortMenuText, Command = command, CommandParameter = System.ComponentModel.ListSortDirection.Ascending });

            if (grid != null && !string.IsNullOrEmpty(grid.DescendingSortMenuText))
                HeaderContextMenu.Items.Add(new MelmedexMenuItem { Header = grid.DescendingSortMenuText, Command = command, CommandParameter = System.ComponentModel.ListSortDirection.Descending });

            if (grid != null && !string.IsNullOrEmpty(grid.NoSortMenuText))
                HeaderContextMenu.Items.Add(new MelmedexMenuItem { Header = grid.NoSortMenuText, Command = command, CommandParameter = null });

            HeaderContextMenu.Opened += OnHeaderContextMenuOnOpened;
        }

        /// <summary>
        /// Opening the menu commits any pending edits first, so a sort chosen from it acts on
        /// committed row values.
        /// </summary>
        protected void OnHeaderContextMenuOnOpened(object sender, RoutedEventArgs args) => (DataGridOwner as MelmedexTabularInputDataGrid)?.CommitPendingUpdates();

        /// <summary>
        /// The sort is handed to the owning grid; with any other owner, choosing an item does
        /// nothing.
        /// </summary>
        protected void OnColumnSort(System.ComponentModel.ListSortDirection? obj) => (DataGridOwner as MelmedexTabularInputDataGrid)?.SortColumn(this, obj);
    }
}
