/*
 * Presents a COM collection of file-name strings through a dual interface that C# can index,
 * count, edit and walk with foreach.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6496f428-dd69-47f8-be9d-a6fa8e86d001"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDataObjectFiles : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers. The string comes
        /// back as a BSTR and is converted to a managed string.
        /// </summary>
        [DispId(0)]
        string this[[In] int lIndex] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Add and Remove take their index as a VARIANT, so the native implementation decides which
        /// index types it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string bstrFilename, [In, MarshalAs(UnmanagedType.Struct)] object vIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object vIndex);
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the returned IEnumVARIANT into
        /// an IEnumerator, and new hides IEnumerable.GetEnumerator so that foreach binds to this
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
