/*
 * This dual COM interface exposes one boolean Cancel property that callers can both read and set
 * through dispatch ID 1.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("3662b3e6-e11f-4c3a-8c0e-85e46b07862e")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsCancelEventArgs
{
    [DispId(1)]
    bool Cancel { [DispId(1)] get; [DispId(1)] [param: In] set; }
}
