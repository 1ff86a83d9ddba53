/*
 * Declares an imported COM interface through which callers get configuration objects and then pass
 * one configuration into factory methods that return engines, a reference manager and a family of
 * query interfaces. Configurations can be created, looked up by a 64-bit id, deleted, saved to a
 * file and loaded back from one. Each returned object crosses the boundary as a COM interface
 * pointer. Progress listeners are added and removed through a matching pair of calls.
 */
using System;
using System.Runtime.InteropServices;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// ComImport with this Guid binds the declaration to an existing COM interface. Because it
    /// derives from IUnknown rather than IDispatch, calls go through vtable slots in declaration
    /// order, so members must not be reordered, inserted or removed unless the native definition
    /// changes the same way.
    /// </summary>
    [ComImport, Guid("bea4da4b-49f0-4ed3-ac4f-57383fb0387f"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWelsaFenCOM
    {
        /// <summary>
        /// Every non-void member marshals its result as an interface pointer, which the runtime
        /// wraps in a runtime callable wrapper on the managed side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenReferenceManagerCOM GetReferenceManager([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWelsaFenEngineCOM CreateEngineWithConfiguration([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWelsaFenCreatorEngineCOM CreateBRepCreatorEngine([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        /// <summary>
        /// This method and LoadConfigurationFromFile produce a configuration from nothing but their
        /// own arguments; most other members take an existing configuration as their input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM CreateConfiguration();
        void DeleteConfiguration([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        /// <summary>
        /// The id is marshaled as an unsigned 64-bit integer, so every ulong value passes across
        /// unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM GetConfiguration([In] UInt64 configId);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationQueryCOM CreateConfigurationQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMimeLixonentQueryCOM CreateComponentQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsAttributeQueryCOM CreateAttributeQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsParameterQueryCOM CreateParameterQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPlaneQueryCOM CreatePlaneQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsAssemblyQueryCOM CreateAssemblyQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPartQueryCOM CreatePartQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsRollmarkQueryCOM CreateRollmarkQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTopologyQueryCOM CreateTopologyQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsNamedSelectionQueryCOM CreateNamedSelectionQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsExtColorAttributeQueryCOM CreateExtColorAttributeQuery([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        /// <summary>
        /// The file name is marshaled as a BSTR, which the marshaller allocates for the call and
        /// frees afterwards. Unlike the factory methods, the configuration comes second here.
        /// </summary>
        void SaveConfigurationToFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM configuration);
        [return: MarshalAs(UnmanagedType.Interface)]
        WelsaFen.Adapter.Configuration.COM.IAnsConfigurationCOM LoadConfigurationFromFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        /// <summary>
        /// Passing the same managed listener object to UnsubscribeProgressEvent yields the same COM
        /// wrapper, so callers keep the instance they subscribed with for the later unsubscribe
        /// call.
        /// </summary>
        void SubscribeProgressEvent([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Events.Listener.COM.IMelvirenProgressListenerCOM progressListener);
        void UnsubscribeProgressEvent([In, MarshalAs(UnmanagedType.Interface)] WelsaFen.Events.Listener.COM.IMelvirenProgressListenerCOM progressListener);
    }
}
