/*
 * Code-behind for a replay block control that shows feature track parameters. It exposes a
 * bindable style for tree view items. It also replaces the base class's right-button handling: on
 * each right press it asks the view model for parameter menu nodes and opens a command context
 * menu on this control when any exist.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Script
{

    /// <summary>
    /// Interaction logic for FeatureTrackParameterControl.xaml
    /// </summary>
    public partial class FeatureTrackParameterControl : ReplayBlockControlBase
    {
        public static readonly DependencyProperty TreeViewItemContainerStyleProperty = DependencyProperty.Register("TreeViewItemContainerStyle", typeof(Style), typeof(FeatureTrackParameterControl), new PropertyMetadata(null));
        public FeatureTrackParameterControl()
        {
            InitializeComponent();
            this.MainGrid = MainGrid;
        }

        public Style TreeViewItemContainerStyle
        {
            get => (Style)GetValue(TreeViewItemContainerStyleProperty);
            set => SetValue(TreeViewItemContainerStyleProperty, value);
        }

        /// <summary>
        /// The menu is rebuilt on every right press, so it always shows the view model's current
        /// nodes. When the list is empty, ContextMenu is set to null so no earlier menu can open.
        /// </summary>
        protected override void Grid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

            var nodes = ViewModel.BuildParameterContextMenu();
            if (nodes.Count > 0)
            {
                ContextMenu = new CommandContextMenu();
                ContextMenu.PlacementTarget = this;
                ContextMenu.ItemsSource = nodes;
                ContextMenu.IsOpen = true;
            }
            else
            {
                ContextMenu = null;
            }


            // The press is marked handled whether or not a menu opened, so the routed event stops
            // here and goes no further.
            e.Handled = true;
        }

    }

}
