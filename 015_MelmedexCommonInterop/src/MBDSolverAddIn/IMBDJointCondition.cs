/*
 * Declares the COM contract for a condition that refers to a joint by JointId and to a DOF value,
 * and exposes its timing, expression, tabulated data and fitting settings to managed code. The
 * runtime forwards every member to the native object. The Guid, the member order and the DispIds
 * must therefore keep matching the native definition.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Binding is dual, as on the joint interface: vtable slots follow the declaration order, and
/// IDispatch callers use the DispIds.
/// </summary>
[Guid("9fe2bcb1-abee-4c4d-acbc-b02834032121")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[ComImport()]
public interface IMBDJointCondition
{
    [DispId(1)]
    uint Id { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

    [DispId(2)]
    string Name { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

    [DispId(3)]
    string FuncExp { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

    /// <summary>
    /// JointId is a plain uint, so the link to a joint is made by id and not by an interface
    /// reference, unlike LoadFunction below.
    /// </summary>
    [DispId(4)]
    uint JointId { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(5)]
    uint DOF { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

    [DispId(6)]
    MBDJointLoadConditions LoadType { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }

    [DispId(7)]
    double StartTime { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

    [DispId(8)]
    double EndTime { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

    /// <summary>
    /// Tabulated data goes through the four pointer methods below, with nValues as the only length.
    /// NoTimeValues is a separate property that the caller sets and reads, and nothing in this
    /// interface ties it to nValues.
    /// </summary>
    [DispId(9)]
    int NoTimeValues { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

    /// <summary>
    /// Get returns a pointer from which the caller reads nValues elements; Set passes a pointer the
    /// caller owns, which must stay valid for the whole call.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(10)]
    void GetIndependentValues([In] int nValues, out IntPtr dArray);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(11)]
    void SetIndependentValues([In] int nValues, [In] IntPtr dArray);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(12)]
    void GetDependentValues([In] int nValues, out IntPtr dArray);

    [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(13)]
    void SetDependentValues([In] int nValues, [In] IntPtr dArray);

    [DispId(14)]
    int LoadStep { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }

    /// <summary>
    /// These three properties are single signed bytes rather than bool, so they cross as one-byte
    /// integers with no VARIANT_BOOL conversion.
    /// </summary>
    [DispId(15)]
    sbyte CheckTabData { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(15)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(15)] [param: In] set; }

    [DispId(16)]
    sbyte IsLastPeriod { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }

    [DispId(17)]
    sbyte CheckUseDegrees { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(17)] [param: In] set; }

    [DispId(18)]
    double Scale { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(18)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(18)] [param: In] set; }

    /// <summary>
    /// MarshalAs Interface passes a COM interface pointer: the getter hands back a runtime-callable
    /// wrapper for the native object, and the setter passes the interface pointer of the given
    /// reference.
    /// </summary>
    [DispId(19)]
    IMBDLoadFunction LoadFunction { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(19)] [param: MarshalAs(UnmanagedType.Interface)] [param: In] set; }

    [DispId(20)]
    MBDTableFittingMethod TableFittingMethod { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }

    [DispId(21)]
    double TableFFTCutoff { [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(21)] get; [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(21)] [param: In] set; }
}
