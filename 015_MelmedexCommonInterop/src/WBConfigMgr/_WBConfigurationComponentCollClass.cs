/*
 * Wraps a COM-side collection of IWBConfigurationComponent objects for .NET code. The class is
 * ComImport and every member is extern with InternalCall, so the runtime creates the COM object
 * from the class GUID and forwards each call by its DispId. Nothing is cached or checked on the
 * managed side, and Count and the indexer are read live from the COM object.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4E35A763-2AA0-41F5-9960-B7574574322A"), ClassInterface((short) 0), TypeLibType((short) 2)]
    public class _WBConfigurationComponentCollClass : IWBConfigurationComponentColl, System.Collections.IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes item access the COM default member, surfaced as the indexer; the uint
        /// index is passed straight through, and the COM object handles its base and range.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBConfigurationComponent this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 marks the COM new-enum member; the custom marshaler adapts the returned
        /// IEnumVARIANT to IEnumerator, so foreach yields object values to cast to
        /// IWBConfigurationComponent.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piConfigurationComponent);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void RemoveComponent([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piConfigurationComponent);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RemoveIndex([In] uint idx);
    }
}
