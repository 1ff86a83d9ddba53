/*
 * Declares a four-value enum and four dual COM interfaces whose members carry DispIds for late
 * binding and keep their declared order for early, vtable binding. The largest interface holds six
 * IDispatch-typed properties: four readable and writable, one write-only and one read-only. It
 * also has five string-taking Load methods, two read-only properties returning typed listener
 * interfaces, and the argument-free Term and ReleaseListView. One listener interface is declared
 * here with three methods; another interface wraps a single VARIANT value, and the last takes
 * integer range triples.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGUIDriver
{
    /// <summary>
    /// Values start at 1, so default(ActiveFilterType), which is 0, is not any named member.
    /// </summary>
    public enum ActiveFilterType
    {
        AFT_AND = 1,
        AFT_OR = 2,
        AFT_NAND = 3,
        AFT_NOR = 4
    }

    [Guid("38A4D41D-665E-4F49-86AF-A7D41847916A")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCustomRange
    {
        /// <summary>
        /// Each call passes one minimum, maximum and increment as separate ints. This declaration
        /// applies no check that lMin is at most lMax or that lIncrement is positive.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddRangeInfo([In] int lMin, [In] int lMax, [In] int lIncrement);
    }

    /// <summary>
    /// For a dual interface, the runtime builds early-bound calls from the members' declared order.
    /// Inserting, removing or reordering members, or their accessors, shifts every later vtable
    /// slot; the DispIds only govern late-bound calls through IDispatch.
    /// </summary>
    [Guid("AE8E0501-9737-4A7A-8CF3-4BEA26C19583")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGUIDriver
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Term();

        /// <summary>
        /// Write-only: there is no getter, so the object set here cannot be read back through this
        /// interface.
        /// </summary>
        [DispId(2)]
        object WBScriptForDebug
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(3)]
        object CommandContainer
        {
            // The getter and setter of one property share a DispId, because IDispatch tells reads
            // from writes by call kind, property-get versus property-put, rather than by id.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(4)]
        object ListView
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read-only, unlike the neighbouring IDispatch properties, which all have setters.
        /// </summary>
        [DispId(5)]
        object ImageList
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(6)]
        object StringTable
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(7)]
        object PreferenceManager
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Each Load method takes one string marshalled as a BSTR; for an In argument the
        /// marshaller allocates it for the call and frees it afterwards.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadImageList([In][MarshalAs(UnmanagedType.BStr)] string bsListDir);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadMenus([In][MarshalAs(UnmanagedType.BStr)] string bsMenuURL);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadToolBars([In][MarshalAs(UnmanagedType.BStr)] string bsToolBarURL);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadContextMenu([In][MarshalAs(UnmanagedType.BStr)] string bsToolBarURL);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadListViewDisplays([In][MarshalAs(UnmanagedType.BStr)] string bsLVDisplayURL);

        /// <summary>
        /// Returned as a typed interface rather than IDispatch, so calls on it bind to that
        /// interface's declared members; there is no setter.
        /// </summary>
        [DispId(13)]
        IWBMenuListener MenuListener
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(14)]
        IWBListViewListener ListViewListener
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReleaseListView();
    }

    [Guid("75C335C3-8709-4764-A7B5-BD1795057CB3")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListEntryWrap
    {
        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT, so Value can carry any type
        /// a VARIANT can hold, and reads come back boxed as object.
        /// </summary>
        [DispId(1)]
        object Value
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    [Guid("ED2DBD1A-A263-408C-82CB-C7462B1F03B6")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewListener
    {
        /// <summary>
        /// LoadDisplay pairs an int id with an IDispatch object; the other two methods of this
        /// interface take no arguments.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadDisplay([In] int id, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateListView();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ClearListView();
    }
}
