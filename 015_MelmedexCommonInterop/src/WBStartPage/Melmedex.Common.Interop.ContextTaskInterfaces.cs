/*
 * Declares .NET views of COM dual interfaces that a native component implements, so managed code
 * can call it through runtime-callable wrappers. IWBDB exposes a database's path, version, save
 * and create operations, and its child collections. IWBContextDriver hands out
 * IWBContextTaskGroups collections. Each group in those collections yields IWBContextTasks
 * collections of IWBContextTask items. Every interface is ComImport with a Guid, so the runtime
 * asks the COM object for that interface ID and every call runs in native code with no managed
 * body. The alias on this line lets IWBDB name IAnsDelegate from a sibling namespace.
 */
using AnsCoreObjects = Melmedex.Common.Interop.AnsCoreObjects;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBStartPage
{
    /// <summary>
    /// The Guid must equal the interface ID the native object answers to, or casting a COM object
    /// to this type fails at runtime. Because the interface is ComImport, the order in which
    /// members are declared fixes their vtable slots, so members must not be reordered or inserted
    /// in the middle.
    /// </summary>
    [Guid("d8888c37-bed3-4467-8a68-f5f5f66fb320")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBDB
    {
        /// <summary>
        /// DispIds give late-bound callers the member numbers the native type library uses, and a
        /// property's getter and setter share one number.
        /// </summary>
        [DispId(1)]
        string Version
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Strings cross as BSTR in both directions, and In marks the setter value as flowing
            // only to native code.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        string FullPath
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume();
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateProjectWithoutFilePath();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateProject([In()] [MarshalAs(UnmanagedType.BStr)] string bsFullProjectPath);
        [DispId(8)]
        string Name
        {
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(9)]
        string Location
        {
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Collection properties are marshaled as Interface, so each read gives the caller a
        /// wrapper around a native object.
        /// </summary>
        [DispId(10)]
        IWBProjects Projects
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(11)]
        IWBProjectItems ProjectItems
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(12)]
        IWBStartPageFileList FileList
        {
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(14)]
        IWBLinks HierarchicalLinks
        {
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(15)]
        IWBExternalDataSet ExternalDataSet
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(17)]
        IWBStartPageFile FileItem
        {
            [DispId(17)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FileSaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string bszFileName);
        /// <summary>
        /// This property is typed through the alias at the top of the file and is read-only here,
        /// so callers can obtain the delegate object but cannot replace it.
        /// </summary>
        [DispId(19)]
        AnsCoreObjects.IAnsDelegate OnDatabaseChanged
        {
            [DispId(19)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// IWBContextTaskGroup.GetTasks and GetEnabledTasks return this collection type. It inherits
    /// IEnumerable so that foreach works over the native collection.
    /// </summary>
    [Guid("2e9ce570-984a-4576-ac73-5ea56b8b4a6d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBContextTasks : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId 0 makes Item the default member for late-bound callers. The index is passed by
        /// reference as a VARIANT, so C# callers must put the index in an object variable and pass
        /// that variable with ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTask Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        /// <summary>
        /// DispId -4 is the standard new-enumerator ID, and the custom marshaler wraps the returned
        /// native enumerator as an IEnumerator. The new modifier hides IEnumerable.GetEnumerator,
        /// so foreach binds to this COM-backed version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
    /// <summary>
    /// Every object parameter and property here is marshaled as IDispatch, so the native side sees
    /// what the caller passes only through that interface. Unlike IWBDB, no member carries a
    /// DispId.
    /// </summary>
    [Guid("2640e13b-4dc3-44e0-94b8-7f7d6b709afa")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBContextDriver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetWB([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIWB);
        /// <summary>
        /// Listener IDs are int, while InvokeTask takes a uint, the same type as IWBContextTask.ID,
        /// so an ID read from a task can be passed to InvokeTask without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddListener([In()] int lId, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveListener([In()] int lId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InvokeTask([In()] uint lId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadTasksFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTaskGroups GetGroups();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTaskGroups GetAllGroups();
        /// <summary>
        /// The getter is declared before the setter, and that order fixes their vtable slots.
        /// </summary>
        object StringTable
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add3rdPartyHook([In()] [MarshalAs(UnmanagedType.IDispatch)] object pIXMLDOMNode);
    }
    [Guid("44b3b6ef-e59f-45f2-b0a7-734afbfdb5d5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBContextTaskGroup
    {
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTasks GetTasks();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTasks GetEnabledTasks();
        /// <summary>
        /// With no MarshalAs, this bool uses the default COM interop marshaling, VARIANT_BOOL.
        /// </summary>
        bool Collapsed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
    /// <summary>
    /// Every member here only reads values except InvokeCustomDrawMethod, which hands an IDispatch
    /// object to native code.
    /// </summary>
    [Guid("8ed95ac0-42f3-46a3-8cbd-a5c703f00799")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBContextTask
    {
        /// <summary>
        /// ID is unsigned, so an unchecked conversion to int wraps values above int.MaxValue. For
        /// example, 3000000000 becomes -1294967296.
        /// </summary>
        uint ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        string IconFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        bool IsCustomDrawTask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InvokeCustomDrawMethod([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        bool IsDeadTask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// This collection has the same shape as IWBContextTasks but yields IWBContextTaskGroup items.
    /// IWBContextDriver.GetGroups and GetAllGroups return this type.
    /// </summary>
    [Guid("4fc23bcb-6e2f-458b-ada3-4b1fcc46b15b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBContextTaskGroups : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Item is indexed the same way as IWBContextTasks.Item: the default member under DispId 0,
        /// with a VARIANT index passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBContextTaskGroup Item([In()] [MarshalAs(UnmanagedType.Struct)] ref object pvntIndex);
        /// <summary>
        /// The enumerator is marshaled the same way as in IWBContextTasks, so foreach over groups
        /// also runs through the native new-enumerator under DispId -4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
