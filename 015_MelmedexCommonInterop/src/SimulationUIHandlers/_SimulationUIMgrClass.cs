/*
 * Wraps a creatable COM class exposing ISimulationUIMgr. It holds two settable references, typed
 * IWB and IWBTabWindow, and eleven read-only getters for handler objects: tree, status bar,
 * editors, property browser, parameters, geometry, mesh, WB2API, dashboard, list view and import.
 * It also has three parameterless calls: Initialize, InitializeUI and Terminate. Every member is
 * extern, so the COM object does the work and this class only declares how each value is
 * marshaled.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using Melmedex.Common.Interop.MelmedexWB;
    using Melmedex.Common.Interop.WBGfxControls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ClassInterfaceType.None, calls on this class reach the COM object through the matching
    /// ISimulationUIMgr members, so names and signatures here must match that interface.
    /// </summary>
    [ComImport, Guid("09b4fad0-288d-4476-bfa6-bd0dc1110323"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _SimulationUIMgrClass : ISimulationUIMgr
    {
        /// <summary>
        /// WB and WBTabWindow are the only references a caller can set. Every handler below is
        /// get-only, so it cannot be replaced through this class.
        /// </summary>
        public virtual extern IWB WB { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern IWBTabWindow WBTabWindow { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        public virtual extern ISimulationTreeHandler TreeHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationStatusBarHandler StatusBarHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationEditorsHandler EditorsHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationPropertyBrowserHandler PropertyBrowserHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationParamHandler ParamHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationGeometryHandler GeometryHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// These calls neither take nor return values, and their signatures do not preserve
        /// HRESULTs, so a failure reported by the COM object surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeUI();

        public virtual extern ISimulationMeshHandler MeshHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationWB2APIHandler SimulationWB2APIHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// This class declares no order between Terminate and the two Initialize calls, so any such
        /// order rests with the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();

        public virtual extern ISimulationUIDashboard UIDashboard { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationListViewHandler ListViewHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        public virtual extern ISimulationImportHandler ImportHandler { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
