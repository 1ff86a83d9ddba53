/*
 * Declares creatable COM classes that let managed code create and call the COM objects registered
 * under the class ids in their Guid attributes, covering data-grid sort and event arguments, data
 * objects and their file lists, dispatch property access, drag-and-drop, and drop-down event
 * arguments. Each class is an empty shell: every member is extern and marked as a runtime internal
 * call, so the CLR forwards each call to the COM object through the interface the member
 * implements, and the MarshalAs attributes decide whether values cross as interface pointers,
 * VARIANTs or BSTRs. The event-argument classes split access across two interfaces: the public
 * interface offers getters to readers, and an IUO interface, implemented explicitly, holds the
 * matching setters used to fill the object. The classes also hand out each other's interfaces, for
 * example drag-drop arguments expose a data object and a drag-drop helper, and a data object
 * exposes a files collection.
 */
namespace Melmedex.Common.Interop.WBControls
{

    /// <summary>
    /// ComImport plus the Guid means `new _WBDataGridCtrlEventArgsClass()` asks COM to create the
    /// object registered under that class id, and construction throws a COMException if no such
    /// class is registered. ClassInterfaceType.None exposes no class interface of its own, so calls
    /// travel only through IWBDataGridCtrlEventArgs and IWBDataGridCtrlEventArgsIUO. Readers get
    /// the three helpers from the first interface, and whoever fills the object uses the setters of
    /// the second.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("d4f0096c-e266-4112-ad05-6569d5e33728")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDataGridCtrlEventArgsClass : IWBDataGridCtrlEventArgs, IWBDataGridCtrlEventArgsIUO
    {
        /// <summary>
        /// Read side of the cell the grid event concerns. The public getter has no matching setter
        /// in this class, so anyone holding the class or IWBDataGridCtrlEventArgs can read the cell
        /// but cannot replace it.
        /// </summary>
        public virtual extern IWBCell Cell
        {
            // InternalCall with MethodCodeType.Runtime means the runtime supplies the body and
            // forwards the call to the COM object. MarshalAs Interface brings the result back as a
            // COM interface pointer wrapped for managed use, and a null pointer arrives as null.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Gives readers the cancel helper attached to this event. As with Cell, it is read-only
        /// here and can only be written through the IUO setter further down.
        /// </summary>
        public virtual extern IWBCancelHelper CancelHelper
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the sort helper interface, whose COM class _WBDataGridCtrlSortHelperClass
        /// appears below with its two cells and its writable SortedValue.
        /// </summary>
        public virtual extern IWBDataGridCtrlSortHelper DataGridCtrlSortHelper
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Explicit implementation, so this setter can only be reached after casting the object to
        /// IWBDataGridCtrlEventArgsIUO. A plain reference to the class, or to the public interface,
        /// sees Cell as get-only.
        /// </summary>
        extern IWBCell WBControls.IWBDataGridCtrlEventArgsIUO.Cell
        {
            // In marks the argument as flowing into the COM object only, so nothing is copied back
            // to the caller when the call returns.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Write side of CancelHelper. It can only be reached through an
        /// IWBDataGridCtrlEventArgsIUO reference, so readers of the event cannot swap the helper.
        /// </summary>
        extern IWBCancelHelper WBControls.IWBDataGridCtrlEventArgsIUO.CancelHelper
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Write side of DataGridCtrlSortHelper. Like the other two IUO setters, it passes the
        /// value as an in-only interface pointer.
        /// </summary>
        extern IWBDataGridCtrlSortHelper WBControls.IWBDataGridCtrlEventArgsIUO.DataGridCtrlSortHelper
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDataGridCtrlSortHelper. It exposes two read-only cells and one
    /// read-write short, and it is the object type returned by the event arguments'
    /// DataGridCtrlSortHelper.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("787ff6d2-8f10-4bab-b35e-2df67700322c")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDataGridCtrlSortHelperClass : IWBDataGridCtrlSortHelper
    {
        /// <summary>
        /// DispId 1 sits on both the property and its getter, so late-bound callers resolve the
        /// same member id whichever one they look up.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBCell Cell1
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Second cell of the pair. It has its own DispId 2 and, like Cell1, no setter, so the pair
        /// can be read through this class but not changed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern IWBCell Cell2
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This is the only member of the class with a setter, so a caller can hand a short back to
        /// the COM object while Cell1 and Cell2 stay fixed. The getter and setter share DispId 3,
        /// which makes them the get and put halves of one dispatch member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern short SortedValue
        {
            // No MarshalAs is needed: a short crosses as a plain 16-bit integer returned by value.
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;

            // Marked In because the new value only travels into the COM object.
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDataObject. It holds data keyed by a format number: SetData
    /// stores, GetFormat asks whether a format is present, GetData reads, Clear empties, and Files
    /// returns the attached file list.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("cbd03d52-a913-4319-b5f8-d7bd7df1a891")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDataObjectClass : IWBDataObject
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so the caller learns of a failure only through
        /// an exception raised from the COM error result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// The format arrives as a short, but the result is a VARIANT (UnmanagedType.Struct). The
        /// caller therefore gets an object whose runtime type depends on what the COM object
        /// stored, for example a string for a BSTR, and must cast it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetData([global::System.Runtime.InteropServices.In()] short sFormat);
        /// <summary>
        /// Returns a bool, which COM interop marshals by default as VARIANT_BOOL, mapping 0 to
        /// false and any nonzero value to true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool GetFormat([global::System.Runtime.InteropServices.In()] short sFormat);
        /// <summary>
        /// Unlike GetData and GetFormat, both the value and the format are VARIANTs here. A short
        /// format passed from C# is boxed into a VT_I2 variant, and a null argument reaches the COM
        /// object as VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetData([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vFormat);
        /// <summary>
        /// Read-only access to the files collection. Its COM class, _WBDataObjectFilesClass,
        /// follows, and callers add or remove names through it rather than through this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern IWBDataObjectFiles Files
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDataObjectFiles. It is a string collection with a default
    /// indexer, a count, add, clear, remove and an enumerator. It also implements IEnumerable, so
    /// C# foreach works on it directly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("cc6732df-588b-4f7a-abaa-8db5e89484bf")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDataObjectFilesClass : IWBDataObjectFiles, global::System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId 0 is the standard default member, so late-bound callers can index the collection
        /// without naming the property. The valid index range is defined by the COM object, not by
        /// this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0)]
        public virtual extern string this[[global::System.Runtime.InteropServices.In()] int lIndex]
        {
            // The BSTR result is converted into a managed string, and the marshaler releases the
            // unmanaged BSTR after copying.
            [global::System.Runtime.InteropServices.DispId(0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Number of entries, returned as a 32-bit int. It is the same integer type the indexer
        /// takes, so a loop can run from the count without conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The filename crosses as a BSTR, while the index is a VARIANT. The caller may therefore
        /// pass an int, another value, or null (VT_EMPTY), and how each kind is placed in the list
        /// is up to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilename, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vIndex);

        /// <summary>
        /// Empties the file list only. The data held in the owning IWBDataObject has its own Clear.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// The index is taken as a VARIANT, like the one Add takes, rather than as the int the
        /// indexer uses, so the same kinds of value accepted by Add can be passed here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vIndex);

        /// <summary>
        /// DispId -4 is the standard COM id for the _NewEnum member.
        /// EnumeratorToEnumVariantMarshaler wraps the IEnumVARIANT returned by the COM object in a
        /// managed IEnumerator, so each item comes out of foreach as an object. The
        /// CustomMarshalers assembly named in MarshalType must load at run time, or the call fails.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(-4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// A second creatable COM class with its own class id that implements the same IWBDataObject,
    /// with the same five members and DispIds 1 to 5 as _WBDataObjectClass. Either instance can go
    /// wherever IWBDataObject is expected, and which COM object is created depends only on which
    /// class is instantiated.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("0a287572-46a7-4835-8564-259e4fc5a2c6")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDataSourceClass : IWBDataObject
    {
        /// <summary>
        /// Clear, like the data object's, takes no arguments and reports failure only by exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// GetData returns a VARIANT as object, and the caller must cast it according to the format
        /// asked for.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetData([global::System.Runtime.InteropServices.In()] short sFormat);
        /// <summary>
        /// Answers as VARIANT_BOOL, the default marshaling for bool, so the reply is true or false
        /// and not the stored data.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern bool GetFormat([global::System.Runtime.InteropServices.In()] short sFormat);
        /// <summary>
        /// Both arguments are VARIANTs: a boxed value type is converted to the matching variant
        /// type, and null becomes VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SetData([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vValue, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vFormat);
        /// <summary>
        /// Returns the files collection of this data source, typed as the same IWBDataObjectFiles
        /// used by _WBDataObjectClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern IWBDataObjectFiles Files
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDispHelper. It reads and writes a property on any IDispatch
    /// object chosen by numeric dispatch id, so callers can reach members they have no typed
    /// interface for.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("d50e71fc-4559-4333-a909-03369e926054")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDispHelperClass : IWBDispHelper
    {
        /// <summary>
        /// MarshalAs IDispatch makes the runtime obtain an IDispatch pointer from pIDisp before the
        /// call. lDispId selects the property, and vntValue travels as a VARIANT, so a null value
        /// arrives as VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void PutProperty([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDisp, [global::System.Runtime.InteropServices.In()] int lDispId, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);
        /// <summary>
        /// Same target and id arguments as PutProperty, and the property value comes back as a
        /// VARIANT unwrapped to an object the caller must cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetProperty([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDisp, [global::System.Runtime.InteropServices.In()] int lDispId);
    }

    /// <summary>
    /// Creatable COM class carrying drag-and-drop event details. The public interface exposes nine
    /// getters, and IWBDragDropEventArgsIUO, implemented explicitly, exposes nine setters with the
    /// same DispIds, so filling the object requires a cast to the IUO interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("094eb33e-ce90-46d1-8540-f5f2cde8e8ad")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDragDropEventArgsClass : IWBDragDropEventArgs, IWBDragDropEventArgsIUO
    {
        /// <summary>
        /// The data being dragged, returned as the IWBDataObject interface so readers use GetFormat
        /// and GetData on it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBDataObject Data
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the drag-drop helper whose allowed and wanted effect values and cursor settings
        /// are read-write, so a handler can change them even though this property is read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern IWBDragDropHelper DragDrop
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Button is a short, unlike Effect, which is an int. Changing either type would break the
        /// signature that the IUO setter of the same DispId also uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern short Button
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only short with DispId 4. Its IUO setter further down uses the same id and type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern short Shift
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// X is a float here, while the drop-down event arguments below use int coordinates, so
        /// values from the two event types differ in type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern float X
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Y mirrors X: a float with DispId 6, readable here and writable only through the IUO
        /// interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern float Y
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Read-only short with DispId 7. Its value is set through the IUO State setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern short State
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Format is a short, the same type that IWBDataObject.GetData and GetFormat take. A value
        /// read here can be passed straight to those calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern short Format
        {
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Effect is the only 32-bit integer among the drag-drop event values, matching the int
        /// effect properties on _WBDragDropHelperClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern int Effect
        {
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// IUO setter sharing DispId 1 with the public Data getter, so in dispatch terms the two
        /// are the put and get halves of one member on the same COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        extern IWBDataObject WBControls.IWBDragDropEventArgsIUO.Data
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Replaces the drag-drop helper reference. It is reachable only through
        /// IWBDragDropEventArgsIUO and is passed as an in-only interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        extern IWBDragDropHelper WBControls.IWBDragDropEventArgsIUO.DragDrop
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Writes Button. Only a cast to IWBDragDropEventArgsIUO exposes it, so code holding just
        /// the public interface sees the button as fixed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        extern short WBControls.IWBDragDropEventArgsIUO.Button
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes Shift under DispId 4, the same id its public getter uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        extern short WBControls.IWBDragDropEventArgsIUO.Shift
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes X as a float, matching the public getter's type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        extern float WBControls.IWBDragDropEventArgsIUO.X
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes Y as a float, matching the public getter's type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        extern float WBControls.IWBDragDropEventArgsIUO.Y
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes State, a short under DispId 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        extern short WBControls.IWBDragDropEventArgsIUO.State
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes Format, the short format number readers use against the Data object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        extern short WBControls.IWBDragDropEventArgsIUO.Format
        {
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Writes Effect, the only int-typed setter among the IUO members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        extern int WBControls.IWBDragDropEventArgsIUO.Effect
        {
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDragDropHandler. It exposes one IAnsDelegate per drag phase
    /// (enter, over, leave, drop), and all four are get-only. Callers can therefore fetch each
    /// delegate object but cannot replace it through this class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("f5ee98f5-8b69-4ba0-81df-d8cf2b8b4c09")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDragDropHandlerClass : IWBDragDropHandler
    {
        /// <summary>
        /// Delegate object for the enter phase, returned as an interface pointer. Whatever callers
        /// do with it goes through IAnsDelegate.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragEnter
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Delegate object for the over phase, with DispId 2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragOver
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Delegate object for the leave phase, with DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragLeave
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Delegate object for the drop phase, with DispId 4, the last of the four read-only
        /// delegates.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDragDrop
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDragDropHelper, the type the drag-drop event arguments return
    /// from DragDrop. All four of its properties are read-write, so handlers adjust the drag
    /// through this helper rather than through the read-only event arguments.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("708e1863-8221-44b7-aebc-1e79604b550c")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDragDropHelperClass : IWBDragDropHelper
    {
        /// <summary>
        /// Int effect value on the source side, paired with DropTargetWantedEffect below. Both use
        /// the same integer type as the event arguments' Effect.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int DragSourceAllowedEffect
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;

            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Int effect value on the target side, readable and writable under DispId 2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int DropTargetWantedEffect
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;

            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Bool property, marshaled by default as VARIANT_BOOL, with get and put sharing DispId 3.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool UseDefaultCursor
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;

            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Enum-typed property that crosses COM as its underlying integer value. A value outside
        /// the enum's named members is passed along unchecked by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern MousePointerConstants MousePointer
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;

            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }

    /// <summary>
    /// Creatable COM class behind IWBDropDownEventArgs. It has only two read-only coordinates and,
    /// unlike the other event-argument classes here, no IUO interface, so this class offers no way
    /// to set them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("d60247e8-413a-4731-bd49-aa52b5f04b6f")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    public class _WBDropDownEventArgsClass : IWBDropDownEventArgs
    {
        /// <summary>
        /// X is an int here, whereas the drag-drop arguments use float coordinates.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int X
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Y is an int, like X, and has no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int Y
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
            get;
        }
    }
}
