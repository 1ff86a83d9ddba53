/*
 * Wraps a COM collection of IActiveDirectPlugIn entries so managed code can index it, read its
 * size and iterate it with foreach. Enumeration goes through GetEnumerator, whose custom marshaler
 * turns the COM enumerator into a .NET IEnumerator. The indexer and Count call straight into the
 * unmanaged object.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("3c48f8f1-4743-4c7c-a002-80bb3c662998")]
    public interface IActiveDirectPlugInColl :
        global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum slot. EnumeratorToEnumVariantMarshaler converts
        /// the IEnumVARIANT returned there into an IEnumerator, and new hides
        /// IEnumerable.GetEnumerator so foreach binds to this marshaled version, yielding items
        /// typed as object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=" +
            "4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [global::System.Runtime.InteropServices.DispId(-4)]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers; lNum is unsigned,
        /// so a negative index cannot even be expressed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        Melmedex.Common.Interop.ActivePIMgrClient.IActiveDirectPlugIn this[[global::System.Runtime.InteropServices.In()] uint lNum]
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.InteropServices.DispId(0)]
            get;
        }
        
        /// <summary>
        /// Count is uint, so a loop over the indexer should use a uint counter; comparing it with
        /// an int needs an explicit conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        uint Count
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            get;
        }
    }
}
