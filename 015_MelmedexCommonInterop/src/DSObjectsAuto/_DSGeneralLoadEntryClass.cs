/*
 * Declares a creatable COM class, identified by the CLSID in its Guid attribute, whose four
 * read-write properties hold no managed state: creating it with new makes the runtime instantiate
 * the native object, and every get or set is forwarded to that object through IDSGeneralLoadEntry,
 * with a failing HRESULT raised as a .NET exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6518D373-B982-4A12-A801-82F9F8B5FEC9")]
    public class _DSGeneralLoadEntryClass : IDSGeneralLoadEntry
    {
        /// <summary>
        /// Name crosses the boundary as a BSTR in both directions, so the native side receives and
        /// returns COM strings that the marshaler converts to and from .NET strings.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int UnitType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// Value is marshaled as a VARIANT, so the setter converts the given object to the matching
        /// VARIANT type, and the getter returns a boxed value whose runtime type depends on what
        /// the native object stores.
        /// </summary>
        [DispId(3)]
        public virtual extern object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(4)]
        public virtual extern int UnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
    }
}
