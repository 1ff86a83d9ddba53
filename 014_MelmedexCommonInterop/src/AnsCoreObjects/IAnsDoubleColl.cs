/*
 * Exposes a native collection of doubles that managed code can count, read by index, append to,
 * clear, search and walk with foreach. It extends IEnumerable, and its own GetEnumerator hands
 * back the native enumerator through a custom marshaler.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    /// <summary>
    /// The COM dual interface IAnsDoubleColl.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("cb859f53-ca63-4f09-8e8a-b2045b27bf9d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDoubleColl : IEnumerable
    {
        // Property Count 
        [DispId(1)]
        UInt32 Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        // Indexed property Item 
        [DispId(0)]
        Double this[[System.Runtime.InteropServices.In] UInt32 lNum]
        {
            // DispId 0 makes this read-only indexer the default member for late-bound callers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(0)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard id for a new-enumerator member, and the custom marshaler wraps
        /// the returned IEnumVARIANT as an IEnumerator. The new modifier hides the inherited
        /// member, so foreach over this interface uses this COM call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([System.Runtime.InteropServices.In] Double dNewVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        UInt32 get_FindItem([System.Runtime.InteropServices.In] Double bszItem);
    }
}
