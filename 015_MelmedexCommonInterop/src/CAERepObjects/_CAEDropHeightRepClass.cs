/*
 * Makes the COM object registered under the Guid below creatable from managed code and exposes two
 * read-write text members, Scoping and Type. Both cross the boundary as BSTRs, and every accessor
 * is an extern call that the runtime forwards through ICAEDropHeightRep.
 */
namespace Melmedex.Common.Interop.CAERepObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;


    /// <summary>
    ///     The coclass _CAEDropHeightRepClass represents COM component CAEDropHeightRep.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("91ff2894-bcc6-4642-8f44-a5afc36580a7")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEDropHeightRepClass : ICAEDropHeightRep {

        public virtual extern string Scoping {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Type here is a string, unlike the integer Type on the element wrapper.
        /// </summary>
        public virtual extern string Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
