/*
 * Declares managed wrappers for five creatable COM classes: a material collection, a model, a
 * model's property view, a model collection and a property collection. Each class carries a CLSID
 * in its Guid attribute, so constructing it with new asks COM to create that object. Every member
 * is an extern InternalCall that the runtime forwards to the COM object through the interface the
 * class implements, and no managed code runs. The collections hand out IMaterial, IModel and
 * IProperty interface pointers, and three classes also let an ILibrary be read and assigned
 * through a Library property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// FCanCreate marks the coclass as creatable, and ClassInterfaceType.None stops a class
    /// interface being generated, so COM clients see these members through IMaterials and
    /// ITemplatedCollection instead.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ba98d9a2-a705-45a1-b061-2d904586c3fd")]
    public class _MaterialsClass : Object, IMaterials, ITemplatedCollection
    {
        #region implementation IMaterials

        /// <summary>
        /// Count here is unsigned, as are the indexes of get_Item and Insert below, while IModels
        /// and IModelProperties use int, so loop counters need a cast when code moves between the
        /// two kinds of collection.
        /// </summary>
        [DispId(1)]
        public extern virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual void Clear();

        /// <summary>
        /// get_Item is the accessor form of an indexed Item property, and its result comes back as
        /// a COM interface pointer that the marshaler wraps for managed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IMaterial get_Item(uint Index);

        /// <summary>
        /// LastItem is read-only and is fetched from the COM object on each access rather than
        /// cached on the managed side.
        /// </summary>
        [DispId(4)]
        public extern virtual IMaterial LastItem
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Add and Remove pass the material as an interface pointer, so the COM side receives the
        /// same object reference and not a copy of its data.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual void Add([MarshalAs(UnmanagedType.Interface)] IMaterial newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.Interface)] IMaterial newVal);

        [DispId(7)]
        public extern virtual ILibrary Library
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The setter takes the library as an in-only interface pointer, so nothing is
            // marshaled back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// MatchItem takes a material to compare and a vbMatchName flag, and the COM object decides
        /// what counts as a match before returning the found item as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IMaterial MatchItem([In, MarshalAs(UnmanagedType.Interface)] IMaterial pIMatl, [In] bool vbMatchName);

        /// <summary>
        /// Insert uses the same unsigned index type as get_Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public extern virtual void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IMaterial pVal);

        #endregion
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("cc1a27e7-bf36-4456-8d81-9137da59b4c5")]
    public class _ModelClass : Object, IModel
    {
        #region implementation IModel

        /// <summary>
        /// Name crosses as a BSTR in both directions, and the marshaler converts the returned BSTR
        /// into a managed string and frees it.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Material and MaterialName below are separate dispatch members, each with its own getter
        /// and setter.
        /// </summary>
        [DispId(2)]
        public extern virtual IMaterial Material
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// addProperty takes only a property name as a BSTR and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public extern virtual void addProperty([In, MarshalAs(UnmanagedType.BStr)] string bstrPropName);

        [DispId(4)]
        public extern virtual string MaterialName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(5)]
        public extern virtual ILibrary Library
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// ID has only a getter, so managed code can read it but never assign it.
        /// </summary>
        [DispId(6)]
        public extern virtual int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        #endregion
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("a6ec6ce1-e0ca-4f11-b418-d36e2f8365e4")]
    public class _ModelPropertiesClass : Object, IModelProperties
    {
        #region implementation IModelProperties

        /// <summary>
        /// Count pairs with get_Item, which returns IProperty objects, and NameCount pairs with
        /// get_NameItem, which returns name strings, so each index should be bounded by its own
        /// count.
        /// </summary>
        [DispId(1)]
        public extern virtual int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IProperty get_Item(int Index);

        [DispId(3)]
        public extern virtual int NameCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
        }

        /// <summary>
        /// The returned BSTR is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_NameItem(int Index);

        #endregion
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3af6aba1-ea31-441d-b569-7a5482880bbd")]
    public class _ModelsClass : Object, IModels
    {
        #region implementation IModels

        [DispId(1)]
        public extern virtual int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IModel get_Item(int Index);

        /// <summary>
        /// LastItem is read-only here, and IModels declares no Add, Remove or Clear.
        /// </summary>
        [DispId(3)]
        public extern virtual IModel LastItem
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        public extern virtual ILibrary Library
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        #endregion
    }

    /// <summary>
    /// The shape matches the material collection, with IProperty in place of IMaterial, unsigned
    /// Count and indexes, and ITemplatedCollection also implemented.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("080f58ac-1655-4335-b8b5-575768ef6cf6")]
    public class _PropertiesClass : Object, IProperties, ITemplatedCollection
    {
        #region implementation IProperties

        [DispId(1)]
        public extern virtual uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public extern virtual void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IProperty get_Item(uint Index);

        [DispId(4)]
        public extern virtual IProperty LastItem
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public extern virtual void Add([MarshalAs(UnmanagedType.Interface)] IProperty newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.Interface)] IProperty newVal);

        /// <summary>
        /// Insert takes the unsigned position first and then the property as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public extern virtual void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] IProperty pVal);

        #endregion
    }
}
