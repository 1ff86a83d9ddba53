using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelmedexWB = Melmedex.Common.Interop.MelmedexWB;

namespace Melmedex.Common.Interop.AGApplet
{
    /// <summary>
    /// The main Interop interface that must be supported by all WBApplet-interface supporting Interop.
    /// </summary>
    [ComImport]
    [Guid("144D0723-CD42-4DC6-99CB-1DB5B6061B78")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAGApplet : MelmedexWB.IWBApplet2, MelmedexWB.IWBApplet
    {
        #region IWBApplet
        /// <summary>
        /// Notifies the IWBApplet implementor that the acp module is initializing.
        /// </summary>
        /// <param name="pWB">WB</param>
        /// <param name="bsRegPath">Registration path of the ACP Node that loaded the applet (same as IMelmedex::GetAppletRegistrationPath)</param>
        /// <param name="bsLoadFile">Specifies an input file for the applet to restore or LoadFile method parameter</param>
        /// <param name="bHideUI">If true, then indicates that the solution should not provide user interface elements when added to the framework.</param>
        /// <param name="pFrame">Interface that a running WBApplet can use to request startup, shutdown, and other actions from the framework.</param>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnInitialize([In, MarshalAs(UnmanagedType.IDispatch)] Object pWB, [In, MarshalAs(UnmanagedType.BStr)] String bsRegPath, [In, MarshalAs(UnmanagedType.BStr)] String bsLoadFile, [In] Int32 bHideUI, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAppletFrame pFrame);
        /// <summary>
        /// Notifies the IWBApplet implementor that module is terminating.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTerminate();
        /// <summary>
        /// Notifies the IWBApplet implementor that module is activating.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnActivate();
        /// <summary>
        /// Notifies the IWBApplet implementor that module is deactivating.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDeactivate();
        #endregion IWBApplet

        /// <summary>
        /// The Mechanical Application object.
        /// </summary>
        [DispId(5)]
        Object App
        {
            // The return is marshalled as IDispatch, so callers get a late-bound object and must
            // cast or use dynamic calls. The accessor's DispId must stay equal to the property's
            // DispId 5, or dispatch and vtable callers would reach different members.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Called when the applet should determine if shutdown is an option
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CanTerminate([In, Out] ref Boolean bCanShutdown);
        /// <summary>
        /// The project system service (DSPROJMXLib.IDSWBProjectSystem2)
        /// </summary>
        [DispId(7)]
        MelmedexWB.IWBProjectSystemInterop WBProjectSystemInterop
        {
            // Unlike the other service getters, this one is marshalled as a typed interface
            // pointer rather than IDispatch, so early-bound calls go straight through the
            // IWBProjectSystemInterop vtable.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Returns the AppletRegistrationId
        /// </summary>
        [DispId(8)]
        String AppletRegistrationId
        {
            // The BStr is converted to a managed string and the native copy is freed by the
            // marshaller, so the caller does not release it.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Allows the applet to get preinitialization information before being asked to OnInitialize.
        /// </summary>
        /// <param name="pWB">WB</param>
        /// <param name="bsRegPath">Registration path of the ACT Node (same as IACAppletGUIFrame or IMelmedex::GetAppletRegistrationPath)</param>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPreInitialize([In, MarshalAs(UnmanagedType.IDispatch)] Object pWB, [In, MarshalAs(UnmanagedType.BStr)] String bsRegPath);
        /// <summary>
        /// The Mechanical interface used to drive Design Modeler and Meshing.
        /// </summary>
        [DispId(10)]
        Object GUIModeler
        {
            // The getter keeps the property's DispId 10, and the returned object is late-bound
            // through IDispatch.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Will be deprecated in future release, please use GUIModeler instead.
        /// </summary>
        [DispId(11)]
        Object Modeler
        {
            // Modeler keeps its own DispId 11 and slot next to GUIModeler. Removing it would
            // renumber the vtable slots of every later member.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The cad feature manager
        /// </summary>
        [DispId(12)]
        Object FeatureMgr
        {
            // The returned object is late-bound through IDispatch, and the DispId matches the
            // property's DispId 12.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The cae to cad feature manager
        /// </summary>
        [DispId(13)]
        Object AgmService
        {
            // The returned object is late-bound through IDispatch, and the DispId matches the
            // property's DispId 13.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The event sink object for event register and unregister purpose
        /// For example
        /// IAnsEventHandler AppEvent = new 
        /// Melmedex.ACT.Automation.Mechanical.Melmedex.ACT.AGMech.AGMessageSys.AGMService.AGAppletEventHandler(new WBAppletEventDelegate(OnEvent), AgmEvents,
        /// Melmedex.ACT.Automation.Mechanical.Melmedex.ACT.AGMech.AGMessageSys.AGMService.AGEventTypeEnum.Notification | Melmedex.ACT.Automation.Mechanical.Melmedex.ACT.AGMech.AGMessageSys.AGMService.AGEventTypeEnum.Status, 
        /// Melmedex.ACT.Automation.Mechanical.Melmedex.ACT.AGMech.AGMessageSys.AGMService.AGMessageCategoryEnum.Datamodel, 0);
        /// In event call back we can use the following code to retrieve data
        /// IAnsEventArgs Args = (IAnsEventArgs)e;
        /// IITDataModel dataModel = GetIIRDataModel((IAnsEventArgs)e);
        /// </summary>
        [DispId(14)]
        object AgmEvents
        {
            // The returned object is late-bound through IDispatch and is meant to be passed to an
            // event handler for registration.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Allow user to control the mechanical termination. Set bool to false will disable mechanical termination. 
        /// In workbench embedding mode, it lets WBApplet to control mechanical Termination.
        /// </summary>
        [DispId(15)]
        Boolean AllowTermination
        {
            // This property has no getter, so the value cannot be read back through this
            // interface. Any state kept from setting it must be tracked by the caller. Being a
            // dual interface, each accessor occupies a vtable slot in declaration order, so adding
            // a getter here or reordering members shifts every later slot.
            [param: In]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// PreferenceManager
        /// </summary>
        [DispId(16)]
        Object PreferenceManager
        {
            // The returned object is late-bound through IDispatch, and the DispId matches the
            // property's DispId 16.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The interface containing methods for scripting, and access to all core and gui object classes.
        /// </summary>
        [DispId(17)]
        Object Script
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Script is the only property here with both a getter and a setter. The getter is
            // declared first and so takes the earlier vtable slot; swapping them would break
            // binary compatibility. The setter hands over an IDispatch pointer, so the value
            // passed in must be a COM-visible object.
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Gets batch mode manager interface object
        /// </summary>
        [DispId(18)]
        Object BatchMgr
        {
            // The returned object is late-bound through IDispatch, and the DispId matches the
            // property's DispId 18.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Sets the CanExit flag for Mechanical
        /// </summary>
        [DispId(19)]
        Boolean CanExit
        {
            // Like AllowTermination, this property is write-only, and its accessor's DispId must
            // match the property's DispId 19.
            [param: In]
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
