namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport]
[Guid("EB247E86-D402-42C1-84DD-EE5897DE5AC3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcousticPort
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

    /// <summary>
    /// AcousticPortNumber is a signed int, unlike the uint PortNumber on ICAEAcousticIncidentWave.
    /// </summary>
    [DispId(2)]
    int AcousticPortNumber
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        set;
    }
}
