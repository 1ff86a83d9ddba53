/*
 * Binds six creatable COM classes to .NET so managed code can instantiate and call them: a
 * worksheet controller, its cell data, its initial layout, per-column settings, a three-coordinate
 * point and a collection of such points. Every member is an extern InternalCall with no managed
 * body, so the runtime forwards each call to the COM object created from the class's Guid. The
 * classes connect only through interface-typed members: the controller's Data yields
 * IAnsWorksheetData, the initial data's ColumnData yields IAnsWorksheetColumnData, column settings
 * hand out IAnsVARIANTColl dropdown lists, and the point collection stores and returns IAnsXYZ
 * items. Strings cross as BSTRs and untyped values as VARIANTs.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
    /// <summary>
    /// ComImport with this Guid makes new _AnsWorksheetColumnDataClass() create the COM object
    /// registered under that CLSID. ClassInterfaceType.None means no class interface is generated,
    /// so callers work through IAnsWorksheetColumnData.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5bffe3f3-3007-416e-a5b3-4ba7a7ba9fff")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsWorksheetColumnDataClass : IAnsWorksheetColumnData
    {
        /// <summary>
        /// Each get_/set_ pair shares one DispId because together they form a single COM property
        /// indexed by column. C# cannot declare indexed named properties, so the two accessors
        /// appear as separate methods.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        
        public virtual extern string get_Header([In] int column);
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_Header([In] int column, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern _eAnsWorksheetColumnTypes get_Type([In] int column);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_Type([In] int column, [In] _eAnsWorksheetColumnTypes newVal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern _eWorksheetColumnItems get_TextAlignment([In] int column);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_TextAlignment([In] int column, [In] _eWorksheetColumnItems newVal);

        /// <summary>
        /// The dropdown list is exchanged as a COM interface pointer to an IAnsVARIANTColl rather
        /// than as a VARIANT array.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        
        public virtual extern IAnsVARIANTColl get_DropdownItems([In] int column);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_DropdownItems([In] int column, [In][MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
    }

    /// <summary>
    /// Four controller properties (StringTable, ImageList, Disable, AutoRowIncrement) declare only
    /// a setter, so values assigned to them cannot be read back through this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("fcf8e0ee-160c-4c6b-a09c-b6011e31fd35")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsWorksheetControllerClass : IAnsWorksheetController
    {
        /// <summary>
        /// Both arguments are marshaled as IDispatch, so each object passed must be COM-visible and
        /// support late binding.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IDispatch)] object pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] object pDispValCtrl);

        /// <summary>
        /// StringTable and ImageList accept arbitrary objects passed as IDispatch pointers; what
        /// shape those objects must have is decided on the COM side.
        /// </summary>
        [DispId(2)]
        public virtual extern object StringTable
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void HandleContextMenu([In] _eWorksheetItems item);

        [DispId(4)]
        public virtual extern object ImageList
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(5)]
        public virtual extern bool Disable
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Data is the only controller property with both accessors; it exchanges the cell grid as
        /// IAnsWorksheetData, the interface that _AnsWorksheetDataClass implements.
        /// </summary>
        [DispId(6)]
        public virtual extern IAnsWorksheetData Data
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(7)]
        public virtual extern bool AutoRowIncrement
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// CanDoItem is read-only on the controller, while _AnsWorksheetInitialDataClass exposes
        /// the same item-keyed flag with a setter; both key on _eWorksheetItems, which
        /// HandleContextMenu and HandleContextSubmenu also take.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern bool get_CanDoItem([In] _eWorksheetItems item);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void HandleContextSubmenu([In] _eWorksheetItems item, [In][MarshalAs(UnmanagedType.BStr)] string bsVal);
    }

    /// <summary>
    /// Rows and Columns are read-only here, so the grid's dimensions cannot be changed through this
    /// class; _AnsWorksheetInitialDataClass declares same-named properties that also have setters.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("762f0777-6eb1-4175-a875-ba13aed3cce2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsWorksheetDataClass : IAnsWorksheetData
    {
        [DispId(1)]
        public virtual extern int Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern int Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals the cell as a VARIANT, so a cell can hold any
        /// VARIANT-compatible value, and the runtime converts it in both directions.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Cell([In] int row, [In] int col);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_Cell([In] int row, [In] int col, [In][MarshalAs(UnmanagedType.Struct)] object vData);

        /// <summary>
        /// IsValid is a per-cell boolean addressed by the same row and column pair as Cell.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern bool get_IsValid([In] int row, [In] int col);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_IsValid([In] int row, [In] int col, [In] bool newVal);
    }

    /// <summary>
    /// Every property on this class has both a getter and a setter, unlike the read-only Rows and
    /// Columns of _AnsWorksheetDataClass.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("84fe50f4-b513-48bb-a33e-9a3993e7b59b")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsWorksheetInitialDataClass : IAnsWorksheetInitialData
    {
        [DispId(1)]
        public virtual extern int Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern int Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern int FixedRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern int FixedColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// ColumnData links the initial layout to a per-column settings object and is passed as an
        /// interface pointer in both directions.
        /// </summary>
        [DispId(5)]
        public virtual extern IAnsWorksheetColumnData ColumnData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// CanDoItem is writable here, keyed by _eWorksheetItems.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern bool get_CanDoItem([In] _eWorksheetItems item);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void set_CanDoItem([In] _eWorksheetItems item, [In] bool newVal);
    }

    /// <summary>
    /// X, Y and Z are read and written one at a time through separate dispatch ids, while
    /// GetAsArray and PutAsArray move all three values in a single call.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c86b2798-eb6e-4ac0-933a-21ef64174422")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsXYZClass : IAnsXYZ
    {
        [DispId(1)]
        public virtual extern double X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        public virtual extern double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(3)]
        public virtual extern double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The array is marshaled as a native pointer with SizeConst 3, so callers should supply a
        /// double array of length three. Because double is blittable, the runtime pins the array
        /// and passes its memory directly, which is how values written by the COM side reach the
        /// caller without an [Out] attribute.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);

        /// <summary>
        /// PutAsArray uses the same fixed three-element layout to send values to the COM object.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);
    }

    /// <summary>
    /// Implementing IEnumerable lets C# foreach walk the collection; GetEnumerator's custom
    /// marshaler wraps the COM IEnumVARIANT enumerator as a .NET IEnumerator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5b34e8b8-0cfc-440e-8043-63418b57958c")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _AnsXYZCollClass : IAnsXYZColl, IEnumerable
    {
        /// <summary>
        /// Count and the indexer both use uint, so a negative index cannot be passed from managed
        /// code; the valid index range is enforced by the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which marks this indexer as the COM default member, so
        /// late-bound callers can index the collection directly.
        /// </summary>
        [DispId(0)]
        public virtual extern IAnsXYZ this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, the standard id that COM clients query to obtain an
        /// enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Add takes any IAnsXYZ implementation, such as an _AnsXYZClass instance, passed as an
        /// interface pointer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);

        /// <summary>
        /// Clear is the only removal member; no single-item remove is declared.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
}
