/*
 * Wraps a creatable COM selection set. It has a settable name, an add method that takes assembly,
 * part and reference IDs plus a reference type, and a read-only collection of its references.
 * Every call is forwarded by the runtime to the COM object.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport, Guid("1798FD42-9411-4619-8B75-E40D2291CBE7"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CMSelectionSetClass : ICMSelectionSet
    {
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// refType is a plain int with no enum attached, so its allowed values are not checked on
        /// the managed side.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddReference([In] uint pAsmId, [In] uint pPartId, [In] uint refId, [In] int refType);

        [DispId(3)]
        public virtual extern IAnsReferenceColl References
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
