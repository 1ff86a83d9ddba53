/*
 * Exposes a native COM object to managed code: creating _WBDBClass with new uses its Guid as the
 * class identifier, and each extern member marked InternalCall has no managed body, so the CLR
 * forwards the call to the native object. Strings cross as BSTRs. Projects, ProjectItems, FileList
 * and the other interface-typed properties hand back further native objects, so the rest of this
 * namespace is reached from here. Each member carries the DispId the native object answers to for
 * late-bound IDispatch calls.
 */
namespace Melmedex.Common.Interop.WBStartPage
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Melmedex.Common.Interop.MelvirenCoreObjects;


    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers
    /// reach the object through IWBDB, whose members this class redeclares.
    /// </summary>
    [TypeLibType(2), Guid("a854770b-e72c-4208-a7e3-e07815d0a7d2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _WBDBClass : IWBDB
    {
        /// <summary>
        /// Version and FullPath are the only read-write properties here; each setter passes the
        /// managed string in as a BSTR under the same DispId as its getter.
        /// </summary>
        [DispId(1)]
        public virtual extern string Version { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(10)]
        public virtual extern IWBProjects Projects { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(11)]
        public virtual extern IWBProjectItems ProjectItems { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(2)]
        public virtual extern string FullPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(12)]
        public virtual extern IWBStartPageFileList FileList { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(14)]
        public virtual extern IWBLinks HierarchicalLinks { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Save();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Resume();
        [DispId(15)]
        public virtual extern IWBExternalDataSet ExternalDataSet { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        public virtual extern void Clear();
        [DispId(17)]
        public virtual extern IWBStartPageFile FileItem { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void FileSaveAs([In, MarshalAs(UnmanagedType.BStr)] string bszFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void CreateProjectWithoutFilePath();
        /// <summary>
        /// CreateProject receives its path as an input-only BSTR, while
        /// CreateProjectWithoutFilePath, with DispId 6, takes no path at all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void CreateProject([In, MarshalAs(UnmanagedType.BStr)] string bsFullProjectPath);
        [DispId(8)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(9)]
        public virtual extern string Location { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        /// <summary>
        /// OnDatabaseChanged is get-only and returns an interface from the AnsCoreObjects interop
        /// namespace, named from the root with global::.
        /// </summary>
        [DispId(19)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDatabaseChanged { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] get; }
    }
}
