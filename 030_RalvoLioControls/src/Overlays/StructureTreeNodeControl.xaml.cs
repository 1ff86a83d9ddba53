/*
 * Shows one node of a structure tree and passes its interactions to an IStructureTreeNodeViewModel
 * taken from DataContext. Hover sets the view model's Previewing flag, a click or right-click
 * selects the node, and a right-click also opens a context menu built by the view model. Dragging
 * past the system drag threshold wraps the view model in a DataObject under a private format, and
 * a node that receives the drop asks its own view model to relocate the dragged one. A renaming
 * flag bound from the view model shows and focuses the text element.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Structure;

namespace RalvoLio.Controls.Overlays
{
    public partial class StructureTreeNodeControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Four boolean states default to false; the code here never sets them, so their values
        /// come from bindings or setters elsewhere.
        /// </summary>
        public static readonly DependencyProperty PreviewingProperty = DependencyProperty.Register("Previewing", typeof(bool),
            typeof(StructureTreeNodeControl), new PropertyMetadata(false));

        public static readonly DependencyProperty AltPressedProperty = DependencyProperty.Register("AltPressed", typeof(bool),
            typeof(StructureTreeNodeControl), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register("Selected", typeof(bool),
            typeof(StructureTreeNodeControl), new PropertyMetadata(false));

        public static readonly DependencyProperty AltSelectedProperty = DependencyProperty.Register("AltSelected", typeof(bool),
            typeof(StructureTreeNodeControl), new PropertyMetadata(false));

        /// <summary>
        /// The change callback keeps the text element's visibility and focus in step with every
        /// change of this value.
        /// </summary>
        public static readonly DependencyProperty IsRenamingProperty =
            DependencyProperty.Register("IsRenaming", typeof(bool),
                typeof(StructureTreeNodeControl), new PropertyMetadata(false, IsRenamingPropertyChanged));

        /// <summary>
        /// Drag sources and drop targets find each other's payload only through this shared key.
        /// </summary>
        private const string DataObjectFormat = "StructureTreeNode";
        /// <summary>
        /// Press position relative to the root element, recorded so PreviewMouseMove can measure
        /// how far the pointer has moved.
        /// </summary>
        private Point startPoint = new Point();

        /// <summary>
        /// Read from DataContext on every access; it is null when DataContext is not an
        /// IStructureTreeNodeViewModel.
        /// </summary>
        private IStructureTreeNodeViewModel ViewModel
        {
            get
            {
                return DataContext as IStructureTreeNodeViewModel;
            }
        }

        public StructureTreeNodeControl()
        {
            InitializeComponent();
            // Binds IsRenaming to the view model's Renaming, which triggers UpdateRenaming
            // whenever that value changes.
            var renamingBinding = new System.Windows.Data.Binding("Renaming");
            SetBinding(StructureTreeNodeControl.IsRenamingProperty, renamingBinding);
        }

        /// <summary>
        /// Enter and leave set Previewing to true and false, and only when a view model is present.
        /// </summary>
        void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.Previewing = true;
                e.Handled = true;
            }
        }

        void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.Previewing = false;
                e.Handled = true;
            }
        }

        public bool Previewing
        {
            get { return (bool) GetValue(PreviewingProperty); }
            set { SetValue(PreviewingProperty, value); }
        }

        public bool AltPressed
        {
            get { return (bool) GetValue(AltPressedProperty); }
            set { SetValue(AltPressedProperty, value); }
        }

        public bool Selected
        {
            get { return (bool) GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public bool AltSelected
        {
            get { return (bool) GetValue(AltSelectedProperty); }
            set { SetValue(AltSelectedProperty, value); }
        }

        void Button_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Selecting first means the node is already selected whenever its menu opens.
            ViewModel.Select();
            var commands = ViewModel.BuildContextMenu();

            // A menu is created only when there are commands; each right-click builds a new menu
            // and replaces the previous one.
            if (commands.Any())
            {
                ContextMenu = new CommandContextMenu();
                ContextMenu.PlacementTarget = this;
                ContextMenu.ItemsSource = commands;
                ContextMenu.IsOpen = true;
            }

            // Always marked handled, whether or not a menu opened.
            e.Handled = true;
        }

        void UserControl_Drop(object sender, DragEventArgs e)
        {
            // Passes the dragged node's view model to this node's Relocate.
            if (e.Data.GetDataPresent(DataObjectFormat))
            {
                IStructureTreeNodeViewModel node = (IStructureTreeNodeViewModel)e.Data.GetData(DataObjectFormat);
                ViewModel.Relocate(node);
            }
        }

        void UserControl_DragEnter(object sender, DragEventArgs e)
        {
            // Refuses the drop when the source is this control, the data lacks the node format, or
            // the view model rejects relocation; otherwise the allowed effects are left unchanged.
            if (e.Source == this || !e.Data.GetDataPresent(DataObjectFormat) || !ViewModel.CanRelocate((IStructureTreeNodeViewModel)e.Data.GetData(DataObjectFormat)))
            {
                e.Effects = DragDropEffects.None;
                return;
            }
        }

        void UserControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
        }

        void UserControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point mousePos = e.GetPosition(null);
                Vector diff = startPoint - mousePos;
                // A drag starts only past the system minimum on either axis; with a minimum of 4,
                // a move of 3 pixels across and 0 down starts nothing.
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DataObject dragData = new DataObject(DataObjectFormat, ViewModel);
                    // DoDragDrop blocks until the drop completes or is cancelled, and it offers
                    // only the Move effect.
                    DragDrop.DoDragDrop(this, dragData, DragDropEffects.Move);
                    e.Handled = true;
                }
            }
        }

        public bool IsRenaming
        {
            get { return (bool)GetValue(IsRenamingProperty); }
            set { SetValue(IsRenamingProperty, value); }
        }

        private static void IsRenamingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            var control = (StructureTreeNodeControl)d;
            control.UpdateRenaming();
        }

        private void UpdateRenaming()
        {
            // Shows the text element while renaming and collapses it otherwise; focus is taken
            // only when renaming starts.
            text.Visibility = IsRenaming ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            if (IsRenaming)
            {
                text.Focus();
            }
        }

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A plain click selects the node without building a menu.
            ViewModel.Select();
        }
    }
}
