/*
 * Wraps a native COM collection of IPmAssembly interfaces. Count and a uint indexer read it; Add,
 * Remove and Clear change it; GetEnumerator lets foreach walk it. Every member is extern
 * InternalCall, so each operation runs in the native object.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSPartMgr {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((System.Int16)(2)))]
    [Guid("cfe8aeeb-a9d6-42af-81e8-418a695afad9")]
    public class _PmAssemblyCollClass : IPmAssemblyColl, System.Collections.IEnumerable {
        
        // Methods and Properties
        [DispId(1)]
        public virtual extern uint Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// DispId 0 is the COM default member, so late-bound callers can index the collection
        /// without naming the property.
        /// </summary>
        [DispId(0)]
        public virtual extern IPmAssembly this[[In] uint uiNum] { [DispId(0)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler turns the native
        /// IEnumVARIANT into a System.Collections.IEnumerator, which lets the class satisfy
        /// IEnumerable.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern  System.Collections.IEnumerator GetEnumerator();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
        
        /// <summary>
        /// The assembly to remove is passed as the interface itself rather than an index, so the
        /// native side works out which entry to drop.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
#pragma warning restore 1591
