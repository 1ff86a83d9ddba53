/*
 * Exposes a creatable COM class with the CLSID in its Guid attribute; both read-write properties
 * are extern InternalCall members forwarded to the COM object, which holds all state since the
 * class has no fields.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// Represents the runtime class _WBMoveRotateComponentClass.<br/>
    /// This class implements the following interface: <see cref="IWBMoveRotateComponent"/>.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.Guid("c6cbca73-cd5c-4efa-9363-c1a65e172b89")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _WBMoveRotateComponentClass : IWBMoveRotateComponent
    {
        /// <summary>
        /// Represents the property getter and setter ConfigurationComponent.<br/>
        /// The property type is "IWBConfigurationComponent".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBConfigurationComponent ConfigurationComponent 
        {
            // DispId 1 lets late-bound callers reach this getter; the result is a COM interface
            // pointer wrapped as IWBConfigurationComponent.
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Shares DispId 1 with the getter, since dispatch separates put from get by invoke
            // flag rather than id.
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Represents the property getter and setter Transform.<br/>
        /// The property type is "Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform".
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform Transform 
        {
            // Returns the Transform as an interface pointer wrapped in an IAnsTransform runtime
            // callable wrapper, or null for a null pointer.
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Passes the transform in as an [In] interface pointer; a failing HRESULT becomes a
            // managed exception.
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
