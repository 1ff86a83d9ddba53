/*
 * Exposes one COM method, TerminateSingleton, on an IUnknown-only interface. There are no
 * IDispatch slots, so the method is reached only through the vtable, in the first slot after
 * QueryInterface, AddRef and Release. IAnsSingletonManager.AddSingleton takes objects of this
 * type.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #pragma warning disable 1591 // CS1591: Missing XML comment for publicly visible type or member

    using System.Runtime.InteropServices;
    
    /// <summary>Inteface for IAnsSingletonContainer.</summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("7309870e-ed31-4d9f-98e8-118c72b317af")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IAnsSingletonContainer
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TerminateSingleton();
    }

    #pragma warning restore 1591
}
