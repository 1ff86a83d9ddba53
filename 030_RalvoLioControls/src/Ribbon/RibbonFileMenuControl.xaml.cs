/*
 * Code-behind for a file-menu control in which hovering a tab header selects the matching tab in
 * menuTabs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;

namespace RalvoLio.Controls.Ribbon
{
    /// <summary>
    /// Control for displaying tool options as a File menu.
    /// </summary>
    public partial class RibbonFileMenuControl : UserControl
    {
        /// <summary>
        /// Creates a RibbonFileMenuControl.
        /// </summary>
        public RibbonFileMenuControl()
        { 
            InitializeComponent();
        }

        private void TabHeader_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            FrameworkElement grip = sender as FrameworkElement;
            // IndexOf matches the header's DataContext against the items source by Equals; if it
            // isn't found, the index is -1, which clears the selection.
            List<System.ComponentModel.INotifyPropertyChanged> items = menuTabs.ItemsSource.Cast<System.ComponentModel.INotifyPropertyChanged>().ToList();
            System.ComponentModel.INotifyPropertyChanged view = grip.DataContext as System.ComponentModel.INotifyPropertyChanged;
            menuTabs.SelectedIndex = items.IndexOf(view);
        }
    }
}
