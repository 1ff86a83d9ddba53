/*
 * Gives access to a native manager that receives singleton containers through AddSingleton and has
 * a separate TermSingletons call. The interface is IUnknown-only, so both methods are reached
 * purely by vtable slot in declaration order, and swapping them would swap the native calls.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("cf515864-b845-4825-9edd-84afecf047a2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsSingletonManager
    {
        
        /// <summary>
        /// The Guid is passed by reference because the native signature takes a pointer to it. With
        /// In, the value is only sent and never copied back. The container crosses as an interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddSingleton([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [System.Runtime.InteropServices.InAttribute()] ref System.Guid pclsid);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TermSingletons();
    }

    #pragma warning restore 1591
}
