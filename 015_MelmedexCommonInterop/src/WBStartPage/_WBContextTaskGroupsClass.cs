/*
 * Wraps the COM collection of task groups that the driver returns. It exposes a count, indexed
 * access and an enumerator, so it works in a foreach loop.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("40D3B93E-480E-45C7-BB9E-CD20924435BE")]
    public class _WBContextTaskGroupsClass : IWBContextTaskGroups, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes Item the default member. The index travels as a VARIANT
        /// (UnmanagedType.Struct), so the caller puts the index value in an object variable and
        /// passes that variable by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTaskGroup Item([In] [MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the IEnumVARIANT returned by COM
        /// into a managed IEnumerator, and that is what lets foreach walk the groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
