using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection;

#pragma warning disable CS1591
//----------------------------------------------------
// Interface: IProximityDetection
// GUID     : {ae667165-058d-478a-bad2-b35fac6c7b1f}
//----------------------------------------------------
/// <summary>
/// Defines proximity detection
/// </summary>
[ComImport, Guid("ae667165-058d-478a-bad2-b35fac6c7b1f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IProximityDetection
{
    /// <summary>
    /// Set proximity options
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
    void set_ProximityOptions([In]int lFlag, [In] int status);

    /// <summary>
    /// Sets how entities are grouped in performing proximity detection
    /// </summary>
    [DispId(2)]
    _eProximityGrouping ProximityGroupingType
    {
        // Write-only: there is no getter here, so the grouping cannot be read back through this
        // interface. IProximityDetectionSettings.EntityGrouping exposes the same enum with both
        // get and set.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In] set;
    }
    /// <summary>
    /// Stores a flag indicating whether to use sheet thickness property in sheet-to-solid detection
    /// </summary>
    [DispId(3)]
    bool UseSheetThickness
    {
        // In a COM interface a bool parameter is marshalled as VARIANT_BOOL by default, so the
        // native side sees -1 for true rather than 1. The flag only affects sheet-to-solid
        // detection, together with the thicknesses given through set_EntitySheetThickness.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][param: In] set;
    }

    /// <summary>
    /// Set sheet thickness for each entity. Thickness will be used in sheet-to-solids detection
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
    void set_EntitySheetThickness([In]uint id,[In] double thickness);

    /// <summary>
    /// Sets the perpendicularity tolerance when comparing solid face to shell face
    /// </summary>
    [DispId(5)]
    double PerpendicularFaceAngleTolerance
    {
        // Setter only, like the other tolerances on this interface. No units or range are enforced
        // on the managed side, so whatever double is passed goes straight to the native component.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In] set;
     }
    /// <summary>
    /// Sets: After the faces are determined as nonperpendicular, this option will consider whether there is a cluster
    /// of shell edges overlaps with the corresponding solid edges. If the overlving ratio is higher than the specified value, then the contact pair will be created.
    /// </summary>
    [DispId(6)]
    double EdgeOverlapTolerance
    {
        // Per the summary, this is an overlap ratio checked only after faces are judged
        // nonperpendicular. A pair is created when the ratio is above this value. Setting it can
        // make the native code skip part of the FaceOverlapTolerance work.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In] set;
    }

    /// <summary>
    /// Sets: After the faces are determined as nonperpendicular, this option will consider whether there are enough nodes or quadrature points that are
    /// overlapping with the opposite faces. If the overlapping percentage is higher than the specified value, then the contact pair will be created. Some of underlying
    /// calculation may be skipped if the aforementioned EdgeOverlapTolerance is set by user.
    /// </summary>
    [DispId(7)]
    double FaceOverlapTolerance
    {
        // This is a percentage threshold on overlapping nodes or quadrature points, applied after
        // the nonperpendicular check. If EdgeOverlapTolerance is also set, some of this
        // calculation may be skipped, so the two settings are not independent.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set;
    }

    /// <summary>
    /// Sets: For (2D) shell-to-shell contact, the surface contact faces with the angle between the surface normals within the 
    /// tolerance are recognized as the pairs for contact regions.
    /// </summary>
    [DispId(8)]
    double PerpendicularFaceFaceAngleTolerance
    {
        // This applies only to shell-to-shell contact. Faces whose normals differ by no more than
        // this angle are paired, so it is distinct from PerpendicularFaceAngleTolerance, which is
        // used for solid-to-shell.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][param: In] set;
    }

    /// <summary>
    /// Sets the proximity setting
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
    void SetProximitySetting([In,MarshalAs(UnmanagedType.Interface)] IProximityDetectionSettings pSettings);

    /// <summary>
    /// Sets the openness part manager
    /// </summary>
    [DispId(10)]
    object PartManager
    {
        // MarshalAs IDispatch requires the object to expose IDispatch to native code; a managed
        // object is passed through its COM callable wrapper. The member order in this ComImport
        // interface must match the native vtable, so members must not be reordered or inserted.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)][param: In, MarshalAs(UnmanagedType.IDispatch)] set;
    }
    /// <summary>
    /// Sets the Workbench configuration manager
    /// </summary>
    [DispId(11)]
    object WBConfigManager
    {
        // Marshalled as IDispatch, the same as PartManager and Progress.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)][param: In, MarshalAs(UnmanagedType.IDispatch)] set;
    }
    /// <summary>
    /// Sets the openness progress object
    /// </summary>
    [DispId(12)]
    object Progress
    {
        // Passed as IDispatch. It pairs with SetInterrupted, which the summary restricts to the
        // Workbench implementation.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][param: In, MarshalAs(UnmanagedType.IDispatch)] set;
    }
    /// <summary>
    /// Sets the translation service
    /// </summary>
    [DispId(13)]
    object TranslationService
    {
        // Unlike the three properties above, this one is marshalled as IUnknown, so the object
        // does not need IDispatch. Changing it to IDispatch would alter what the native side
        // receives.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.IUnknown)] set;
    }
    /// <summary>
    /// Initializes proximity detection data
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
    void InitializeProximityData([In] _ProximityDetectionInput pDetectInput);

    /// <summary>
    /// Initializes the mesh-based user input data based on the configuration and geometry information. The mesh data is available in configuration object. This enables the matrix node location
    /// to be used for conic and fustrum projection. 
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
    void InitializeMeshRegionInputData([In, MarshalAs(UnmanagedType.Interface)] IMeshRegionInput iMeshRegionInput);
    /// <summary>
    /// Detect proximity pair contacts based on input
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
    void Detect([In]_ProximityDetectionInput proximityDetectIn);
    /// <summary>
    /// Execute the proximity detection process to search the spotweld contacts based on input
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
    void ExecuteProximityDetection([In] _ProximityDetectionInput pDetectInput);
    /// <summary>
    /// Detect proximity pairs based on configuration, supressed geometry components and collection of supressed reference face id collection. 
    /// </summary>
    /// <param name="pConfigCompColl">The pointer of the component collection (IPartManagerComponentColl for Openness) from configuration</param>
    /// <param name="piSuppressedCompColl">The pointer of supressed component ids(IAnsUINTColl)</param>
    /// <param name="piSuppressedRefColl">The pointer of the collection of reference face id (IAnsUINTColl) from the coresponding supressed component</param>
    /// <param name="dPercentDistance">the percentage value (0-100%) to calculate the proximity distance</param>
    /// <param name="dDistanceMax">the double value of pointer (out) of maximum proximity distance</param>
    /// <param name="dDistanceMin">the double value of pointer (out) of minimum proximity distance</param>
    /// <returns>return the pointer of IProximityPairColl </returns>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IProximityPairColl DetectProximity([In, MarshalAs(UnmanagedType.IDispatch)] object pConfigCompColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedCompColl
    , [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piSuppressedRefColl, [In] double dPercentDistance, [In, Out] ref double dDistanceMax, [In, Out] ref double dDistanceMin);

    /// <summary>
    /// Sets the proximity serach to be interrupted based on input. Workbench implementation only
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
    void SetInterrupted([In] bool newVal);
    /// <summary>
    /// Add self proximity pairs when enabled
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
    void AddSelfProximityPairs([In] double dDistanceMax);
    /// <summary>
    /// Gets the proximity distance tolerance
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
    double GetProximityTolerance();
    /// <summary>
    /// Gets the number of connection pairs
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
    uint GetNumberOfConnectionPairs();
    /// <summary>
    /// Gets a proximity Pair grouping source solid and target entity part ids, source references and target references, and contact distance 
    /// </summary>
    /// <param name="iPartId1">The part Id for the source entity</param>
    /// <param name="iRefIdList1">The reference id list which constructs the surface for the source entity</param>
    /// <param name="iPartId2">The part Id for the target entity</param>
    /// <param name="iRefIdList2">The reference id list which constructs the surface for the target entity</param>
    /// <param name="dDistance">the contact distance of the proximity pair</param>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
    void GetProximityPair(out uint iPartId1, out uint iRefIdList1, out uint iPartId2, out uint iRefIdList2, ref double dDistance);
    /// <summary>
    /// Gets a proximity Pair for grouping source solid and target entity part ids, source references and target references, and contact distance
    /// </summary>
    /// <returns>return the pointer of IProximityPair </returns>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IProximityPair GetProximityPair2();
    /// <summary>
    /// Save the proximity detection input params to a local file
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
    void SaveInputFile([In, MarshalAs(UnmanagedType.BStr)] string iFileName);
    /// <summary>
    /// Load the proximity detection input params from a local file
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
    void LoadInputFile([In, MarshalAs(UnmanagedType.BStr)] string iFileName);

}

#pragma warning restore CS1591
