/*
 * A list selector whose items are wrapped in MelmedexSelectorItem containers; a left mouse press
 * or SelectCommand raised inside an item selects that item. Both paths go through Select, which
 * walks from the originating element to its enclosing container and maps it back to its data item.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    /// <summary>
    /// Represents an Melmedex Selector.
    /// </summary>
    public class MelmedexSelector : Selector // inherits ItemsControl
    {
        /// <summary>
        /// Selection command.
        /// </summary>
        public static readonly RoutedCommand SelectCommand = new RoutedCommand();

        /// <summary>
        /// Initializes the <see cref="MelmedexSelector"/> class.
        /// </summary>
        static MelmedexSelector()
        {
            // Override the default style key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSelector), new FrameworkPropertyMetadata(typeof(MelmedexSelector)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexSelector"/> class.
        /// </summary>
        public MelmedexSelector()
        {
            // The binding is registered per instance, so SelectCommand raised by any element
            // inside an item template routes up to this selector.
            CommandBindings.Add(new CommandBinding(SelectCommand, SelectCommandExecuted));
        }

        private void SelectCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Select((DependencyObject)e.OriginalSource);
            // Marking the command handled stops it routing further to outer selectors or windows.
            e.Handled = true;
        }

        private void Select(DependencyObject source)
        {
            var dependencyObject = source.FindParent<MelmedexSelectorItem>();
            // Presses or commands from outside any item container, such as padding, leave the
            // current selection unchanged.
            if (dependencyObject == null)
            {
                return;
            }
            // When the item is its own container, this returns the container itself.
            var item = ItemContainerGenerator.ItemFromContainer(dependencyObject);
            SelectedItem = item;
        }

        /// <inheritdoc />
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Select((DependencyObject)e.OriginalSource);
            // Selection is set before the base class processes the press.
            base.OnMouseLeftButtonDown(e);
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexSelectorItem();
        }

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // MelmedexSelectorItem instances placed directly in Items are used as-is instead of
            // being wrapped in a new container.
            return item is MelmedexSelectorItem;
        }

        /// <inheritdoc />
        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexSelectorAutomationPeer(this);
        }
    }
}
