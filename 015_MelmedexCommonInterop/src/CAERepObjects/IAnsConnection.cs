namespace Melmedex.Common.Interop.CAERepObjects;

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

[Guid("FC5D1091-6273-49C0-85A2-C9D18BA7752E")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsConnection
{
    [DispId(0)]
    uint this[[In] int index]
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        get;
    }

    [DispId(1)]
    int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add(uint val, uint type);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Remove(int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clear();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    uint get_Type([In] int index);

    /// <summary>
    /// Native code writes through the two raw pointers, and the marshaler neither allocates nor
    /// copies anything for them. The caller must supply memory for count entries behind each
    /// pointer and keep it fixed until the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void get_Data([In] int count, [Out] IntPtr pIds, [Out] IntPtr pTypes);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Verify();

    /// <summary>
    /// The value crosses as a bare IUnknown, so callers must cast it, or query it, to the interface
    /// they need before using it.
    /// </summary>
    [DispId(8)]
    object PartMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IUnknown)]
        set;
    }

    [DispId(9)]
    uint Assembly
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsConnection get_ParentsOfType([In] uint type);

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsType([In] int index, [In] uint type);

    [DispId(12)]
    uint RefType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [param: In]
        set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    double get_Attribute([In] int index, [In] global::Melmedex.Common.Interop.VelmeLia._pmattribute att);

    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_HasSharedEntity([In] uint type);
}
