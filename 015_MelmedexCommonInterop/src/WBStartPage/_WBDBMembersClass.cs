/*
 * Wraps a native member collection so managed code can count it, index it and walk it with
 * foreach; each member is an InternalCall stub forwarded to the COM object whose class identifier
 * is the Guid.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [TypeLibType(2), Guid("a9ec80f6-aadc-4373-89d0-bd55fe63b89c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBDBMembersClass : IWBDBMembers, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// DispId 0 makes Item the default member; the index travels by reference as a VARIANT, and
        /// the element comes back as IDispatch, typed only as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        public virtual extern object Item([In, MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
