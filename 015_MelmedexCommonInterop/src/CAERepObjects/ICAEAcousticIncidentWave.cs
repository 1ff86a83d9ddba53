namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport]
[Guid("0F93C6D4-D2C5-4268-BDF6-969D41D65570")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcousticIncidentWave
{
    /// <summary>
    /// WaveType is passed as a raw uint rather than an enum, so the managed side does no range
    /// checking on it.
    /// </summary>
    [DispId(1)]
    uint WaveType
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        set;
    }

    [DispId(2)]
    uint CoordinateSystemId
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [param: In]
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// Each unit-dependent pair in this interface declares its setter before its getter, and that
    /// order fixes the vtable slots. Reordering them would send calls to the wrong native method.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void set_PressureAmplitude([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dPressureAmplitude);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_PressureAmplitude([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_PhaseAngle([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dPhaseAngle);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    double get_PhaseAngle([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void set_AnglePhi([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dAnglePhi);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    double get_AnglePhi([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_AngleTheta([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dAngleTheta);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_AngleTheta([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Width([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dWidth);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    double get_Width([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void set_Height([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dHeight);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_Height([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    /// <summary>
    /// Radius, InnerRadius and OuterRadius are three separate pairs with their own DispIds and
    /// slots, so on the managed side a call to one never passes through another.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void set_Radius([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dRadius);

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_Radius([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    void set_InnerRadius([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dInnerRadius);

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_InnerRadius([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_OuterRadius([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dOuterRadius);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    double get_OuterRadius([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    /// <summary>
    /// ModeIndex1 and ModeIndex2 are independent uint properties with no units, read and written as
    /// raw numbers.
    /// </summary>
    [DispId(12)]
    uint ModeIndex1
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [param: In]
        set;
    }

    [DispId(13)]
    uint ModeIndex2
    {
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(13)]
        set;
    }

    /// <summary>
    /// PortNumber is a uint here, while ICAEAcousticPort exposes AcousticPortNumber as an int, so
    /// moving a value between them needs an explicit conversion.
    /// </summary>
    [DispId(14)]
    uint PortNumber
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [param: In]
        set;
    }
}
