/*
 * Wraps a native surface-from-faces feature as a dual COM interface. Its properties are name, face
 * count, operation, heal type, state and child count. Its methods cover feature queries, icon and
 * child lookup, and ProcessSelection. Many member names match IAnsFSurfExt, but the DispIds are
 * this interface's own. Here probGeomPresent is 113, GetIcon 114 and Child 115, whereas
 * IAnsFSurfExt uses 113 for GetIcon and 114 for Child, so a DispId cannot be copied from one
 * interface to the other.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;
namespace Melmedex.Common.Interop.AGObjects;

[ComImport]
[Guid("c8cae674-ff37-4337-a2e3-c2f733771a16")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsFSurfFromFaces
{
    [DispId(1)]
    string Name
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(2)]
    int NumFaces
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The operation is typed as valteFenType, and its values come from that enum.
    /// </summary>
    [DispId(3)]
    valteFenType Operation
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    /// <summary>
    /// The enum crosses as its underlying integer, so its member values must match the native
    /// heal-type constants.
    /// </summary>
    [DispId(4)]
    ansSurfFromFacesHealType HealType
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    [DispId(5)]
    ansFeatureState State
    {
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [DispId(6)]
    int NumChildren
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// These methods return plain int rather than bool, and a failing HRESULT arrives as an
    /// exception from the wrapper.
    /// </summary>
    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsGenerated();

    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int FeatureType();

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ModelState();

    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isDeleteable();

    [DispId(105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressible();

    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressed();

    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getChange();

    [DispId(108)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setChange([In] int change);

    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsActive();

    [DispId(110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isEditable();

    /// <summary>
    /// On a ref parameter, [In] limits marshaling to the caller-to-callee direction, so a string
    /// written back by the native side may not reach the caller.
    /// </summary>
    [DispId(111)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

    [DispId(112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

    [DispId(113)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int probGeomPresent();

    [DispId(114)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetIcon();

    /// <summary>
    /// The result is an untyped IDispatch object that callers must cast or call late-bound. The
    /// index is not checked here.
    /// </summary>
    [DispId(115)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object Child([In] int index);

    /// <summary>
    /// The method takes no arguments and returns nothing, so a native failure can only reach the
    /// caller as an exception raised from its HRESULT.
    /// </summary>
    [DispId(116)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ProcessSelection();
}
