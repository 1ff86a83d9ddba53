/*
 * Declares the dual COM interface of a native element-type object: a read-write Name, a read-only
 * Description, a read-write int Shape, and Init, which takes an int type. DispIds 1 to 4 are the
 * IDs that late-bound IDispatch callers use, and they must match the native object's.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects;

[ComImport]
[Guid("2971b564-2707-4c22-a1c5-acb2af773243")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEABAQUSElementType
{
    [DispId(1)]
    string Name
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

    [DispId(2)]
    string Description
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(3)]
    int Shape
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }

    /// <summary>
    /// Init is a plain method under DispId 4, so IDispatch callers invoke it as a method, not as a
    /// property.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Init(int type);
}
