/*
 * Declares the managed view of a dual COM interface for an import manager, so managed code can
 * call the native object through its vtable or late-bound through IDispatch using each member's
 * DispId. The members fall into groups: File and option properties, Import and ImportTraceMapping
 * taking a progress object, paired Can* queries and Model* actions keyed by an unsigned object ID,
 * name-keyed detail and selection members, and getter-only delegate objects. No state is held on
 * the managed side, and every call is forwarded to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid binds the declaration to the native interface ID, and declaration
    /// order fixes the vtable slots, so inserting, removing or reordering members breaks
    /// early-bound calls even if every DispId stays the same.
    /// </summary>
    [Guid("79ef2571-49c2-4e35-a2ca-562498287fec"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAEDTImportManager
    {
        /// <summary>
        /// The getter and setter share DispId 12, as a COM property get/put pair does; the string
        /// crosses as a BSTR both ways, and a null string passes as a null BSTR.
        /// </summary>
        [DispId(12)]
        string File
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// PreserveSig is not set here or on any other member, so a failing HRESULT from the native
        /// side is thrown as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Import([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Refresh();

        /// <summary>
        /// Each Model* action below has a Can* query with the same name suffix and objId parameter;
        /// nothing in this declaration makes calling the query first a precondition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        bool CanModelPCBAsLayers(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        bool CanModelPCBAsBlock(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        bool CanModelSolderballInFullFidelity(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        bool CanModelSolderballAsBlock(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        bool CanModelMCADInFullFidelity(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        bool CanModelMCADAsBlock(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        void ModelPCBAsLayers(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        void ModelPCBAsBlock(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        void ModelSolderballInFullFidelity(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        void ModelSolderballAsBlock(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void ModelMCADInFullFidelity(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void ModelMCADAsBlock(uint objId);

        [DispId(27), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanModelSolderballAsWire(uint objId);

        [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
        void ModelSolderballAsWire(uint objId);

        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanModelSolderballAsCustomBarrel(uint objId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        void ModelSolderballAsCustomBarrel(uint objId);

        /// <summary>
        /// Diameter1 and Diameter2 are plain double get/put pairs; set_BarrelDimensions below takes
        /// two doubles with matching names plus a name string.
        /// </summary>
        [DispId(31)]
        double Diameter1
        {
            [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(31), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(32)]
        double Diameter2
        {
            [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(32), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Getter only, marshaled as an interface pointer, so the collection cannot be replaced
        /// through this member.
        /// </summary>
        [DispId(33)]
        IAnsVARIANTColl HierarchyInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A parameterized put accessor written as a method, because C# cannot declare a named
        /// property that takes arguments; name selects the entry and detail is the int written.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        void set_ImportDetail([In][MarshalAs(UnmanagedType.BStr)] string name, [In] int detail);

        /// <summary>
        /// A parameterized get accessor in the same form, keyed by an unsigned object ID instead of
        /// a name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_SelectedHierarchyName([In] uint activeObj);

        [DispId(36), MethodImpl(MethodImplOptions.InternalCall)]
        void set_BarrelDimensions([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] double diameter1, [In] double diameter2);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        bool CanModelAsPCB(uint objId);

        [DispId(38), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanModelAsBGA(uint objId);

        [DispId(39), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanModelAsMCAD(uint objId);

        [DispId(41), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_FidelityAltered([In][MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(42)]
        string FullFidelityFile
        {
            [DispId(42), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Only a setter is declared, so managed code cannot read the selection back here; the add,
        /// remove and clear members below take single names or nothing instead of a whole
        /// collection.
        /// </summary>
        [DispId(43)]
        IAnsBSTRColl Selection
        {
            [param: MarshalAs(UnmanagedType.Interface), In]
            [DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Each On* member is a getter-only IAnsDelegate, so callers obtain the object from the
        /// native side and cannot assign a replacement through this interface.
        /// </summary>
        [DispId(44)]
        IAnsDelegate OnSelectionChanged
        {
            [DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(45), MethodImpl(MethodImplOptions.InternalCall)]
        void AddItemToSelection([In][MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(46), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveItemFromSelection([In][MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        void ClearSelection();

        [DispId(48)]
        IAnsDelegate OnItemSelected
        {
            [DispId(48), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(49)]
        IAnsDelegate OnItemUnselected
        {
            [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(50)]
        IAnsDelegate OnSelectionCleared
        {
            [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes a string collection and an unsigned-int collection, where set_ImportDetail takes
        /// one string and one signed int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        void set_ImportDetailBulk([In][MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl bstrColl, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl uintColl);

        [DispId(52)]
        IAnsDelegate OnFullFidelityGenerated
        {
            [DispId(52), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        void ImportTraceMapping([In][MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

        [DispId(54)]
        IAnsDelegate OnFidelityChanged
        {
            [DispId(54), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ImportMaterials, GroupComponents and ImportPackageDetail are bool get/put pairs; with no
        /// MarshalAs attribute, COM interop marshals each bool as a VARIANT_BOOL.
        /// </summary>
        [DispId(55)]
        bool ImportMaterials
        {
            [DispId(55), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
            [param: In]
            set;
        }

        [DispId(56)]
        bool GroupComponents
        {
            [DispId(56), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
            [param: In]
            set;
        }

        [DispId(57)]
        bool ImportPackageDetail
        {
            [DispId(57), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is the last declared member, so new members go after it to keep existing vtable
        /// slots where native callers expect them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(58)]
        void UpdateModelDirectory([In][MarshalAs(UnmanagedType.BStr)] string bsModelDirectory);
    }
}
