/*
 * Declares the dual COM interface through which a factory object hands out IRSMClient instances.
 */
namespace Melmedex.Common.Interop.RSMItfs {
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("bc723c5b-f9d7-44c1-afa3-b5dfe8752015")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IRSMClientFactory {
        
        /// <summary>
        /// Takes no arguments, so every client is created from the factory's own state; a failed
        /// HRESULT is raised as a COM exception rather than returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        IRSMClient CreateRSMClient();
    }
}
