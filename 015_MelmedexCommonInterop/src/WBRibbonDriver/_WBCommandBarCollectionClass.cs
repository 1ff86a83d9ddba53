/*
 * Wraps a COM collection of command bars keyed by BSTR name. Add takes only a name, while
 * AddCommandBar also passes an IDispatch object. Both of these, and get_Item, return the typed
 * IWBCommandBar interface rather than a late-bound object. The state lives in the COM object, and
 * the extern members only forward calls. foreach uses the enumerator at DispId -4.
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
    /// The runtime uses this Guid as the CLSID when the class is created with new. ClassInterface
    /// None leaves only the listed interfaces exposed.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("af89cc23-53a8-4220-b3ab-35d482fbe5ac")]
    public class _WBCommandBarCollectionClass : IWBCommandBarCollection, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBCommandBar Add([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBCommandBar get_Item([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))] [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern IWBCommandBar AddCommandBar([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.IDispatch)] object pIDispCommandBar);
    }
}
