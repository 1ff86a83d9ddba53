/*
 * Declares empty subclasses of standard controls so that styles can target status-bar parts by
 * type. The status bar's code-behind clears the history selection whenever its dropdown closes.
 */
using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Status;

namespace RalvoLio.Controls.Status
{
    /// <summary>
    /// These classes add no members; each one exists only as a distinct type for styling.
    /// </summary>
    public class StatusBarImageResourceScope : ImageResourceScope
    {
    }

    public class StatusBarPreselectionLabel : Label
    {
    }

    public class StatusBarSelectionLabel : Label
    {
    }

    public class StatusBarCoordinatesLabel : Label
    {
    }

    public class StatusBarStatusLabel : Label
    {
    }

    public class StatusBarSeparator : Separator
    {
    }

    public class StatusBarFlyoutHeaderLabel : Label
    {
    }

    public class StatusBarDropdownButton : Generic.DropdownButton
    {
    }

    public class StatusBarHighImportanceGrid : Grid
    {
    }

    public partial class StatusBarControl
    {
        private IStatusBarViewModel ViewModel
        {
            get { return DataContext as IStatusBarViewModel; }
        }

        public StatusBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes the DataContext is an IStatusBarViewModel with a non-null StatusHistory.
        /// </summary>
        private void StatusBarDropdownButton_Closed(object sender, RoutedEventArgs e)
        {
            ViewModel.StatusHistory.ClearSelectedItems();
        }
    }
}
