using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection;
#pragma warning disable CS1591
//----------------------------------------------------
// Interface: IProximityPair
// GUID     : {2f0e3d8c-9a47-4657-9d0e-d7210a948f48}
//----------------------------------------------------
/// <summary>
/// Defines properties associated to a proximity pair grouping sources solid and target entity part ids, source references and target references, and contact distance
/// </summary>
[ComImport, Guid("2f0e3d8c-9a47-4657-9d0e-d7210a948f48"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IProximityPair
{
    /// <summary>
    /// Gets or sets the name of the proximity pair
    /// </summary>
    [DispId(1)]
    string Name
    { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get;
        // Both directions use BStr. A null managed string crosses as a null BSTR, and native code
        // may treat that differently from an empty name. Find on IProximityPairColl looks pairs up
        // by this string.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set;
    }
    /// <summary>
    /// Gets the reference ID collection for source part
    /// </summary>
    [DispId(2)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SourceReferenceIdList
    { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Gets the reference ID collection for target part
    /// </summary>
    [DispId(3)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TargetReferenceIdList
    { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Gets or sets the distance between source part and target part 
    /// </summary>
    [DispId(4)]
    double Distance
    { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get;
        // Distance is writable, so a pair's reported distance can be changed after detection
        // without re-running it.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set;
    }
    /// <summary>
    /// Gets the source part id which corresponds to the body id in the assembly
    /// </summary>
    [DispId(5)]
    uint SourcePartId
    {  [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

    /// <summary>
    /// Gets the target part id which corresponds to the body id in the assembly
    /// </summary>
    [DispId(6)]
    uint TargetPartId
    {  [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

    /// <summary>
    /// Sets a reference id, its part id and reference type for a source part
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
    void set_SourceReferenceId([In] uint iPartId, [In] uint iRefId, [In, Optional, DefaultParameterValue(0)] int iRefType);
    /// <summary>
    /// Sets a reference id, its part id and reference type for a target part
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
    void set_TargetReferenceId([In] uint iPartId, [In] uint iRefId, [In, Optional, DefaultParameterValue(0)] int iRefType);
    /// <summary>
    /// Gets the part id collection for source part
    /// </summary>
    [DispId(9)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SourcePartIdList
    { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)][return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// Gets the part id collection for target part
    /// </summary>
    [DispId(10)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TargetPartIdList
    {
        // These list getters coexist with the scalar SourcePartId and TargetPartId. A pair may
        // therefore carry several part ids per side, each associated with reference ids through
        // set_SourceReferenceId and set_TargetReferenceId.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][return: MarshalAs(UnmanagedType.Interface)] get;
    }
    /// <summary>
    /// Gets the reference ID's iRefType. For a reference face ID, the value returned is 0. For a reference node ID, the value returned is 1 for LNode and 2 for RNode
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(11)]
    int get_ReferenceType([In] uint iRefId);
    /// <summary>
    /// Gets source part's reference Id count
    /// </summary>
    [DispId(12)]
    uint SourceReferencesCount
    {  [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
    /// <summary>
    /// Gets source part face reference by index (use SourceReferencesCount )
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(13)]
    uint get_SourceReferenceIdByIndex([In] uint index);
    /// <summary>
    /// Gets target part's reference Id count
    /// </summary>
    [DispId(14)]
    uint TargetReferencesCount
    {  [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
    /// <summary>
    /// Gets target part face reference by index (use TargetReferencesCount )
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
    uint get_TargetReferenceIdByIndex([In] uint index);
}
#pragma warning restore CS1591
