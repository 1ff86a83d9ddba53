/*
 * Declares the dual COM interface of a collection of IFEBarProperties records. It offers a count,
 * lookup by position or by int id, a position search, and adding, removing and clearing records.
 * Two members return new collections: a filter to records equal to a given one, and a grouped
 * view. CopyContentsFrom fills this collection from another and takes two unit-system codes.
 * Records and collections move as typed interface pointers. Declaration order fixes the vtable
 * slots and must be kept.
 */
namespace Melmedex.Common.Interop.FEControllerObjects {
    /// <summary>
    /// DispatchInterface IFEBarPropertiesSet
    /// </summary>
    [System.Runtime.InteropServices.Guid("9a56281f-f6a6-4008-bc33-472b6e3e0622")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImport()]
    public interface IFEBarPropertiesSet {
        /// <summary>
        /// This has a get_ prefix but no setter, so it is an ordinary method. It returns another
        /// IFEBarPropertiesSet, so its Count and items can be read directly from the result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEBarPropertiesSet get_AllEqualTo([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// Count is read-only and returned as an int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int Count { [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// This takes a position, unlike get_ItemById, which takes an id. The result is wrapped as
        /// an IFEBarProperties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEBarProperties get_Item([System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// This looks a record up by int id rather than by position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEBarProperties get_ItemById([System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// It returns the position of the given record as an int. The argument is passed as an
        /// IFEBarProperties pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_IndexOf([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// Grouped is read-only and returns a separate IFEBarPropertiesSet.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        IFEBarPropertiesSet Grouped { [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get; }

        /// <summary>
        /// The record is passed as an IFEBarProperties interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

        /// <summary>
        /// Clear takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// This has the same signature as get_ItemById but its own DispId, 9, so the two are
        /// distinct native entries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFEBarProperties GetBarPropertiesObj([System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// lMasterUnitSystem and lUnitSystem are plain int codes passed by value. barIn is passed
        /// by reference. barOut is an out parameter, so the caller's variable is assigned from what
        /// the native side writes and need not be set beforehand.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CopyContentsFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFEBarPropertiesSet pIFEBarPropertiesSet, [System.Runtime.InteropServices.In] int lMasterUnitSystem, [System.Runtime.InteropServices.In] int lUnitSystem, [System.Runtime.InteropServices.In] ref int barIn, out int barOut);

        /// <summary>
        /// This removes a record by position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// This removes a record by int id, matching get_ItemById in the kind of key it takes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.In] int lId);

    }
}
