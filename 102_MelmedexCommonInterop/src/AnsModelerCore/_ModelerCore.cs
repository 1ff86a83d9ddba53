/*
 * Declares the COM contract through which managed code drives a native modeler. A creatable core
 * object is initialized with a settings object and a progress handler. It exposes a document
 * manager that creates, looks up, deletes and activates documents, each of which can load, save
 * and hand out a feature manager. The classes with extern members hold no managed logic: the
 * runtime forwards each call to the COM object registered under the class GUID.
 */
namespace Melmedex.Common.Interop.AnsModelerCore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is a dual interface, so callers may bind early through the vtable or late through
    /// IDispatch. Early binding requires the declaration order to match the native layout, and late
    /// binding requires the DispId values to match, so change neither.
    /// </summary>
    [ComImport, Guid("40c77355-c31b-48d3-aa77-cae033565ec4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsModelerCore
    {
        /// <summary>
        /// Both arguments pass in as COM interface pointers. An instance of _ModelerSettingsClass
        /// fits the first, and any managed class implementing IAnsModelerProgressHandler fits the
        /// second.
        /// </summary>
        [DispId(1)]
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IAnsModelerSettings piSettings, [In, MarshalAs(UnmanagedType.Interface)] IAnsModelerProgressHandler piProgressHandler);
        [DispId(2)]
        void Terminate();
        [DispId(3)]
        IAnsDocumentManager DocumentManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IAnsTestManager TestManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// ID is unsigned, matching the uint parameter of GetDocumentById, and FilePath is a read-write
    /// BSTR property.
    /// </summary>
    [ComImport, Guid("608d9859-650a-4778-86b0-95c8b6480cdb"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDocument
    {
        [DispId(1)]
        uint ID { get; }
        [DispId(2)]
        string FilePath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        void Load();
        /// <summary>
        /// LoadFrom and SaveTo take an explicit path as a BSTR, while Load and Save take no path
        /// argument.
        /// </summary>
        [DispId(4)]
        void LoadFrom([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(5)]
        void Save();
        [DispId(6)]
        void SaveTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(7)]
        IAnsFeatureManager FeatureManager { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("690ff7cc-8e74-4415-b14c-84d611762cfd"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDocumentManager
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDocument CreateDocument();
        [DispId(2)]
        void DeleteDocument([In, MarshalAs(UnmanagedType.Interface)] IAnsDocument piDocument);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDocument GetDocumentById([In] uint id);
        /// <summary>
        /// ActiveDocument is read-write, so the active document can be switched by assigning an
        /// IAnsDocument reference.
        /// </summary>
        [DispId(4)]
        IAnsDocument ActiveDocument { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }

    [ComImport, Guid("3ac8261b-c788-4206-b3bf-ed6fb0bc3de4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFeatureManager
    {
        [DispId(1)]
        void TestMethod([In, MarshalAs(UnmanagedType.BStr)] string testString);
    }

    /// <summary>
    /// This is a creatable coclass: constructing it with new makes the runtime create the COM
    /// object registered under this GUID. ClassInterfaceType.None means it exposes only
    /// IAnsModelerCore.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("576fcbca-b264-41c9-b676-218d261b7b4b"), ClassInterface(ClassInterfaceType.None)]
    public class _ModelerCoreClass : IAnsModelerCore
    {
        /// <summary>
        /// InternalCall extern members have no managed body, and each call is routed to the COM
        /// object. The DispId on each member mirrors the one on the matching IAnsModelerCore
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IAnsModelerSettings piSettings, [In, MarshalAs(UnmanagedType.Interface)] IAnsModelerProgressHandler piProgressHandler);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Terminate();

        [DispId(3)]
        public virtual extern IAnsDocumentManager DocumentManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        public virtual extern IAnsTestManager TestManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Settings can be filled from an XML file through InitializeFromFile or by setting
    /// StringTablePath directly. Both strings are marshalled as BSTR.
    /// </summary>
    [ComImport, Guid("3d6b5003-cba8-4151-b002-4d3f78feeed5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsModelerSettings
    {
        [DispId(1)]
        void InitializeFromFile([In, MarshalAs(UnmanagedType.BStr)] string xmlPath);
        [DispId(2)]
        string StringTablePath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// This creatable implementation of IAnsModelerSettings is built the same way as
    /// _ModelerCoreClass, so an instance can be made in managed code and passed to Initialize.
    /// </summary>
    [ComImport, Guid("9107fe4c-0bb9-49a7-9ff3-c01ffb960640"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _ModelerSettingsClass : IAnsModelerSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void InitializeFromFile([In, MarshalAs(UnmanagedType.BStr)] string xmlPath);

        [DispId(2)]
        public virtual extern string StringTablePath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// A managed class implementing this interface can be passed as the handler to Initialize or to
    /// TestProgressHandling.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("cc91ad25-c347-42f5-aea0-01dce92c047c")]
    public interface IAnsModelerProgressHandler
    {
        /// <summary>
        /// Returns a child handler of the same interface type, and RemoveSubTaskHandler takes such
        /// a handler back, so nested tasks can report through their own handlers.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsModelerProgressHandler AddSubTaskHandler();
        [DispId(2)]
        void RemoveSubTaskHandler([In, MarshalAs(UnmanagedType.Interface)] IAnsModelerProgressHandler piHandler);
        [DispId(3)]
        double Weight { get; [param: In] set; }
        [DispId(4)]
        void BeginTask();
        /// <summary>
        /// EndTask, AllowCancel and CancelRequested return a plain int rather than a marshalled
        /// bool, so callers read the result as an integer.
        /// </summary>
        [DispId(5)]
        int EndTask();
        [DispId(6)]
        void Update([In, MarshalAs(UnmanagedType.BStr)] string message, [In] uint percentage);
        [DispId(7)]
        void UpdateMessage([In, MarshalAs(UnmanagedType.BStr)] string message);
        /// <summary>
        /// Percentages here and in Update and StepPercentage are unsigned, so negative values
        /// cannot be passed.
        /// </summary>
        [DispId(8)]
        void UpdatePercentage([In] uint percentage);
        [DispId(9)]
        void StepPercentage([In] uint percentage);
        [DispId(10)]
        int AllowCancel();
        [DispId(11)]
        int CancelRequested();
    }

    /// <summary>
    /// Takes a progress handler and an int mode. Nothing is returned, so a failing HRESULT surfaces
    /// as an exception.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("f2b9db0a-acf9-496d-bb27-bde1ba81964d")]
    public interface IAnsTestManager
    {
        [DispId(1)]
        void TestProgressHandling([In, MarshalAs(UnmanagedType.Interface)] IAnsModelerProgressHandler piProgressHandler, [In] int mode);
    }
}
