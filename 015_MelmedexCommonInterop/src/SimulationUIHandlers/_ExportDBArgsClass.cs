/*
 * Wraps a creatable COM class with six read-write settings: a file path, model and project
 * directories, an environment id, a clean-setup flag and an environment list. No member has a
 * managed body. Each get or set calls into the COM object through IExportDBArgs. Strings cross as
 * BSTRs and the list crosses as an interface pointer.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the class is ComImport and creatable, new _ExportDBArgsClass() activates the COM
    /// object registered under this Guid. ClassInterfaceType.None means no class interface is
    /// generated, so it is reached through IExportDBArgs.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("cedbe020-ec8a-46ef-8650-cb50245f3714")]
    public class _ExportDBArgsClass : IExportDBArgs
    {
        /// <summary>
        /// The property and both accessors carry DispId 1, so late-bound callers reach FilePath by
        /// that number, and changing it would break them.
        /// </summary>
        [DispId(1)]
        public virtual extern string FilePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern string ModelDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        public virtual extern string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(4)]
        public virtual extern int EnvironmentIdToKeep { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(5)]
        public virtual extern bool CleanSetup { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }

        /// <summary>
        /// The name keeps the spelling EnviromentsListToKeep, because it must match the
        /// IExportDBArgs member it implements.
        /// </summary>
        [DispId(6)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl EnviromentsListToKeep { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
