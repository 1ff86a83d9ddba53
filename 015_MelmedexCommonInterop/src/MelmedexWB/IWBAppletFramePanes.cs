/*
 * Declares the COM dual interface for a collection of applet frame panes, exposing a count, an
 * indexed Item and a COM enumerator that the runtime turns into a .NET IEnumerator, so the
 * collection works with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("65152A42-960E-465B-88B3-AE7BB24D61D1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAppletFramePanes : IEnumerable
    {

        #region Get - Public Methods

        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// Dispatch id 0 makes this the default member, so late-bound callers can index the
        /// collection without naming Item; the index goes out as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IWBAppletFramePane Item([In, MarshalAs(UnmanagedType.Struct)] object i_vntIndex);
        /// <summary>
        /// Dispatch id -4 marks the COM enumerator; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();

        #endregion

    }
}
