/*
 * Wraps a COM coclass that holds the named controls of one command bar. Controls are added, looked
 * up, shown, hidden and removed by a BSTR name, and the bar itself can be shown or hidden. Every
 * member is extern, so each call passes through the runtime to the COM object, which keeps all the
 * state. foreach over an instance runs on the COM enumerator at DispId -4.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// Creating this class with new makes the runtime create the COM object, using this Guid as its
    /// CLSID. Because ClassInterface is None, no extra class interface is generated, and callers
    /// reach members only through the interfaces listed.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("b1b44d2a-bd79-4fb5-a985-a7d8f6dd4bc0")]
    public class _WBCommandBarClass : IWBCommandBar, IEnumerable
    {
        /// <summary>
        /// The bar comes back as a raw IDispatch object, so callers must bind to it late or cast
        /// it.
        /// </summary>
        [DispId(1)]
        public virtual extern object CommandBar { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.IDispatch)] object pIDispCommandBarControl);
        [DispId(3)]
        public virtual extern int Count { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_Item([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))] [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowControl([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HideControl([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowCommandBar();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void HideCommandBar();
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetControl([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(11)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
