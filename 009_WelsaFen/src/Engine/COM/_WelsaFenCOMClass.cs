/*
 * Declares the creatable coclass that serves as the entry point: it hands out the editing engine,
 * with or without a starting configuration, three query objects built from a configuration, a
 * parameter query engine built without one, and the part and reference managers. Each return is a
 * native interface pointer wrapped for managed use.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using WelsaFen.Adapter.Configuration.COM;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.DSPartMgr;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// The COM coclass behind IWelsaFenCOM. Instances are created through COM using this GUID, and
    /// every method is an extern call dispatched to the native object.
    /// </summary>
    [Guid("49f70205-f67c-43f0-969d-38e0324e7290")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _WelsaFenCOMClass : IWelsaFenCOM
    {
        /// <summary>
        /// extern with InternalCall gives these methods no managed body; the runtime forwards each
        /// call through the COM interface the class implements, so these signatures must match
        /// IWelsaFenCOM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWelsaFenEngineCOM CreateEngine();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWelsaFenEngineCOM CreateEngineWithConfiguration(
                [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationCOM configuration);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsConfigurationQueryCOM CreateConfigurationQuery(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationCOM configuration);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMimeLixonentQueryEngineCOM CreateComponentQueryEngine(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationCOM configuration);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenAttributeQueryEngineCOM CreateAttributeQueryEngine(
            [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationCOM configuration);

        /// <summary>
        /// Unlike the other three query factories, this one takes no configuration argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsParameterQueryEngineCOM CreateParameterQueryEngine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPmPartMgr GetPartManager();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMelvirenReferenceManagerCOM GetReferenceManager();
    }
}
