/*
 * Declares the dual COM interface of a native bar-properties object. It holds int and double
 * read-write properties, an IsRigid flag and a BeamSection reference, and offers a comparison with
 * another instance and a copy from one. Each property's getter and setter share one DispId, so
 * late-bound callers reach both halves through one ID. No member sets PreserveSig, so a failing
 * HRESULT from the native object is thrown as an exception instead of being returned.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects;

/// <summary>
/// The order of these attributes does not matter. Vtable slots do follow member declaration order,
/// so the members must keep their order.
/// </summary>
[Guid("866ece2a-14c3-4bb1-afa0-7394bdd4e839")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEBarProperties
{
    [DispId(1)]
    int Id
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set;
    }

    [DispId(2)]
    double Area
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }

    [DispId(3)]
    double Izz
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }

    [DispId(4)]
    double Iyy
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
    double Iyz
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        set;
    }

    [DispId(6)]
    double TorsionalConstant
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: In]
        set;
    }

    [DispId(7)]
    double NSM
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        set;
    }

    /// <summary>
    /// In a COM interop interface, bool marshals as VARIANT_BOOL by default, so the native side
    /// sees -1 for true and 0 for false.
    /// </summary>
    [DispId(8)]
    bool IsRigid
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        set;
    }

    /// <summary>
    /// The argument is marshaled as an interface pointer for this same IID, so it must implement
    /// IFEBarProperties. The comparison itself runs natively.
    /// </summary>
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

    [DispId(10)]
    int SectionPropId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [param: In]
        set;
    }

    /// <summary>
    /// BeamSection is exchanged as an IFEBeamSection interface pointer in both directions, so any
    /// value given to the setter must implement that interface.
    /// </summary>
    [DispId(11)]
    IFEBeamSection BeamSection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    [DispId(12)]
    int OrigId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [param: In]
        set;
    }

    /// <summary>
    /// Both arguments are forwarded unchanged; vbCopyOffsets goes across as VARIANT_BOOL.
    /// </summary>
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Copy([In][MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties, [In] bool vbCopyOffsets);
}
