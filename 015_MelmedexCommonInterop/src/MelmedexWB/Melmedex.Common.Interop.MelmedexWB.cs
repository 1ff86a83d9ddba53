/*
 * Declares managed views of COM interfaces that a native server implements, marked ComImport so
 * the runtime forwards every InternalCall member to the underlying COM object. Dual interfaces can
 * be called through the vtable or through IDispatch by DispId, while the IUnknown-only ones use
 * the vtable alone. Strings cross as BSTRs and object values as VARIANTs. The interfaces refer to
 * each other only through property types, such as the pane returned by the pane argument
 * interfaces.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the server's interface id, or casting a COM object to this type fails.
    /// Because the interface is dual, declaration order fixes the vtable slots after IDispatch, so
    /// members must not be reordered or inserted in the middle.
    /// </summary>
    [Guid("0ec88097-c883-436f-93fe-4631188e10a7"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IWBCommandLine
    {
        /// <summary>
        /// The getter and setter share one DispId, as a COM property get/put pair does, and the
        /// string is marshalled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string License { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string StartupOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// This is unsigned, unlike the signed port properties below. The managed type must match
        /// the server's declaration, or values above 2147483647 read with the wrong sign.
        /// </summary>
        [DispId(3)]
        uint StartupMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

        /// <summary>
        /// DispId 4 is not used in this interface, and the ids must match the server's type
        /// information, so they must not be renumbered to close the gap.
        /// </summary>
        [DispId(5)]
        string JobName { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string Plugin { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        string CadFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(8)]
        string Directory { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(9)]
        string CommandLine { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10)]
        int PortNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        [DispId(11)]
        int PortNumberConnect { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        [DispId(12)]
        string LicenseCapabilityList { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// A keyed collection behind one COM interface: Item looks a value up by key, while ItemAt and
    /// KeyAt reach values and keys by position, with Count giving the number of entries. Keys and
    /// values are VARIANTs, so strings, numbers or COM objects can be passed. A failing HRESULT
    /// from the server, for example on a missing key or a bad index, surfaces in managed code as an
    /// exception.
    /// </summary>
    [Guid("7905f3d6-7c41-4d40-b757-f1a8c6bc0ea4"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IWBContext
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Item([In, MarshalAs(UnmanagedType.Struct)] object vtKey);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ItemAt([In] int lIndex);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object KeyAt([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Add([In, MarshalAs(UnmanagedType.Struct)] object vtKey, [In, MarshalAs(UnmanagedType.Struct)] object pvtValue);

        [DispId(6)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object vtKey);

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAt([In] int lIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void Clear();

        /// <summary>
        /// This is a COM property getter that takes an argument, which a C# interface property
        /// cannot express, so it is declared as a method. For vtable calls only its slot position
        /// matters, and the get_ prefix keeps the accessor's name.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsMemberOfNamespace([In, MarshalAs(UnmanagedType.BStr)] string bsNamespace);
    }

    /// <summary>
    /// This interface has one read-only member that hands back the frame pane as a COM interface
    /// pointer.
    /// </summary>
    [Guid("eb30764e-2fbb-44e9-8289-eb55d46328b0"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IWBDelayLoadPaneArgs
    {
        [DispId(1)]
        IWBAppletFramePane FramePane { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// This interface is IUnknown-only, so calls go through the vtable alone and the DispIds play
    /// no part in dispatch. Declaration order must match the server's vtable exactly.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("04af24a2-ec15-4b54-b01c-3769378806cb"), ComImport]
    public interface IWBDialog
    {
        /// <summary>
        /// Returns the created object as a raw IUnknown, and a cast to the needed interface
        /// performs the QueryInterface. The bool flag is marshalled with the default COM conversion
        /// for bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Create([In, MarshalAs(UnmanagedType.BStr)] string bsControl, [In] bool vbIsModeless, [In] int width, [In] int height, [In] int left, [In] int top, [In] WBDialogStyle style);

        /// <summary>
        /// The parent is passed as a raw window handle rather than a managed control, and the int
        /// return value is whatever the server reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int Show([In] IntPtr hWndParent, [In, MarshalAs(UnmanagedType.BStr)] string bsCaption);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Quit();

        /// <summary>
        /// Result, the minimum sizes, AllowResize and the location properties declare only setters,
        /// so managed code can write these values but cannot read them back.
        /// </summary>
        [DispId(4)]
        int Result { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(5)]
        int MinimumWidth { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(6)]
        int MinimumHeight { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(7)]
        bool AllowResize { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Each event hook is a getter that returns an IAnsDelegate object rather than a COM
        /// connection point, and with no setter the object itself cannot be replaced.
        /// </summary>
        [DispId(8)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClosed { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivate { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(10)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDeactivate { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(11)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeClose { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Hide();

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowDialog();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void Focus();

        [DispId(15)]
        int LocationX { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// 0x10 is 16, which continues the sequence after LocationX at 15.
        /// </summary>
        [DispId(0x10)]
        int LocationY { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [param: In] set; }
    }

    /// <summary>
    /// Like IWBDialog this interface is IUnknown-only, so its members are reached by vtable slot
    /// and the DispIds are not used for calls.
    /// </summary>
    [Guid("47a5ecd5-6f45-43ee-a86a-679b1b6a282f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IWBDockingPaneActionEventArgs
    {
        [DispId(1)]
        WBDockingPaneAction Type { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        IWBAppletFramePane Pane { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Every member is read-only. Name, Value and HelpId arrive as VARIANTs typed object, so
    /// callers must check the runtime type before casting.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("e8d67126-68a9-4de9-8f3e-18acda0d0b2a"), ComImport]
    public interface IWBEventArgs
    {
        [DispId(1)]
        object Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(2)]
        object Value { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(3)]
        int ResizeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        bool WB2NormalExit { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        object HelpId { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
    }
}
