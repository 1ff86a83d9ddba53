/*
 * Shows the status history. A single click on a row previews that item, and a double-click selects
 * it, both through the history view model in the DataContext. Also declares a data grid whose
 * RowStyle property uses the same dependency property as DataGrid's, and a row minimum-height
 * property that defaults to 24.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Status
{
    public class StatusHistoryDataGrid : DataGrid
    {
        /// <summary>
        /// This hides DataGrid.RowStyle; values set through this type go to
        /// DataGrid.RowStyleProperty.
        /// </summary>
        public static readonly DependencyProperty RowStyleProperty =
            DataGrid.RowStyleProperty;

        /// <summary>
        /// Reading or writing this property goes through the same property as DataGrid.RowStyle, so
        /// setting either one sets the same value.
        /// </summary>
        public Style RowStyle
        {
            get { return (Style)GetValue(RowStyleProperty); }
            set { SetValue(RowStyleProperty, value); }
        }
    }

    public class StatusHistoryControlBar : UserControl
    {
    }

    public partial class StatusHistoryControl
    {
        private IStatusHistoryViewModel ViewModel
        {
            get { return DataContext as IStatusHistoryViewModel; }
        }

        /// <summary>
        /// Defaults to 24.0 when nothing sets it.
        /// </summary>
        public static readonly DependencyProperty MessageRowMinHeightProperty =
            DependencyProperty.Register("MessageRowMinHeight", typeof(double), typeof(StatusHistoryControl),
                new PropertyMetadata(24.0));

        public double MessageRowMinHeight
        {
            get { return (double)GetValue(MessageRowMinHeightProperty); }
            set { SetValue(MessageRowMinHeightProperty, value); }
        }

        public StatusHistoryControl()
        {
            InitializeComponent();
        }

        #region Mouse Events
        /// <summary>
        /// The row comes from the sender's DataContext; nothing happens unless both view models are
        /// present.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as IStatusHistoryViewModel;
            var item = ((FrameworkElement)sender).DataContext as IStatusHistoryItemViewModel;

            if (vm != null && item != null)
                vm.Select(item);
        }

        /// <summary>
        /// Calls Preview, not Select, so a single click does not commit the selection.
        /// </summary>
        private void ListView_MouseClick(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as IStatusHistoryViewModel;
            var item = ((FrameworkElement)sender).DataContext as IStatusHistoryItemViewModel;

            if (vm != null && item != null)
                vm.Preview(item);
        }
        #endregion
    }
}
