/*
 * Wraps a creatable COM class holding three read-write references: a manager, a list view and a
 * tree view. Each get or set is extern and calls the COM object through ISimulationUIDashboard.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("e19968ac-0099-40ef-bbc2-e3ff02bd30ee"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _SimulationUIDashboardClass : ISimulationUIDashboard
    {
        /// <summary>
        /// Manager is typed as ISimulationUIMgr, and _SimulationUIMgrClass.UIDashboard returns
        /// ISimulationUIDashboard, so the two objects can point at each other.
        /// </summary>
        public virtual extern ISimulationUIMgr Manager { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern Melmedex.Common.Interop.WBControls.IWBListView ListView { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// TreeView is typed only as object and marshaled as IUnknown, so callers must cast it to
        /// the interface they need.
        /// </summary>
        public virtual extern object TreeView { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }
}
