using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection;
#pragma warning disable CS1591
//----------------------------------------------------
// Interface: IProximityPairColl
// GUID     : {5ec81323-6a91-4bc2-be32-cee553cda1f3}
//----------------------------------------------------
/// <summary>
/// Defines Proximity Pair Collection
/// </summary>
[ComImport, Guid("5ec81323-6a91-4bc2-be32-cee553cda1f3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IProximityPairColl
{
    /// <summary>
    /// Returns the count of the pairs 
    /// </summary>
    [DispId(1)]
    uint Count
    {[MethodImpl(MethodImplOptions.InternalCall),DispId(1)]get;}
    /// <summary>
    /// Retrieves the pair associated with num index number
    /// </summary>
    /// <param name="lNum">Index to retrieve</param>
    [DispId(0)]
    IProximityPair this[[In]uint lNum]{
        // DispId 0 makes the indexer the default member for late-bound callers. The interface is
        // declared InterfaceIsIUnknown, so calls go through vtable slots in declaration order and
        // the DispIds do not route them. The index type is uint; valid indexes are presumably
        // below Count.
        [MethodImpl(MethodImplOptions.InternalCall),DispId(0)][return: MarshalAs(UnmanagedType.Interface)]get;}
    /// <summary>
    /// Adds the pair to a collection
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(2)]
    void Add([In, MarshalAs(UnmanagedType.Interface)] IProximityPair dNewVal);
    /// <summary>
    /// Finds the pair based on the string bsSelName
    /// </summary>
    /// <param name="bsSelName">The string to be searched for</param>
    [MethodImpl(MethodImplOptions.InternalCall),DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IProximityPair Find([In, MarshalAs(UnmanagedType.BStr)] string bsSelName);
}
#pragma warning restore CS1591
