/*
 * Wraps a COM collection of datasets. Count, the default indexer and a foreach enumerator read it,
 * while Add, AddWithTag, Remove, RemoveByTag and Clear change it; every one of these calls is
 * forwarded to the native object by dispatch id.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("eb56a9ca-0878-4cde-aa6d-54f811d98916")]
    public class _WBDatasetsClass : IWBDatasets, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [DispId(1)] get; }

        [DispId(2)]
        public virtual extern void Add();

        [DispId(3)]
        public virtual extern void Clear();

        [DispId(4)]
        public virtual extern void Remove([In] int lIndex);

        /// <summary>
        /// Dispatch id 0 makes this the default member, so late-bound callers reach it without
        /// naming it. Each item is returned as an IWBDataset interface pointer.
        /// </summary>
        [DispId(0)]
        public virtual extern IWBDataset this[[In] int lIndex]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Dispatch id -4 is the standard new-enumerator id. The custom marshaler turns the
        /// returned IEnumVARIANT into a managed IEnumerator, which is what lets foreach run over
        /// the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBDataset AddWithTag([In] [MarshalAs(UnmanagedType.Struct)] object vntTag);

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBDataset FindByTag([In] [MarshalAs(UnmanagedType.Struct)] object pvntTag);

        [DispId(7)]
        public virtual extern void RemoveByTag([In] [MarshalAs(UnmanagedType.Struct)] object pvntTag);
    }
}
