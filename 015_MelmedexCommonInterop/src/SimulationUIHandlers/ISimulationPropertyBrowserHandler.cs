namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.WBControls;

    /// <summary>
    /// The ISimulationPropertyBrowserHandler class contains methods and properties that handle displaying properties within the Propety Browser of the Simulation tab.
    /// </summary>
    [ComImport, Guid("E8CD7F77-0733-4EF7-9649-251B39CA2000"),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationPropertyBrowserHandler
    {

        /// The PropertyBrowser object.
       
        IWBListView PropertyBrowser
        {
            // Returns a COM interface pointer to the list view used as the property browser.
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        void RefreshProperties();

        /// <summary>
        /// Boolean property with default interop marshaling; the setter takes its value as input
        /// only.
        /// </summary>
        bool SuspendUpdate
        {
            get;
            [param: In]
            set;
        }
        /// <summary>
        /// Both names cross as BSTRs and are only read by the callee.
        /// </summary>
        bool isGroupExpanded([MarshalAs(UnmanagedType.BStr), In] string bsGroupName, [MarshalAs(UnmanagedType.BStr), In] string bsClassName);

        /// <summary>
        /// The ObjectBrowser object.
        /// </summary>
        object ObjectBrowser
        {
            // Typed as object and marshaled as IUnknown, so the caller must query for a more
            // specific interface before use.
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// The ScopeBrowser object.
        /// </summary>
        ISimulationScopeBrowser ScopeBrowser
        {
            // The scope browser goes across as a typed COM interface pointer, unlike ObjectBrowser
            // which is plain IUnknown.
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
