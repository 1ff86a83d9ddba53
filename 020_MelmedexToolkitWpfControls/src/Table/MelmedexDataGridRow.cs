using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Table
{
    /// <summary>
    /// Represents a <see cref="Melmedex.Toolkit"/>-styled 
    /// data grid row control used with the <see cref="MelmedexDataGrid"/> item containers.
    /// </summary>
    public class MelmedexDataGridRow : DataGridRow
    {
        /// <summary>
        /// Registered as attached with Inherits so that cells and other elements inside the row can
        /// read the row's hover state through GetIsRowMouseOver without a binding to the row.
        /// </summary>
        private static readonly DependencyPropertyKey IsRowMouseOverPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
            "IsRowMouseOver",
            typeof(bool),
            typeof(MelmedexDataGridRow),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="IsRowMouseOver"/> attached read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRowMouseOverProperty = IsRowMouseOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Inherits, like the hover key, so that descendants of the row see the row's selection
        /// state. The key stays private, so only this class can write the value.
        /// </summary>
        private static readonly DependencyPropertyKey IsRowSelectedPropertyKey = DependencyProperty.RegisterAttachedReadOnly(
            "IsRowSelected", 
            typeof(bool),
            typeof(MelmedexDataGridRow), 
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="IsRowActive"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRowActiveProperty =
          DependencyProperty.Register(nameof(IsRowActive), typeof(bool), typeof(MelmedexDataGridRow), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsRowSelected"/> attached read-only dependency property.
        /// </summary>
        public static readonly DependencyProperty IsRowSelectedProperty = IsRowSelectedPropertyKey.DependencyProperty;

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexDataGridRow"/> class.
        /// </summary>
        static MelmedexDataGridRow()
        {
            // Lets the theme pick a default style keyed to this type instead of the DataGridRow
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDataGridRow), new FrameworkPropertyMetadata(typeof(MelmedexDataGridRow)));
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the data item of the row is the active item of the grid.
        /// </summary>
        public bool IsRowActive
        {
            get => (bool)GetValue(IsRowActiveProperty);
            set => SetValue(IsRowActiveProperty, value);
        }

        /// <summary>
        /// Provides access to the read-only <see cref="IsRowMouseOver"/> attached dependency property.
        /// </summary>
        /// <param name="obj">Specifies the object from which the property value is read.</param>
        /// <returns>The property value as a <see cref="bool"/>.</returns>
        public static bool GetIsRowMouseOver(DependencyObject obj) => (bool)obj.GetValue(IsRowMouseOverProperty);

        /// <summary>
        /// Provides access to the read-only <see cref="IsRowSelected"/> attached dependency property.
        /// </summary>
        /// <param name="obj">Specifies the object from which the property value is read.</param>
        /// <returns>The property value as a <see cref="bool"/>.</returns>
        public static bool GetIsRowSelected(DependencyObject obj) => (bool)obj.GetValue(IsRowSelectedProperty);

        /// <summary>
        /// Writes through the private key, because read-only dependency properties reject SetValue
        /// with the public identifier.
        /// </summary>
        private static void SetIsRowMouseOver(DependencyObject obj, bool value) => obj.SetValue(IsRowMouseOverPropertyKey, value);

        private static void SetIsRowSelected(DependencyObject obj, bool value) => obj.SetValue(IsRowSelectedPropertyKey, value);

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Mirrors the built-in IsMouseOver into the inherited attached property, so
            // descendants follow the row's hover state.
            if (e.Property == IsMouseOverProperty)
            {
                SetIsRowMouseOver(this, IsMouseOver);
            }

            // Mirrors IsSelected the same way, so cells can style themselves on the row's
            // selection.
            if (e.Property == IsSelectedProperty)
            {
                SetIsRowSelected(this, IsSelected);
            }

            // A recycled row gets a new DataContext, so the active flag is recomputed rather than
            // kept from the previous item.
            if (e.Property == DataContextProperty)
            {
                // The match uses Equals, so two distinct objects that compare equal both count as
                // active. A null DataContext is never active.
                IsRowActive = DataContext != null && DataContext.Equals(MelmedexDataGrid.GetActiveItem(this));
            }

            // The active item can change while the DataContext stays the same, so this case
            // recomputes the flag too.
            if (e.Property == MelmedexDataGrid.ActiveItemProperty)
            {
                IsRowActive = DataContext != null && DataContext.Equals(MelmedexDataGrid.GetActiveItem(this));
            }

            if (e.Property == ItemProperty)
            {
                // Looks up the hosting grid when the item changes. The checks that follow decide
                // whether base handling runs for this change.
                var grid = this.FindParent<DataGrid>();
                if (grid is null || grid.Columns is null || grid.Columns.Any(p => p is null) || grid.SelectedCells is null)
                {
                    return;
                }
            }

            // Every other property change, and an Item change with a complete grid, reaches the
            // DataGridRow handling here.
            base.OnPropertyChanged(e);
        }
    }
}
