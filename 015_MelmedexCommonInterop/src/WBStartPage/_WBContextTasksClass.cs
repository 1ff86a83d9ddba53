/*
 * Wraps the COM collection of tasks that a group's GetTasks or GetEnabledTasks returns. It has the
 * same layout as the group collection: a count, a default Item member and an enumerator.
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
    [Guid("AD54A7E9-0676-4ABC-B353-FA4243882051")]
    public class _WBContextTasksClass : IWBContextTasks, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Item takes its index as a VARIANT passed by reference, so pass it an object variable; it
        /// returns the task interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBContextTask Item([In] [MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);

        /// <summary>
        /// The framework's custom marshaler adapts the COM IEnumVARIANT into an IEnumerator, so
        /// foreach over this collection yields the task objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }
}
