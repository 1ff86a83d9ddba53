/*
 * Ribbon item that resizes itself to fit a given available width.
 */
namespace OblaLio.Ribbon
{
    internal interface IAutoSizeItem
    {
        void ResizeToFit(int availableWidth);
    }
}
