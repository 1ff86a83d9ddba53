/*
 * This dual COM interface holds one string key and one VARIANT value, and both can be read and
 * written.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("7f0dd618-7947-4a79-b2f8-49dd5a43f1a2")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsBSTRVARIANTPair
{
    [DispId(1)]
    string Key { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// MarshalAs Struct marshals the object as a VARIANT, so any VARIANT-compatible managed value
    /// can be stored.
    /// </summary>
    [DispId(2)]
    object Value { [DispId(2)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
}
