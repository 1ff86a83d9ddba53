/*
 * Code-behind for a toolbox block that shows its EditorContent in a popup below a dropdown button.
 * The Opened handler builds the popup, wraps the editor in a new Grid, captures the mouse and
 * moves keyboard focus to the editor. The Closed handler takes the popup down and detaches the
 * editor. Both handlers share the _scriptPopup and _button fields. Closed expects Opened to have
 * run first, because it uses the _button that Opened stored. A mouse press on the block's grid
 * calls the track manager's Select with a null target.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Extensions;

namespace RalvoLio.Controls.Script
{
    /// <summary>
    /// Interaction logic for FeatureTrackToolboxControl.xaml
    /// </summary>
    public partial class FeatureTrackToolboxControl : ReplayBlockControlBase
    {
        /// <summary>
        /// The default value is a string. Only a Control is placed in the popup, so with the
        /// default the popup shows an empty grid.
        /// </summary>
        public static readonly DependencyProperty EditorContentProperty = DependencyProperty.Register("EditorContent", typeof(object), typeof(FeatureTrackToolboxControl), new PropertyMetadata("Placeholder for Editor"));
        public static readonly DependencyProperty EditorContentTemplateProperty = DependencyProperty.Register("EditorContentTemplate", typeof(DataTemplate), typeof(FeatureTrackToolboxControl), new PropertyMetadata(null));
        public static readonly DependencyProperty TreeViewItemContainerStyleProperty = DependencyProperty.Register("TreeViewItemContainerStyle", typeof(Style), typeof(FeatureTrackToolboxControl), new PropertyMetadata(null));
        /// <summary>
        /// Shared between the Opened and Closed handlers; it is null when no popup is open.
        /// </summary>
        private Popup _scriptPopup;
        private MelmedexDropdownButton _button;

        public FeatureTrackToolboxControl()
        {
            InitializeComponent();
            this.MainGrid = MainGrid;
        }

        public object EditorContent
        {
            get => GetValue(EditorContentProperty);
            set => SetValue(EditorContentProperty, value);
        }

        public DataTemplate EditorContentTemplate
        {
            get => (DataTemplate)GetValue(EditorContentTemplateProperty);
            set => SetValue(EditorContentTemplateProperty, value);
        }

        public Style TreeViewItemContainerStyle
        {
            get => (Style)GetValue(TreeViewItemContainerStyleProperty);
            set => SetValue(TreeViewItemContainerStyleProperty, value);
        }

        /// <summary>
        /// A new Popup and Grid are built on every open, so each open starts with no state left
        /// over from the last one.
        /// </summary>
        protected void MelmedexDropdownButton_OnOpened(object sender, RoutedEventArgs e)
        {
            _button = sender as MelmedexDropdownButton;
            _scriptPopup = new Popup();
            var parent = new Grid();
            if (EditorContent is Control editor)
            {
                parent.Children.Add(editor);
            }
            _scriptPopup.Child = parent;
            _scriptPopup.PlacementTarget = _button;
            // The popup's open state copies the button's state at the moment the handler runs.
            _scriptPopup.IsOpen = _button.IsOpen;
            _scriptPopup.Placement = PlacementMode.Bottom;
            // With StaysOpen set, a click outside does not close the popup; it closes only through
            // the Closed handler.
            _scriptPopup.StaysOpen = true;
            _scriptPopup.ClearTopmost();
            _scriptPopup.CaptureMouse();
            Keyboard.Focus(EditorContent as Control);
        }

        /// <summary>
        /// Clearing the grid's children detaches the editor control. A WPF element can have only
        /// one parent, so without this the next open could not add the same editor to its new Grid.
        /// </summary>
        protected void MelmedexDropdownButton_OnClosed(object sender, RoutedEventArgs e)
        {
            if (_scriptPopup != null)
            {
                _scriptPopup.IsOpen = false;
                if (_scriptPopup.Child is Grid parent)
                {
                    parent.Children.Clear();
                }
                _scriptPopup.Child = null;
            }
            _button.IsOpen = false;
            _scriptPopup = null;
        }

        /// <summary>
        /// Overrides the base mouse-down handling for this block's grid.
        /// </summary>
        protected override void Grid_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ToolTrackManager.Select(null, false, false, true);
        }
    }
}
