/*
 * Declares the dual COM interface of a native element-type object with a read-only Name and
 * Description, a read-write Shape, Init, and an int KeyOpt value indexed by an int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects;

[ComImport]
[Guid("f9a4f4c8-e087-4617-b2d5-328dd58e0716")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEANSYSElementType
{
    [DispId(1)]
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    [DispId(2)]
    string Description
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// get_KeyOpt and set_KeyOpt share DispId 3 because they are the get and put halves of one
    /// parameterized property. C# cannot declare a named indexed property, so both halves are
    /// methods.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_KeyOpt([In] int lKeyOpt);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_KeyOpt([In] int lKeyOpt, [In] int lValue);

    [DispId(4)]
    int Shape
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In]
        set;
    }

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Init(int type);
}
