/*
 * Declares COM interop interfaces through which .NET code calls into an unmanaged part-manager
 * component: two named-selection collections, a named-selection container, a parameter and a
 * parameter collection. Each one is ComImport and dual, so the runtime builds the call stubs from
 * these declarations, and callers can bind either through the vtable or through IDispatch by
 * DispId. The container hands out IPmNamedSelectionCollCOM collections, and IPmParameterColl hands
 * out IPmParameter objects, which are then read and set through their properties. Strings cross
 * the boundary as BSTR and object-typed values as VARIANT.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the IID the unmanaged component answers to, or the cast to this
    /// interface fails at QueryInterface. Member declaration order fixes the vtable slots, so
    /// members here must not be reordered, inserted or removed.
    /// </summary>
    [Guid("35a97f49-09a6-4179-bdb4-6fd33b3c0854"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelectionColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// DispId 0 is DISPID_VALUE, the default member, which is why it is exposed as the indexer;
        /// the unsigned index is passed through as given, with no bounds check on the managed side.
        /// </summary>
        [DispId(0)]
        IPmNamedSelection this[[In] uint uiNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the IEnumVARIANT returned by the
        /// component in a managed IEnumerator so foreach works. The new modifier hides the
        /// inherited IEnumerable.GetEnumerator so that this COM slot is the one declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// This collection offers Add and Find by name but no Remove or Clear, whereas
        /// IPmNamedSelectionCollCOM below offers Add, Remove and Clear but no Find.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IPmNamedSelection piNewVal);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmNamedSelection Find([MarshalAs(UnmanagedType.BStr), In] string bsSelName);
    }

    /// <summary>
    /// This interface has its own IID and vtable, and its items are IPmNamedSelectionCOM, so it is
    /// not interchangeable with IPmNamedSelectionColl even where member names and DispIds match.
    /// </summary>
    [Guid("38745e70-9611-4cb5-ac0a-201f84f7f087"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPmNamedSelectionCollCOM : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        IPmNamedSelectionCOM this[[In] uint uiNum] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; }
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IPmNamedSelectionCOM piSel);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface), In] IPmNamedSelectionCOM piSel);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// The container is not itself enumerable; the full set is read through NamedSelections, and
    /// GetNamedSelectionsFromTopoId returns, as a collection, the selections tied to one topology
    /// id.
    /// </summary>
    [Guid("e99cdbd1-8e9d-4e83-a967-6deddd0a312c"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPmNamedSelectionContainerCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmNamedSelectionCOM CreateOrAddTopoIdToNamedSelection([MarshalAs(UnmanagedType.BStr)] string bsName, uint uiTopoId);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void ModifyName([MarshalAs(UnmanagedType.BStr)] string bsOldName, [MarshalAs(UnmanagedType.BStr)] string bsNewName);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        IPmNamedSelectionCOM GetNamedSelectionFromName([MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmNamedSelectionCollCOM GetNamedSelectionsFromTopoId([In] uint uiTopoId);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveNamedSelectionFromName([MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// DispId 8 is skipped between NamedSelections (7) and RemoveTopoIdFromNamedSelection (9),
        /// so late-bound callers must use the numbers exactly as declared rather than assume they
        /// run consecutively.
        /// </summary>
        [DispId(7)]
        IPmNamedSelectionCollCOM NamedSelections { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void RemoveTopoIdFromNamedSelection([MarshalAs(UnmanagedType.BStr)] string bsName, uint uiTopoId);
    }

    [Guid("3d02b52f-30a2-4edc-ac70-eebd68bc5eba"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPmParameter
    {
        /// <summary>
        /// Name declares its setter before its getter; accessor order also fixes vtable slots, so
        /// it must stay as written.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so Value, MaxValue and
        /// MinValue carry boxed numbers, strings or other VARIANT-compatible values.
        /// </summary>
        [DispId(2)]
        object Value { [return: MarshalAs(UnmanagedType.Struct)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: MarshalAs(UnmanagedType.Struct), In] set; }

        [DispId(3)]
        object MaxValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        [DispId(4)]
        object MinValue { [return: MarshalAs(UnmanagedType.Struct)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: MarshalAs(UnmanagedType.Struct), In] set; }

        [DispId(5)]
        Melmedex.Common.Interop.DSPartMgrTypes.eParameterType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        /// <summary>
        /// IsModified and AllowEdit are declared as int rather than bool, so callers see the raw
        /// integer the component returns, with no conversion to bool.
        /// </summary>
        [DispId(6)]
        int IsModified { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        int AllowEdit { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }

        [DispId(8)]
        Melmedex.Common.Interop.DSPartMgrTypes.eEntityState EntityState { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        /// <summary>
        /// As with Name, the setter of Id is declared before the getter, and that order belongs to
        /// the vtable layout.
        /// </summary>
        [DispId(9)]
        uint Id { [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("99418a31-aa0d-4513-8a0d-1e1472e5cffd"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IPmParameterColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        IPmParameter this[[In] uint uiNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IPmParameter piParam);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Interface), In] IPmParameter piParam);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// get_Parameter is declared as an ordinary method with DispId 5, not as a property, so it
        /// is called with the name as an argument; it gives lookup by name alongside the numeric
        /// indexer.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmParameter get_Parameter([MarshalAs(UnmanagedType.BStr), In] string bsName);
    }
}
