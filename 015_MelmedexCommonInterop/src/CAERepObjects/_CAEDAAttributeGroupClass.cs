/*
 * Gives managed code a creatable COM object, identified by the Guid below, that carries a group
 * type and a subtype as BSTR strings plus an ICAEVector of attribute IDs. All members are extern
 * and forward through ICAEDAAttributeGroup, so every read and write goes straight to the COM
 * object.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDAAttributeGroupClass represents COM component CAEDAAttributeGroup.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("185b4921-5905-46fa-a98a-38ee95322023")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDAAttributeGroupClass : ICAEDAAttributeGroup {

        public virtual extern string GroupType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern string GroupSubtype {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// AttributeIDs moves as a COM interface pointer in both directions, unlike the two string
        /// members, so its setter takes an ICAEVector object and not text.
        /// </summary>
        public virtual extern ICAEVector AttributeIDs {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
