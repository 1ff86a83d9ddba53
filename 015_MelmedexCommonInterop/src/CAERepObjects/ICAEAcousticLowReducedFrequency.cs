namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// A single BSTR scoping property on a vtable-only interface.
/// </summary>
[ComImport]
[Guid("600BFE0D-E0E1-4CE0-8357-609960F10D82")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcousticLowReducedFrequency
{
    [DispId(1)]
    string Scoping
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        set;
    }
}
