/*
 * Declares a dual COM collection of tabbed controls, keyed by name strings rather than by VARIANT
 * indexes. Items come back as IUnknown objects rather than a typed interface. Enumeration goes
 * through the same new-enum and custom marshaler pattern as IWBTabControls.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("AFFF4EC8-BF31-4D5C-A2C2-557A83544597"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTabbedControls : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Lookup is by BSTR tab name, and the result is a bare IUnknown that the caller must cast.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Item([In, MarshalAs(UnmanagedType.BStr)] string bsTabName);

        /// <summary>
        /// Count is unsigned here, unlike the int Count of IWBTabControls, so converting it to int
        /// needs care with very large values.
        /// </summary>
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// Add takes the control name and a separate display name, both as BSTRs, and returns the
        /// new item as IUnknown.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Add([In, MarshalAs(UnmanagedType.BStr)] string bsControlName, [In, MarshalAs(UnmanagedType.BStr)] string bsDisplayName);

        /// <summary>
        /// Remove identifies the entry by its control name, not by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string bsControlName);
    }
}
