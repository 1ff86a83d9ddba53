/*
 * COM map from unsigned reference ids to topology entity ids, with a persistent string stored for
 * each entry. Add fills the map, Clear empties it, and lookups go by reference id or by persistent
 * string.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("aefd29ff-7c8f-45a8-91bf-c91bdc153c12")]
public interface IPmReferenceToTopologyEntityMapCOM
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In]uint iPmRefId, [In]int iTopologyEntityId, [In][MarshalAs(UnmanagedType.BStr)] string bsPersistentString);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The marshaler converts the BSTR returned through pbsPersistentString into a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void FindByRefId([In]uint iPmRefId, out int piTopologyEntityId, [MarshalAs(UnmanagedType.BStr)] out string pbsPersistentString);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void FindByPersistentString([In][MarshalAs(UnmanagedType.BStr)] string bsPersistentString, out uint piPmRefId);

}
