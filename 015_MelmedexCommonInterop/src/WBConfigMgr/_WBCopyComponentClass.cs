/*
 * Declares a creatable COM class that pairs a configuration component with an int instance count.
 * Both values live in the native object and are read or written through IWBCopyComponent.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// CLSID used for COM activation; construction throws if it is not registered.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("bcb15b34-9645-4ce2-8806-90da5d350051")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class _WBCopyComponentClass : IWBCopyComponent
    {
        /// <summary>
        /// Read-write interface property; the setter sends the pointer in only, and the getter
        /// returns null for a null native pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBConfigurationComponent ConfigurationComponent
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// A plain read-write int that needs no marshaling attribute; any limits on its value are
        /// enforced natively.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int Instances
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
    }
}
