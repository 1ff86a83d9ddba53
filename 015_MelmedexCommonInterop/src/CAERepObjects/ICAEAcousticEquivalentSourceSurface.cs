namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Scoping is the only member, exposed as a BSTR property on a vtable-only interface.
/// </summary>
[ComImport]
[Guid("297CFBE4-543D-42D6-8D72-D230D47D5684")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcousticEquivalentSourceSurface
{
    [DispId(1)]
    string Scoping
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }
}
