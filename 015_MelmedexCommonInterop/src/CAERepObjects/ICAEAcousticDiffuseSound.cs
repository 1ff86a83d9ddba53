namespace Melmedex.Common.Interop.CAERepObjects;

using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[ComImport]
[Guid("D32B7D81-E5B1-4C66-87BF-9BF4F6B80121")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEAcousticDiffuseSound
{
    /// <summary>
    /// Scoping crosses as a BSTR in both directions, and the marshaler converts it to and from a
    /// managed string.
    /// </summary>
    [DispId(1)]
    string Scoping
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        get;
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        set;
    }

    /// <summary>
    /// The setter comes before the getter, and the pair must keep that order because each method
    /// occupies its own vtable slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void set_RadiusOfReferenceSphere([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dRadiusOfReferenceSphere);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    double get_RadiusOfReferenceSphere([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(4)]
    double RefPowerSpectralDensity
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [param: In]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        set;
    }

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_MaximumIncidentAngle([In][MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dMaximumIncidentAngle);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_MaximumIncidentAngle([In][MarshalAs(UnmanagedType.BStr)] string sUnits);

    [DispId(6)]
    int NoOfDivisionsOnRefSphere
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        get;
        [param: In]
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// RandomSamplingType is marshaled as a BSTR string rather than as a numeric code.
    /// </summary>
    [DispId(7)]
    string RandomSamplingType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        set;
    }

    [DispId(8)]
    int NoOfRandomSamplings
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        set;
    }

    /// <summary>
    /// NormConvergenceTolerance and FrequencyOfNormConvergenceCheck are plain properties with no
    /// units argument, so they carry raw numbers in both directions.
    /// </summary>
    [DispId(9)]
    double NormConvergenceTolerance
    {
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [param: In]
        set;
    }

    [DispId(10)]
    int FrequencyOfNormConvergenceCheck
    {
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [param: In]
        set;
    }
}
