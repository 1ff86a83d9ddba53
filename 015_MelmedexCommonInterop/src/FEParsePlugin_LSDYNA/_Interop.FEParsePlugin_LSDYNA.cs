namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    using global::System.Collections;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop.FECommandsModel;

    /// <summary>
    /// Represents a Map for keyword fields and their corresponding values.
    /// </summary>
    [Guid("1fe44c2d-7ac1-4fd3-96a2-6d2953beab98")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface ILSDYNAFieldValueMapCOM
    {
        /// <summary>
        /// Finds and returns an iterator pointing to an element with the specified key.
        /// </summary>
        /// <param name="key">Key of the element to find.</param>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ILSDYNAFieldValueMapItrCOM Find([In, MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// An iterator pointing to the first element in the Field Map Value Map.
        /// </summary>
        [DispId(2)]
        ILSDYNAFieldValueMapItrCOM Begin { [DispId(2)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// An iterator pointing to the end in the Field Map Value Map.
        /// </summary>
        [DispId(3)]
        ILSDYNAFieldValueMapItrCOM End { [DispId(3)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Represents a Map value container interface for COM type.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9bf27f78-dea9-4ddb-b734-6bc885cacc3a")]
    [ComImport]
    public interface ILSDYNAFieldValueMapItrCOM
    {
        /// <summary>
        /// Key of this element in the Map.
        /// </summary>
        [DispId(1)]
        string Key { [DispId(1)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Name of field value.
        /// </summary>
        [DispId(2)]
        string Name { [DispId(2)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Hyperlink or Tooltip for field.
        /// </summary>
        [DispId(3)]
        string Help { [DispId(3)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Type of Field Value.
        /// </summary>
        [DispId(4)]
        int Type { [DispId(4)]
[MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Value of field.
        /// </summary>
        [DispId(5)]
        object Value { [DispId(5)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// Increments the Map current position to next element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Increment();

        /// <summary>
        /// Checks whether the Iterator is equal to that of the specified iterator.
        /// </summary>
        /// <param name="mapItr">Iterator to compare with current.</param>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsEqual([MarshalAs(UnmanagedType.Interface)] ILSDYNAFieldValueMapItrCOM mapItr);
    }

    /// <summary>
    /// Container for COM Interface keyword.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("19d27ccd-d4a5-41de-bac9-6da3cf29e41d")]
    [ComImport]
    public interface ILSDYNAKeyword : ICommand
    {
        /// <summary>
        /// Denotes the name of the current keyword.
        /// </summary>
        [DispId(100)]
        string Name { [DispId(100)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Denotes the index of the specified keyword in the repository.
        /// </summary>
        [DispId(101)]
        uint Index { [DispId(101)]
[MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Denotes all arguments of the current keyword.
        /// </summary>
        [DispId(1)]
        ILSDYNAKeywordArgumentColl Arguments { [DispId(1)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Denotes all data lines of the current keyword.
        /// </summary>
        [DispId(2)]
        ILSDYNAKeywordDataLineColl DataLines { [DispId(2)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Contains field and value pairs for this keyword.
        /// </summary>
        [DispId(3)]
        ILSDYNAFieldValueMapCOM FieldValueMap { [DispId(3)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Container for COM Interface Keyword Argument.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2f76aeb1-7541-40ed-a6e9-080c5afc0ffa")]
    [ComImport]
    public interface ILSDYNAKeywordArgument
    {
        /// <summary>
        /// Denotes name of argument.
        /// </summary>
        [DispId(1)]
        string Key { [DispId(1)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Value of the argument.
        /// </summary>
        [DispId(2)]
        string Value { [DispId(2)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    /// <summary>
    /// Collection of keyword arguments.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("88f20d86-e868-433e-83c7-77551f0ff48c")]
    [ComImport]
    public interface ILSDYNAKeywordArgumentColl : IEnumerable
    {
        /// <summary>
        /// Upper bound for the indexer. Valid indices run from 0 to Count minus one.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)]
[MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Dispatch id 0 makes this the default member, so late-bound callers can index the
        /// collection directly.
        /// </summary>
        [DispId(0)]
        ILSDYNAKeywordArgument this[[In] uint index] { [DispId(0)]
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Dispatch id -4 is DISPID_NEWENUM. The custom marshaler wraps the native IEnumVARIANT as
        /// an IEnumerator so that foreach works on the collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Enumerator over keyword arguments.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("8b0e062d-39c8-46dc-bed2-710c19b997a7")]
    [ComImport]
    public interface ILSDYNAKeywordArgumentCollEnum
    {
        /// <summary>
        /// Retrieves the keyword argument at the given index.
        /// </summary>
        /// <param name="index">Index of argument to be retrieved.</param>
        /// <param name="pVals">The retrieved argument.</param>
        /// <param name="pcFetched">Number of arguments retrieved.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint index, [MarshalAs(UnmanagedType.Interface), Out] out ILSDYNAKeywordArgument pVals, out uint pcFetched);

        /// <summary>
        /// Skips specified number of arguments.
        /// </summary>
        /// <param name="index">Number of arguments to be skipped.</param>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint index);

        /// <summary>
        /// Resets to begin iterating through arguments.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// Clones a new instance of <see cref="ILSDYNAKeywordArgumentCollEnum" />.
        /// </summary>
        /// <param name="ppEnumCommands">Copy of the enumeration object.</param>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface), Out] out ILSDYNAKeywordArgumentCollEnum ppEnumCommands);
    }
}
