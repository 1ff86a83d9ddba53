/*
 * Wraps a COM-side collection of IWBConfiguration objects for .NET code. The class is marked
 * ComImport and every member is extern with InternalCall, so the runtime creates the COM object
 * from the class GUID and forwards each call to it by the DispId shown. No managed logic runs
 * here. Implementing IEnumerable lets foreach walk the items through the COM enumerator.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("97E35628-F423-4B3A-A545-1C7F35CA12C6"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _WBConfigurationCollClass : IWBConfigurationColl, System.Collections.IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 is the COM default member, which is why item access appears as the C# indexer;
        /// the COM object decides the index base and what happens on an out-of-range index.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBConfiguration this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum member; the custom marshaler wraps the returned
        /// IEnumVARIANT in a managed IEnumerator, so items arrive as object and need a cast to
        /// IWBConfiguration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IWBConfiguration piConfiguration);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void RemoveConfiguration([In, MarshalAs(UnmanagedType.Interface)] IWBConfiguration piConfiguration);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void RemoveIndex([In] uint idx);
    }
}
