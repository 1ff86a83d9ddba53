namespace Melmedex.Common.Interop.WBGraphUtility
{
    using Microsoft.CSharp;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>Collection of graph datasets</summary>
    [Guid("88b96a78-da98-4691-9e5b-777dd6d29691")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IWBDatasets : IEnumerable
    {
        /// <summary>Gets the number of datasets in the collection.</summary>
        /// <returns>Number of datasets.</returns>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }

        /// <summary>Creates a new dataset and appends it to the collection.</summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add();

        /// <summary>Clears all the datasets in the collection.</summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>Removes the dataset, with the given index, from the collection.</summary>
        /// <param name="lIndex">A 32-bit signed integer specifying the index of a dataset.</param>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] [MarshalAs(UnmanagedType.I4)] int lIndex);

        /// <summary>Contains the dataset with the given index.</summary>
        /// <param name="lIndex">A 32-bit signed integer specifying the index of the dataset.</param>
        /// <returns>An interface pointer to a dataset (see IWBDataset).</returns>
        [DispId(0)]
        IWBDataset this[[In] [MarshalAs(UnmanagedType.I4)] int lIndex] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets an enumeration of the datasets in this collection.</summary>
        /// <returns>An enumeration of the datasets in this collection.</returns>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>Identifies a dataset as a key.</summary>
        /// <param name="vntTag">A marshaled data value.</param>
        /// <returns>A dataset identified by a key.</returns>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBDataset AddWithTag([In] [MarshalAs(UnmanagedType.Struct)] object vntTag);

        /// <summary>Returns the dataset identified by a key.</summary>
        /// <param name="pvntTag">A key identifying a dataset</param>
        /// <returns>An interface pointer reference.</returns>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBDataset FindByTag([In, MarshalAs(UnmanagedType.Struct)] object pvntTag);

        /// <summary>Removes a dataset identified by a key.</summary>
        /// <param name="pvntTag">A key identifying a dataset.</param>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByTag([In, MarshalAs(UnmanagedType.Struct)] object pvntTag);
    }
}
