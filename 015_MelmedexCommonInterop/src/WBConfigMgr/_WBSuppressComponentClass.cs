/*
 * Exposes a creatable COM class with the CLSID in its Guid attribute; its single property is an
 * extern InternalCall member forwarded to the COM object.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBSuppressComponentClass.<br/>
    /// This class implements the following interface: <see cref="IWBSuppressComponent"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("dfb40950-704f-40c4-9921-71dd6b062294")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBSuppressComponentClass : IWBSuppressComponent
    {
        /// <summary>
        /// Represents the property getter and setter ConfigurationComponent.<br/>
        /// The property type is "IWBConfigurationComponent".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBConfigurationComponent ConfigurationComponent 
        {
            // DispId 1 lets late-bound callers reach this getter; the pointer is wrapped as
            // IWBConfigurationComponent, or null.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Passes the component in as an [In] interface pointer; a failing HRESULT becomes a
            // managed exception.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
