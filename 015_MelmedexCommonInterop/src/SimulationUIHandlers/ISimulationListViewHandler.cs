/*
 * Declares a dual COM interface for a list view handler: Initialize receives the workbench
 * interface, and ListView and TreeView are read-write COM properties. ListView crosses as a typed
 * interface pointer. Member order fixes the vtable slots, and the Guid must match the IID.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers {
    using System;
    using Melmedex.Common.Interop.MelmedexWB;
    using Melmedex.Common.Interop.WBControls;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ISimulationListViewHandler class contains methods and properties that list view tabs and detail views in Simulation Solution editors.
    /// </summary>
    [ComImport, Guid("A8E952D8-D8F9-4E47-AF19-AD6366EBE384"),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationListViewHandler {
        void Initialize([MarshalAs(UnmanagedType.Interface)] IWB wb);
        
        IWBListView ListView {
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            get;
            [param: In]
            [param: MarshalAsAttribute(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// TreeView is an untyped object marshaled as IUnknown, so callers must cast what the
        /// getter returns to the interface they need.
        /// </summary>
        object TreeView {
            [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
            get;
            [param: In]
            [param: MarshalAsAttribute(UnmanagedType.IUnknown)]
            set;
        }
    }
}
