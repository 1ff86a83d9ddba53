/*
 * Declares managed views of COM interfaces for a property item, a screen rectangle, resize event
 * arguments and an internal ID, so managed code can call objects created on the COM side. No
 * member has a managed body. Each is marked InternalCall, and the runtime routes the call through
 * COM interop, marshalling strings as BSTRs, objects marked Struct as VARIANTs and bools without
 * MarshalAs as VARIANT_BOOL. For ComImport interfaces, declaration order fixes each member's
 * vtable slot, while DispId matters only for late-bound IDispatch calls on the dual interfaces, so
 * members must keep both their order and their IDs. The resize arguments come as a pair: a dual
 * interface whose members can only be read, and an IUnknown interface whose members can only be
 * written.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// WBPropertyItem interface.
    /// </summary>
    [ComImport]
    [Guid("2e7fbe2b-4ae3-443c-8151-eb50cd95dba0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBPropertyItem
    {
        #region Methods

        /// <summary>
        /// These methods keep their written order even though their DispIds are not ascending,
        /// because the vtable slot comes from position, not from the DispId; inserting or moving a
        /// member shifts every later slot, which start after the seven IUnknown and IDispatch
        /// methods.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDataItem([In, MarshalAs(UnmanagedType.BStr)] String bstrData);

        /// <summary>
        /// Takes the same single BSTR as AddDataItem; any handling of the string's contents happens
        /// on the COM side, not in this declaration.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDataItems([In, MarshalAs(UnmanagedType.BStr)] String bstrData);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetColor();

        /// <summary>
        /// The argument crosses as a VARIANT, so a boxed managed value becomes the matching variant
        /// type, and get_DataItemValue hands it back as object.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDataItemValue([In, MarshalAs(UnmanagedType.Struct)] object vntValue);

        /// <summary>
        /// No bounds check happens in managed code; a failing HRESULT from the COM object for a bad
        /// index is turned into an exception by the runtime, since these methods do not preserve
        /// signatures.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_DataItemValue([In] int iIndex);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearDataItemValues();

        /// <summary>
        /// Marshals the source as an IDispatch pointer; BindUnk further down marshals its argument
        /// as an IUnknown pointer instead.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Bind([MarshalAs(UnmanagedType.IDispatch)] object pDispSource);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearData();

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Select();

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DataItem([In] int iIndex);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFocus();

        /// <summary>
        /// Like every bool here without MarshalAs, the flag crosses as a VARIANT_BOOL, where true
        /// is -1 and false is 0.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnsureVisible([In] bool vntbPartiallyOK);

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BindUnk([MarshalAs(UnmanagedType.IUnknown)] object pSource);

        /// <summary>
        /// This and the next two setters carry no DispId, so their vtable position is their only
        /// fixed identity here; their names and types match AllowEdit, Valid and Style below, which
        /// declare only getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_AllowEdit([In] Boolean vntbAllowEdit);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_Valid([In] Boolean vntbValid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_Style([In] Int32 dwStyle);

        #endregion

        #region Properties

        /// <summary>
        /// Each property's accessors take consecutive vtable slots in written order, getter before
        /// setter, so adding a missing accessor to any property here would shift the slots of every
        /// later member.
        /// </summary>
        [DispId(18)]
        string RangeMax
        {
            [DispId(18)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(18)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(29)]
        int ReadOnlyColor
        {
            [DispId(29)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(29)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(5)]
        int Style
        {
            [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(1)]
        string Name
        {
            [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// BkColor and TextColor declare only setters, so managed code can assign them but cannot
        /// read them back through this interface.
        /// </summary>
        [DispId(3)]
        Int32 BkColor
        {
            [DispId(3)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(4)]
        Int32 TextColor
        {
            [DispId(4)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(2)]
        string Value
        {
            [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(2)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(15)]
        string PropName
        {
            [DispId(15)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(15)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(16)]
        bool IsInteractive
        {
            [DispId(16)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(16)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(17)]
        string RangeMin
        {
            [DispId(17)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(17)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(19)]
        string ValueWithoutUnits
        {
            [DispId(19)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(20)]
        bool AllowEdit
        {
            [DispId(20)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// Visible is an Int32 rather than a bool, so it skips VARIANT_BOOL conversion and the raw
        /// integer passes unchanged in both directions.
        /// </summary>
        [DispId(12)]
        Int32 Visible
        {
            [DispId(12)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(12)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(11)]
        int Count
        {
            [DispId(11)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(21)]
        bool Valid
        {
            [DispId(21)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// Increment and Tag are VARIANTs, so they accept any boxed value that marshals to a
        /// variant, and a null reference crosses as an empty variant.
        /// </summary>
        [DispId(22)]
        object Increment
        {
            [DispId(22)] [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(22)] [param: MarshalAs(UnmanagedType.Struct), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(23)]
        Boolean IsCheckable
        {
            [DispId(23)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(23)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(24)]
        Boolean IsChecked
        {
            [DispId(24)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(24)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// DispatchId and PropertyType are unsigned, so values above Int32.MaxValue arrive without
        /// turning negative.
        /// </summary>
        [DispId(25)]
        uint DispatchId
        {
            [DispId(25)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(26)]
        object Tag
        {
            [DispId(26)] [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(26)] [param: MarshalAs(UnmanagedType.Struct), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(30)]
        int InvalidColor
        {
            [DispId(30)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(30)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(31)]
        int InvalidReadOnlyColor
        {
            [DispId(31)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(31)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(32)]
        int DataItemValuesCount
        {
            [DispId(32)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(36)]
        string CheckedImagePath
        {
            [DispId(36)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(36)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(37)]
        string UncheckedImagePath
        {
            [DispId(37)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(37)] [param: MarshalAs(UnmanagedType.BStr), In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(38)]
        bool UseBindAllowEdit
        {
            [DispId(38)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(38)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        [DispId(39)]
        bool UseBindValid
        {
            [DispId(39)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(39)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// The returned interface pointer is wrapped by the runtime in a runtime callable wrapper
        /// typed as IWBFileDialogSettings; no setter exists, so the object can only be obtained,
        /// not replaced.
        /// </summary>
        [DispId(40)]
        IWBFileDialogSettings FileDialogSettings
        {
            [DispId(40)] [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        [DispId(41)]
        uint PropertyType
        {
            [DispId(41)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        #endregion
    }

    /// <summary>
    /// Dual interface for a rectangle with four read-write Int32 members. After the seven IUnknown
    /// and IDispatch methods, Left's getter is vtable slot 7 and its setter slot 8, with Top, Width
    /// and Height following in pairs up to slot 14. Its DispIds give Left 1 and Top 2, the reverse
    /// of IWBResizeEventArgs.
    /// </summary>
    [ComImport]
    [Guid("812faa09-d801-4a37-91e9-24acdc42cea4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRect
    {
        /// <summary>
        /// Position of the left side of the rectangle on screen (in pixels).
        /// </summary>
        [DispId(1)]
        Int32 Left
        {
            [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(1)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// Position of the top of the rectangle on screen (in pixels).
        /// </summary>
        [DispId(2)]
        Int32 Top
        {
            [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(2)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// Width of rectangle (in pixels).
        /// </summary>
        [DispId(3)]
        Int32 Width
        {
            [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(3)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }

        /// <summary>
        /// Height of rectangle (in pixels).
        /// </summary>
        [DispId(4)]
        Int32 Height
        {
            [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)] get;
            [DispId(4)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set;
        }
    }

    /// <summary>
    /// ER's IDispatch interface for resize arguments.
    /// </summary>
    [ComImport]
    [Guid("7261e338-bafa-4baa-b9eb-549615ea00bf")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBResizeEventArgs
    {
        /// <summary>
        /// Top coordinate of the object (in pixels).
        /// </summary>
        [DispId(1)]
        Int16 Top
        {
            // Values are Int16, so coordinates range only from -32768 to 32767, narrower than the
            // Int32 members of IWBRect; copying them into an IWBRect widens them without loss.
            [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// Left coordinate of the object (in pixels).
        /// </summary>
        [DispId(2)]
        Int16 Left
        {
            [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// Width of the object (in pixels).
        /// </summary>
        [DispId(3)]
        Int16 Width
        {
            [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// Height of the object (in pixels).
        /// </summary>
        [DispId(4)]
        Int16 Height
        {
            [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }

        /// <summary>
        /// The HDC parameter (for internal use only).
        /// </summary>
        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr HDC
        {
            // IntPtr is pointer-sized, so this value is 4 bytes in a 32-bit process and 8 in a
            // 64-bit one.
            [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)] get;
        }
    }

    /// <summary>
    /// WBResizeEventArgs interface. Offers access to Resize event arguments.
    /// </summary>
    [ComImport]
    [Guid("2e533ae3-8e66-4f2c-83a7-2372091b377d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBResizeEventArgsIUO
    {
        /// <summary>
        /// Declared on IUnknown, so calls go only through the vtable, slots 3 to 7 for the five
        /// setters after QueryInterface, AddRef and Release. The DispIds therefore play no part in
        /// invocation; they repeat those of IWBResizeEventArgs member for member.
        /// </summary>
        [DispId(1)]
        Int16 Top { [DispId(1)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        Int16 Left { [DispId(2)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        Int16 Width { [DispId(3)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(4)]
        Int16 Height { [DispId(4)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr HDC { [DispId(5)] [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Dispatch interface for ProvideInternalID object.
    /// </summary>
    [ComImport]
    [Guid("83dd5af4-18c3-4478-bc62-1ff38aaa3500")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBProvideInternalID
    {
        /// <summary>
        /// The getter takes vtable slot 3 and the setter slot 4, right after the three IUnknown
        /// methods, so the accessors must stay in this order.
        /// </summary>
        int InternalID { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In][MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
