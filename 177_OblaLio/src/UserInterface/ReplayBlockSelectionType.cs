/*
 * Two choices, Selection and Result, with default values 0 and 1.
 */
namespace OblaLio.UserInterface
{
    public enum ReplayBlockSelectionType
    {
        Selection,
        Result
    }
}
