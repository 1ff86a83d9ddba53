/*
 * Exposes a DotNetBar BaseItem through a read-only property.
 */
using Microsoft.Win32;
using DevComponents.DotNetBar;
using DevComponents.Dock;

namespace OblaLio.UserInterface
{
    internal interface IBaseItemWrapper
    {
        BaseItem Item { get; }
    }
}
