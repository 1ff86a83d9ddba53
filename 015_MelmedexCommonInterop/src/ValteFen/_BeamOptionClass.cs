/*
 * Wraps a creatable COM class for one beam option, reachable through both IBeamOption and
 * IIOption. An option carries a Name, an eBeamOption Type and an eBeamSubOption Value, plus a
 * SubOptions collection. AddSubOption takes a sub-option type and returns an IBeamSubOption. The
 * enum helpers convert eBeamOption constants to and from plain and locale strings. Every member is
 * an extern stub the runtime forwards to the COM object.
 */
namespace Melmedex.Common.Interop.ValteFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("a3376a66-1f61-4371-b76f-02647efa0cf1"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _BeamOptionClass : IBeamOption, IIOption
    {
        /// <summary>
        /// The getter and setter share DispId 1, as a COM property get/put pair does, and both
        /// carry the value as a BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// There is no setter, so the collection object itself cannot be replaced from managed
        /// code; it is returned as an interface pointer.
        /// </summary>
        [DispId(2)]
        public virtual extern IBeamSubOptions SubOptions { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamSubOption Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamOption Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }


        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IBeamSubOption AddSubOption([In] Melmedex.Common.Interop.BeamEnums.eBeamSubOption eSubOptType);

        /// <summary>
        /// Unlike the other enum helpers, this one returns nothing; it only passes the string table
        /// to the COM object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeEnumLocaleStrings([In, MarshalAs(UnmanagedType.Interface)] Interop.WBUtils.IWBStringTable pVal);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumString([In] Melmedex.Common.Interop.BeamEnums.eBeamOption eVal);

        /// <summary>
        /// The argument named pVal is a BSTR name here, and the result is an eBeamOption, the
        /// reverse direction of getEnumString.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamOption getEnumValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getEnumLocaleString([In] Melmedex.Common.Interop.BeamEnums.eBeamOption eVal);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.BeamEnums.eBeamOption getEnumLocaleValue([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// This overload does not override object.Equals. The compiler picks it only when the
        /// argument converts to IBeamOption, and the comparison itself is done by the COM object.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Equals([In, MarshalAs(UnmanagedType.Interface)] IBeamOption pOtherInterface);
    }
}
