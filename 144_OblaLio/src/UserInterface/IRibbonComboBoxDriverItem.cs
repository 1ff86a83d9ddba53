/*
 * A combo box item with separate display text and journal text.
 */
namespace OblaLio.UserInterface
{
    interface IRibbonComboBoxDriverItem
    {
        string DisplayText { get; }
        string JournalText { get; }
    }
}
