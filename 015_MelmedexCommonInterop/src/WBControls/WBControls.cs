/*
 * Declares managed views of native toolbar objects so .NET code can drive them through runtime
 * callable wrappers. Every member carries InternalCall and has no managed body, so each call goes
 * straight to the underlying COM object. A caller starts from an IWBToolBars collection, reaches a
 * toolbar through Item, Add or enumeration, then goes through that toolbar's Buttons to individual
 * IWBToolBarButton objects. Each interface is dual, so a member is reached either through the
 * vtable in declaration order or through IDispatch by its DispId, and both must match the native
 * type library. Strings cross as BSTRs, object values as VARIANTs and returned objects as
 * interface pointers.
 */
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// The Guid is the interface identifier used by QueryInterface when a COM object is cast to
    /// this type, so it must equal the identifier the native server exposes; otherwise the cast
    /// throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("88c64785-a958-4d5d-8830-ec1c82bcef16")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBToolBars : System.Collections.IEnumerable
    {
        /// <summary>
        /// Read-only, so the number of toolbars changes only through Add and Remove, never by
        /// assignment from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes Item the default member, so late-bound clients can index the collection
        /// directly. The index crosses as a VARIANT, which lets a caller pass whichever index type
        /// the native object accepts, and the result is wrapped as an IWBToolBar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.WBControls.IWBToolBar Item(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] object i_vntIndex);
        /// <summary>
        /// DispId -4 is the standard enumerator slot. The custom marshaler turns the IEnumVARIANT
        /// returned by the native side into an IEnumerator, which is what lets foreach walk the
        /// toolbars through the inherited IEnumerable contract. Each element arrives typed as
        /// object and must be cast to IWBToolBar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Creates a toolbar under the given name and returns it. The text and break values are
        /// passed by reference as VARIANTs, so callers must supply variables rather than literals,
        /// and any value type placed in them is boxed for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.WBControls.IWBToolBar Add(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In()] string i_bstrName,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] ref object pvntText,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] ref object pvntBreak);
        /// <summary>
        /// Takes its index as a VARIANT in the same way Item does. There is no return value, so a
        /// native failure surfaces only as a COMException raised from the returned HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Remove(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] object i_vntIndex);
        /// <summary>
        /// Has no arguments and no result, so its whole effect happens on the native side, and an
        /// error is reported only as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        void MaximizeRebarBands();
    }

    /// <summary>
    /// Represents one toolbar. Its DispIds run 1 through 11 in declaration order, and because the
    /// interface is dual, the vtable layout follows that same order. Inserting, removing or
    /// reordering members here would send early-bound calls to the wrong native slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1e639e15-0cf0-4d6b-ace5-7bba922628ba")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBToolBar
    {
        /// <summary>
        /// Read-only entry point to this toolbar's buttons; managed code can use the returned
        /// collection but cannot replace it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        Melmedex.Common.Interop.WBControls.IWBToolBarButtons Buttons
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Caption has only a getter, while Text at DispId 6 can be both read and written, so code
        /// that must change the visible label cannot use Caption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string Caption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The getter is declared before the setter so that they line up with the native
        /// property-get and property-put slots in that order. Swapping them would mismatch the
        /// vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.WBControls.IWBImageList ImageList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// A bool here crosses as VARIANT_BOOL, the default for COM interface members, where true
        /// is -1 and false is 0. Show and Visible are separate properties with separate DispIds, 4
        /// and 10.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        bool Show
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write flag with the same VARIANT_BOOL marshaling as Show.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        bool DisplayButtonText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// A null string assigned here crosses as a null BSTR rather than an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The value is pointer-sized, so it is 4 bytes in a 32-bit process and 8 bytes in a 64-bit
        /// one. It is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        System.IntPtr hWnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// Both ClientRect and WindowRect return fresh IWBRect wrappers and have no setters, so
        /// geometry can be read here but not assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        Melmedex.Common.Interop.WBControls.IWBRect ClientRect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(9)]
        Melmedex.Common.Interop.WBControls.IWBRect WindowRect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Second visibility flag, separate from Show at DispId 4, and likewise read-write.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        bool Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Holds any value as a VARIANT. For example, assigning the int 5 sends VT_I4, and reading
        /// it back yields a boxed int, provided the native side keeps the value unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        object Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// Represents one toolbar button, with DispIds 1 through 17 in declaration order. Name, ID,
    /// Type, Group, Rect and the three delegate properties are read-only, while the rest can also
    /// be set.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("ac60d5af-5025-46ab-aefb-ed289d8242c5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IWBToolBarButton
    {
        [System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Plain 32-bit integer with no MarshalAs, returned directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// An enum crosses as its underlying integer, so a native value with no named
        /// ToolBarButtonType member still comes through unchanged as that number.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        Melmedex.Common.Interop.WBControls.ToolBarButtonType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// Read-write flag, marshaled as VARIANT_BOOL like the other bool members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        bool Enabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Read-write flag with the same marshaling as Enabled.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        bool Check
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Unlike Check and Enabled, Group has only a getter and cannot be changed from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        bool Group
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
        }

        /// <summary>
        /// The MouseMoveType argument is passed by value as its integer, with no MarshalAs, and
        /// failures surface as COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        void MoveMouse(
            Melmedex.Common.Interop.WBControls.MouseMoveType mouseMoveType);
        /// <summary>
        /// Shares the MouseMoveType parameter form with MoveMouse and sits at the next DispId, 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        void Click(
            Melmedex.Common.Interop.WBControls.MouseMoveType mouseMoveType);
        /// <summary>
        /// Text, ToolTipText and Image are all BSTR strings with matching getter and setter
        /// marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same BSTR marshaling as Text; a null assignment crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        string ToolTipText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Image is exchanged as a string, not as an image object, so callers pass and receive text
        /// only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        string Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(11)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only, so the button's bounds can be queried but not set from here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        Melmedex.Common.Interop.WBControls.IWBRect Rect
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same VARIANT storage as the toolbar Tag, but at DispId 13 on this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        object Tag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// OnClick, OnUpdateState and OnDropDown have only getters, so callers work with the
        /// returned IAnsDelegate objects and cannot assign replacements.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returned as an interface pointer, like OnClick.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUpdateState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(15)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Get-only delegate property, like the other two above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDropDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Last member, at DispId 17; new members belong after it so that the existing vtable slots
        /// keep their positions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        bool Visible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
