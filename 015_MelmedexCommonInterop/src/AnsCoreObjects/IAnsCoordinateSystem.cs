/*
 * This dual COM interface covers a coordinate system object. It exposes identity (Id, Label,
 * Name), visibility, persistence and type settings, an origin and three axis directions as IAnsXYZ
 * objects, and the same numbers as doubles. The origin coordinates can be set one at a time, but
 * the nine direction components are read-only, so axes change only through the direction setters,
 * CSysAsColl, SetDataSet or the other methods. Member order must match the COM vtable, and
 * late-bound callers rely on the listed dispatch IDs.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("891fa335-db5a-4efe-bb5a-a4ff64b10910")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsCoordinateSystem
{
    /// <summary>
    /// Id and Label have getters only, so they cannot be changed through this interface, while Name
    /// can.
    /// </summary>
    [DispId(1)]
    uint Id { [DispId(1)] get; }

    [DispId(2)]
    string Label { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(3)]
    string Name { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// The dispatch IDs skip 4, 13 and 17, so late-bound callers must use these exact numbers
    /// rather than member positions.
    /// </summary>
    [DispId(5)]
    bool Visible { [DispId(5)] get; [DispId(5)] [param: In] set; }

    [DispId(6)]
    eAnsCSysPersistType PersistType { [DispId(6)] get; [DispId(6)] [param: In] set; }

    [DispId(7)]
    eAnsCSysType Type { [DispId(7)] get; [DispId(7)] [param: In] set; }

    /// <summary>
    /// This exposes the system as one IAnsDoubleColl and also accepts one back through the setter.
    /// </summary>
    [DispId(8)]
    IAnsDoubleColl CSysAsColl { [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(8)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(9)]
    IAnsXYZ Origin { [DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(9)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(10)]
    IAnsXYZ XDirection { [DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(10)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(11)]
    IAnsXYZ YDirection { [DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(11)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(12)]
    IAnsXYZ ZDirection { [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(12)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    /// <summary>
    /// Each scalar origin coordinate can be set on its own, unlike the axis component properties
    /// below.
    /// </summary>
    [DispId(14)]
    double OriginXLocation { [DispId(14)] get; [DispId(14)] [param: In] set; }

    [DispId(15)]
    double OriginYLocation { [DispId(15)] get; [DispId(15)] [param: In] set; }

    [DispId(16)]
    double OriginZLocation { [DispId(16)] get; [DispId(16)] [param: In] set; }

    [DispId(18)]
    double XDirectionXValue { [DispId(18)] get; }

    [DispId(19)]
    double XDirectionYValue { [DispId(19)] get; }

    [DispId(20)]
    double XDirectionZValue { [DispId(20)] get; }

    [DispId(21)]
    double YDirectionXValue { [DispId(21)] get; }

    [DispId(22)]
    double YDirectionYValue { [DispId(22)] get; }

    [DispId(23)]
    double YDirectionZValue { [DispId(23)] get; }

    [DispId(24)]
    double ZDirectionXValue { [DispId(24)] get; }

    [DispId(25)]
    double ZDirectionYValue { [DispId(25)] get; }

    [DispId(26)]
    double ZDirectionZValue { [DispId(26)] get; }

    /// <summary>
    /// This returns another IAnsCoordinateSystem as an interface pointer.
    /// </summary>
    [DispId(36)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsCoordinateSystem GetCopy();

    /// <summary>
    /// The eAnsCSysData value selects the data item, and the vector and reference collection are
    /// passed as interface pointers.
    /// </summary>
    [DispId(101)]
    void SetDataSet(
        [In] eAnsCSysData dataItem,
        [In][MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector,
        [In][MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);

    /// <summary>
    /// BreakReference takes the same eAnsCSysData selector as SetDataSet.
    /// </summary>
    [DispId(102)]
    void BreakReference([In] eAnsCSysData dataItem);

    [DispId(103)]
    void BreakAllReferences();

    [DispId(104)]
    void FlipAxialPriority();

    [DispId(105)]
    void Initialize();
}
