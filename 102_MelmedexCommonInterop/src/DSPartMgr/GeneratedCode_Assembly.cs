/*
 * Declares the managed views of the part manager's COM interfaces for assemblies, attributes,
 * components and component definitions, plus their collections, so .NET code can call the native
 * library through runtime-generated wrappers. Each collection exposes Count, a default indexer and
 * an enumerator that a custom marshaler adapts, so foreach works over the native items. Components
 * lead to their definition, parent and subcomponents, and definitions lead back to their
 * instances, which lets callers walk the tree both ways. Member order inside each interface fixes
 * the vtable slots the native side expects, so members must not be reordered, inserted or removed.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface: early-bound calls go through the vtable in declaration order, while the
    /// DispIds serve late-bound IDispatch callers. The GUID must equal the native IID, or casting a
    /// COM object to this interface fails.
    /// </summary>
    [ComImport, Guid("04e1fb62-7c6d-4239-b5a0-3067741b85b4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmAssemblyColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound clients. The index is a
        /// uint, so a negative position cannot even be expressed.
        /// </summary>
        [DispId(0)]
        IPmAssembly this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enumerator id: the native side hands back an IEnumVARIANT,
        /// and the custom marshaler wraps it as an IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator, so foreach on this interface type reaches this COM slot.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmAssembly piAsm);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    [ComImport, Guid("8ee36a3d-4f63-46bd-97e1-2995f4c79cc5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmAttribute
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// UnmanagedType.Struct marshals the value as a VARIANT, so the object received is a boxed
        /// number, a string or a COM object depending on the VARIANT's content.
        /// </summary>
        [DispId(2)]
        object Value { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(3)]
        eAttributeType Type { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        uint TopoId { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// XML travels as an IDispatch pointer, so the getter yields a late-bound object that needs
        /// dynamic or reflection calls to use.
        /// </summary>
        [DispId(9)]
        object XML { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// Typed accessors next to the VARIANT-based Value. Boolean and IsPersistent are declared
        /// as int, so no bool marshaling applies and callers handle the raw integer.
        /// </summary>
        [DispId(10)]
        double Double { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        [DispId(11)]
        int Integer { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        [DispId(12)]
        int Boolean { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        [DispId(13)]
        string String { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(15)]
        int IsPersistent { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        /// <summary>
        /// The three collection-valued accessors carry whole lists of unsigned ints, doubles or
        /// BSTR strings as COM collection interfaces rather than arrays.
        /// </summary>
        [DispId(0x10)]
        IAnsUINTColl UINTColl { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x11)]
        IAnsDoubleColl DoubleColl { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x12)]
        IAnsBSTRColl BSTRColl { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x13)]
        string XMLString { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Copy is declared as a property getter, so merely reading it, including a debugger
        /// evaluating it, issues the native call.
        /// </summary>
        [DispId(20)]
        IPmAttribute Copy { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x15)]
        eEntityState EntityState { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        [DispId(0x16)]
        uint Id { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, Guid("88a46897-cf3d-468c-a449-c9b15391275a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmAttributeColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0)]
        IPmAttribute this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmAttribute piParam);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmAttribute piAttrib);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    [ComImport, Guid("a43be98b-be38-44b3-b0f1-4c171df5db82"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmAttributeCreator
    {
        /// <summary>
        /// The kind is passed as ePMAttributeType, an enum type separate from the eAttributeType
        /// that IPmAttribute.Type reports, so values of one cannot be used as the other without an
        /// explicit cast.
        /// </summary>
        [DispId(1), 
            MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
            IPmAttribute CreatePMAttribute([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string attributeName, [In] uint topoId);
    }

    [ComImport, Guid("f12a5107-03b4-4290-b06f-25c6429d4e23"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmCompDef
    {
        /// <summary>
        /// Instances and NumberInstances let callers go from a definition back to its component
        /// instances.
        /// </summary>
        [DispId(1)]
        IPmComponentColl Instances { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        uint NumberInstances { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9b2b1db5-a56f-490b-b8c8-e24169820ada")]
    public interface IPmCompDefColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0)]
        IPmCompDef this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Add is the only mutator declared here, after the enumerator slot, so definitions cannot
        /// be removed or cleared through this collection.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmCompDef piParam);
    }

    [ComImport, Guid("8669539e-a4f2-4561-85be-b8757c6cff02"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmComponent
    {
        [DispId(1)]
        uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        IPmCompDef Definition { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IPmComponent Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IPmComponentColl SubComponents { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// IsAssembly and IsMarked are int rather than bool, so a C# bool must be converted
        /// explicitly before it is assigned to IsMarked.
        /// </summary>
        [DispId(6)]
        int IsAssembly { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Owner comes back as a late-bound IDispatch object with no static type here.
        /// </summary>
        [DispId(7)]
        object Owner { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(8)]
        IAnsTransform Transform { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(9)]
        IPmParameterColl Parameters { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(10)]
        int IsMarked { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] set; }
        /// <summary>
        /// The flag is an int, so a bool argument needs an explicit conversion.
        /// </summary>
        [DispId(11), 
            MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
            IPmComponentColl GetSubComponents([In] int bUseMarks);
        /// <summary>
        /// Declared as a get_ method because C# cannot declare a property that takes arguments. It
        /// returns ids as an IAnsUINTColl rather than component objects.
        /// </summary>
        [DispId(12), 
            MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
            IAnsUINTColl get_SubComponentIds([In] int recursive);
        /// <summary>
        /// Takes an eEntityState alongside the recursion flag. The 2 suffix keeps it apart from the
        /// parameterless SubComponents property.
        /// </summary>
        [DispId(13), 
            MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
            IPmComponentColl get_SubComponents2([In] int bRecursive, [In] eEntityState eState);
    }

    [ComImport, Guid("45c4478e-6d87-409b-9d0c-09e98cacae54"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmComponentColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0)]
        IPmComponent this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmComponent piParam);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmComponent piAttrib);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
