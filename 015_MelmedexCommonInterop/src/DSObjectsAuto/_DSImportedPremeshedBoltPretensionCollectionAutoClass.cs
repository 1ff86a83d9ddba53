/*
 * Declares a managed wrapper for a COM class in which every member is extern with InternalCall, so
 * no member has a managed body and each call is routed by the runtime through COM interop to the
 * native object. The class implements three interfaces at once. Through them it offers column and
 * row access in worksheet style, visible and selected row sets, Promote and Create operations on a
 * set of rows, and the name, tag, image, comment and figure members. Creating an instance with new
 * activates the COM class by the GUID below. Strings cross as BSTRs, object values as VARIANTs,
 * and collections as COM interface pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {

    /// <summary>
    /// ComImport together with Guid marks this as an imported COM class activated by that CLSID.
    /// TypeLibType 2 is the FCanCreate flag, and ClassInterface 0 is ClassInterfaceType.None, so no
    /// automatic class interface is generated.
    /// </summary>
    [ComImport()]
    [Guid("e9877eeb-8527-4701-b226-aa5e51832ee8")]
    [TypeLibType((short)2)]
    [ClassInterface((short)0)]
    public class _DSImportedPremeshedBoltPretensionCollectionAutoClass : IDSImportedPremeshedBoltPretensionCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto {
        /// <summary>
        /// DispId fixes the dispatch identifier used for late-bound IDispatch calls, and the getter
        /// repeats the property's value. Members without DispId are reached only through
        /// early-bound interface calls.
        /// </summary>
        [DispId(20000)]
        public virtual extern int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20000)]get;  }

        /// <summary>
        /// The column index passes unchanged to the COM object, with no managed bounds check, and
        /// the returned BSTR is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        public virtual extern int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20001)]get;  }

        /// <summary>
        /// The row comes back as IDSWorksheetRowDataAuto, the same interface that
        /// _DSImportedRigidRemoteConnectorClass implements, so its per-column members apply to the
        /// result.
        /// </summary>
        [DispId(20002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The option name crosses as a BSTR, and the bool result uses the default COM mapping,
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        public virtual extern int PrimaryPromoteOrCreateOptionIndex {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int NumberOfVisibleRows {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Converting a visible-row index to a global one happens entirely in the COM object, and
        /// the managed side adds no range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// Both accessors exchange an IAnsIntColl interface pointer. Whether the setter keeps that
        /// collection or copies it is decided by the COM object.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Promote and Create have identical signatures: a row collection plus two int arguments,
        /// returning an IAnsIDispColl of dispatch objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Check([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// vtVal is marshaled as a VARIANT, so any value the interop layer can box into a VARIANT
        /// may be passed for the given column across all rows in piRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// AddSelectedActiveRow and RemoveSelectedActiveRow change the selection one row at a time,
        /// while the SelectedActiveRows setter and UpdateSelectedActiveRows work on whole
        /// collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// These two parameters carry no In attribute, but interface pointers passed by value
        /// default to in, so they marshal the same way as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        public virtual extern bool FilterFromGraphicsSelection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so managed code can assign this collection but cannot read it
        /// back through this property.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();

        /// <summary>
        /// sortType is a raw int with no enum type attached, so its accepted values are defined
        /// solely by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// DispIds fall into three bands: 1 to 7 for the basic object members, 10002 to 10006 for
        /// tags, and 30001 to 30007 for images, comments, figures and suppression.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern int Class {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The IDispatch pointer is surfaced as object, so callers cast it to a known interface or
        /// call it late-bound.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State is typed with the eObjectState enum, so the integer from COM is read directly as
        /// that enum.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they form one indexed property,
        /// exposed here as a pair of methods taking a uint index.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The tag is compared inside the COM object, so any case or whitespace rules are its own.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Images, Comments and Figures return IDispatch collections as object, alongside the
        /// AddImage, AddComment and AddFigure methods, which return a new item the same way.
        /// </summary>
        [DispId(30005)]
        public virtual extern object Images {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(30006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        [DispId(30001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(30002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(30003)]
        public virtual extern object Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(30004)]
        public virtual extern object Figures {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The same DispId on both accessors makes the getter and setter one dispatch property.
        /// </summary>
        [DispId(30007)]
        public virtual extern bool Suppressed {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            [param: In]
            set;
        }

    }

}
