/*
 * Declares a dual COM interface whose single Show method takes no arguments and returns nothing.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("97b1e4b2-7b17-4dde-920c-1466481ada7f")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBAddinManagerDialog
{

    // Methods:
    void Show();

}
