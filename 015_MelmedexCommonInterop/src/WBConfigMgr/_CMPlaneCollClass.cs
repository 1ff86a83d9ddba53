/*
 * Wraps a creatable COM collection of plane objects that offers a count, indexed access,
 * enumeration, add, remove and clear. Each of these calls is forwarded by the runtime to the COM
 * object, which holds the items.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, Guid("D2362998-F8B4-4999-BBCC-81DBAC702AE3"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _CMPlaneCollClass : ICMPlaneColl, IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers can index the
        /// object directly. The index is a uint, so negative values cannot be passed.
        /// </summary>
        [DispId(0)]
        public virtual extern ICMPlane this[[In] uint lNum]
        {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Add and Remove take the plane as an interface pointer, so the argument must be a
        /// COM-backed ICMPlane.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] ICMPlane piPlane);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In][MarshalAs(UnmanagedType.Interface)] ICMPlane piPlane);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
