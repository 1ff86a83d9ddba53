/*
 * Holds a Key and a Value, both uint and both readable and writable, on a native dual-interface
 * object. Every access is a COM call, so reading Key twice asks the native object twice.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// As a dual interface, early-bound calls go to vtable slots after the seven IUnknown and
    /// IDispatch slots: the Key getter is slot 7, its setter slot 8, the Value getter slot 9 and
    /// its setter slot 10.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("ac3bb741-c5ad-482c-ab50-2682c66ab6a7")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsUINTUINTPair
    {
        
        /// <summary>
        /// The getter and setter share DispId 1 as the COM get/put pair, and Value does the same
        /// with DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Key
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        uint Value
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.In()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }

    #pragma warning restore 1591
}
