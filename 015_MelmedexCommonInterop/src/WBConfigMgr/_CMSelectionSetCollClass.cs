/*
 * Wraps a creatable COM collection of selection sets that offers a count, indexed access,
 * enumeration, adding and lookup by name. Each call is forwarded by the runtime to the COM object.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("58521EDB-3276-4678-832F-DD74B7FAAC4B")]
    public class _CMSelectionSetCollClass : ICMSelectionSetColl, IEnumerable
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The indexer is the default member under DispId 0 and takes a uint, following the same
        /// pattern as the plane collection.
        /// </summary>
        [DispId(0)]
        public virtual extern ICMSelectionSet this[[In] uint lNum]
        {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The custom marshaler turns the new-enum result into an IEnumerator, so foreach works
        /// over the selection sets.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] ICMSelectionSet dNewVal);

        /// <summary>
        /// Find takes the selection set name as a BSTR and returns an interface reference. The
        /// result when no set has that name is decided by the COM object, so check it before use.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICMSelectionSet Find([In][MarshalAs(UnmanagedType.BStr)] string bsSelName);
    }
}
