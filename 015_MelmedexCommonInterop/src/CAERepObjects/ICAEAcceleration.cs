namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[Guid("93F237CD-F22F-41A4-A5C1-87BC8B68CB1E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcceleration
{
    /// <summary>
    /// Gets the Vector interface.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICAEBCVector getVector();

    /// <summary>
    /// The getter and setter each take their own vtable slot after getVector, in the order they are
    /// declared.
    /// </summary>
    [DispId(2)]
    uint RefCoordSysId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }
}
