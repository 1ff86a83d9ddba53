using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection;

#pragma warning disable CS1591
//----------------------------------------------------
// Interface: ISpotWeldDetection
// GUID     : {072fd1d8-4de7-47e1-8785-b232fe9ae256}
//----------------------------------------------------
/// <summary>
/// A class to detect spotweld contacts among the solids. It also defines spotweld control classification.
/// </summary>
[ComImport, Guid("072fd1d8-4de7-47e1-8785-b232fe9ae256"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ISpotWeldDetection
{
    /// <summary>
    /// Sets the part manager ID
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
    void SetPartManager([In] uint iAssemblyId, [In, MarshalAs(UnmanagedType.IDispatch)] object iPartManger);
    /// <summary>
    /// Sets the connection information collection
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
    void SetAnsInformationColl([In, MarshalAs(UnmanagedType.IUnknown)] object piInformation);
    /// <summary>
    /// Sets the weld detection radius
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    void SetWeldDetectRadius([In] double iWeldRadius);
    /// <summary>
    /// Adds weld piece ids to the lookup based on part manager ids 
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
    void AddWeldPIDToPmPartId([In] uint iWeldPartPID, [In] uint iPmPartId);
    /// <summary>
    /// Initializes lookup data consisted of weld piece ids and part manager ids for assemblies
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
    void InitializeLookup();
    /// <summary>
    /// Returns the weld control pair based on location
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
    SpotWeldControlPair LookupDataByLocation([In] Location3D pt);
    /// <summary>
    /// Detects the spot weld controls
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
    void DetectSpotWeldControls([In, MarshalAs(UnmanagedType.BStr)] string iWeldFileName, [In] double iScalingFactor);
    /// <summary>
    /// Gets the numner of weld pairs
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
    uint GetNumberOfWeldPairs();
    /// <summary>
    /// This method is hidden from IntelliSense and takes a raw pointer. The caller must supply
    /// memory large enough for one SpotWeldControlPair, which the native side fills in. Whatever it
    /// allocates inside that pair is released through FreeMemory, so each successful call should be
    /// matched by one FreeMemory on the same pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(12), EditorBrowsable(EditorBrowsableState.Never)]
    void GetWeldControlPair([Out] System.IntPtr pWeldControl);
    /// <summary>
    /// Frees up memory once contacts detected
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
    void FreeMemory([In] ref SpotWeldControlPair pWeldControl);
    /// <summary>
    /// Closes all the files and clears all the lookup classes
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
    void Clear();
}
#pragma warning restore CS1591
