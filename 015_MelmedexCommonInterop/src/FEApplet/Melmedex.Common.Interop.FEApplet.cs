/*
 * Declares COM-imported dual interfaces through which managed code drives an unmanaged
 * finite-element application object, describes a mesh import, and reads the arguments of a
 * temporary database save. Each of the three interfaces is bound to its COM counterpart by its
 * Guid. Every member is InternalCall, so the runtime routes calls through COM instead of managed
 * bodies. Because the interfaces are dual, a call can go through the vtable, which follows
 * declaration order, or through IDispatch by DispId, so both order and DispIds must match the
 * native type library.
 */
namespace Melmedex.Common.Interop.FEApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.FEDefines;

    /// <summary>
    /// Members are declared in vtable order. Inserting, removing or reordering one, including a
    /// property's get and set, shifts every later slot and sends calls to the wrong native method.
    /// DispIds run without gaps from 1 to 0x27 (39), mixing hex and decimal spellings such as 20
    /// for DoImport (0x14) and 30 for OnNew (0x1e).
    /// </summary>
    [Guid("0a215f9b-25a0-4925-a25f-6ac4746575ad"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IFEAppObject
    {
        /// <summary>
        /// A bool on a COM interface marshals as a VARIANT_BOOL by default, so native -1 and 0 map
        /// to true and false; the same holds for every bool member and parameter below.
        /// </summary>
        [DispId(1)]
        bool Activated { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        string ActiveFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        bool CanTerminate { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        /// <summary>
        /// Object-valued members marked IDispatch hand back late-bound COM wrappers, which callers
        /// must cast to a known interface or call dynamically.
        /// </summary>
        [DispId(4)]
        object Document { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object DSPlugInObjectFEM { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(6)]
        object Focus { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(7)]
        object Graphics { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(8)]
        object GUIState { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(9)]
        string InstallDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(10)]
        bool IsEffectivelyLaunched { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(11)]
        bool IsModified { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        [DispId(12)]
        string NoLocaleInstallDir { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(13)]
        bool RunningInAlbion { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
        [DispId(14)]
        object Script { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(15)]
        object StringTable { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x10)]
        IWB2FEAddinHandler WB2Handler { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void CapturePlotInfo([In, MarshalAs(UnmanagedType.IDispatch)] object pIFEPlotDisp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void Clear();
        /// <summary>
        /// The two object parameters are marshaled as VARIANTs, so any value a VARIANT can carry,
        /// such as a string, number or COM object, can be passed, while the ProgID crosses as a
        /// BSTR. DoImport below has the same signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void DoExport([In, MarshalAs(UnmanagedType.BStr)] string bsProgID, [In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.Struct)] object vObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void DoImport([In, MarshalAs(UnmanagedType.BStr)] string bsProgID, [In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.Struct)] object vObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void FileNew();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        void FileOpen([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        void FileSave();
        /// <summary>
        /// This parameter has no explicit In attribute, but a string passed by value is marshaled
        /// in one direction only, so it behaves like the other BSTR inputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        void FileSaveAs([MarshalAs(UnmanagedType.BStr)] string bsFileName);
        /// <summary>
        /// Declared as a method rather than a property, so it is invoked by DispId 0x19 as a call
        /// and returns a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        bool Importing();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void LoadComplete();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void LockGUI([In] bool vbLockGUI);
        /// <summary>
        /// OnSave, OnLoad, OnNew and OnClose each hold an IDispatch object that managed code can
        /// read or replace; assigning null passes a null IDispatch pointer.
        /// </summary>
        [DispId(0x1c)]
        object OnSave { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x1d)]
        object OnLoad { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(30)]
        object OnNew { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(0x1f)]
        object OnClose { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void Fire_OnSave();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        void Fire_OnLoad();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        void Fire_OnNew();
        /// <summary>
        /// Among the four Fire_ methods, only this one takes an argument, and the flag crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void Fire_OnClose([In] bool bCloseApplication);
        /// <summary>
        /// Extends the DoImport signature with an ID-handling value passed by value and a
        /// unit-system name as a BSTR. DoMultipleLoad below takes the same VARIANT pair and ID
        /// handling but no ProgID or unit system.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void DoMultipleImport([In, MarshalAs(UnmanagedType.BStr)] string bsProgID, [In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.Struct)] object vObj, [In] _eIDHandling eIdHandling, [In, MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        void DoMergeMultipleImport();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void DoMultipleLoad([In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.Struct)] object vObj, [In] _eIDHandling eIdHandling);
        /// <summary>
        /// The native side fills the out BSTR, and the marshaler converts it to a managed string
        /// and frees the native copy, so callers need no cleanup. Because the result comes back
        /// through the parameter rather than a return value, callers need a local variable to
        /// receive it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        void GetErrorFileFolder([MarshalAs(UnmanagedType.BStr)] out string bsErrorFileFolder);
    }

    /// <summary>
    /// Every property here is read/write. ProgID, FileName and UnitSystem cross as BSTRs, and
    /// BodyGrouping and IDHandling are passed by value.
    /// </summary>
    [Guid("0736bca3-53fa-4514-a4ac-5828e9e84779"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IFEInputMeshImportInfo
    {
        [DispId(1)]
        string ProgID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        string FileName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        string UnitSystem { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)]
        _eBodyGrouping BodyGrouping { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(5)]
        _eIDHandling IDHandling { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// All four properties are get-only, so managed code can read the save arguments but cannot
    /// change them through this interface.
    /// </summary>
    [Guid("72b09708-a404-4b6c-9b46-853c78d37a07"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface ITemporaryFEDBSaveEventArgs
    {
        [DispId(1)]
        string FEMFilename { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string RSXFilename { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string Key { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        bool Interactive { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
