/*
 * Result-item containers that turn a click into MelmedexFilterBox.SelectCommand, and a list box
 * that wraps its items in them.
 */
namespace Melmedex.Toolkit.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class MelmedexFilterBoxItem : MelmedexListBoxItem
    {
        static MelmedexFilterBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexFilterBoxItem), new FrameworkPropertyMetadata(typeof(MelmedexFilterBoxItem)));
        }

        /// <summary>
        /// The command routes up from this item to the CommandBinding on the filter box, carrying
        /// the item's data as parameter.
        /// </summary>
        protected override void OnClick()
        {
            // Override base control behavior; we need this item to behave as a button and not as a list item
            MelmedexFilterBox.SelectCommand.Execute(DataContext, this);

            base.OnClick();
        }
    }

    public class MelmedexFilterBoxResultList : ListBox
    {
        static MelmedexFilterBoxResultList()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexFilterBoxResultList), new FrameworkPropertyMetadata(typeof(MelmedexFilterBoxResultList)));
        }

        /// <summary>
        /// Wrapping items in MelmedexFilterBoxItem means clicks in this list also select through
        /// the command.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexFilterBoxItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexFilterBoxItem();
        }
    }
}
