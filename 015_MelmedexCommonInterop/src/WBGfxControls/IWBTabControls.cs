/*
 * Declares the dual COM collection of IWBTabControl objects, with a count, indexed lookup,
 * enumeration, add and remove. Inheriting IEnumerable lets foreach walk it through the marshalled
 * enumerator below.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("8E7DA89B-D47C-4F46-8ECC-62F416536D20"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTabControls : IEnumerable
    {
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers. The index is a VARIANT
        /// passed by reference, so the caller builds an object variable to hand in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBTabControl Item([In, MarshalAs(UnmanagedType.Struct)] ref object Index);

        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// The new control is returned. Key goes in as a VARIANT by reference, while ControlName is
        /// marshalled as a BSTR.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBTabControl Add([In, MarshalAs(UnmanagedType.BStr)] string ControlName, [In, MarshalAs(UnmanagedType.Struct)] ref object Key);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] ref object Index);
    }
}
