/*
 * Declares an IUnknown-based COM interface that carries a single method, GetHandle, taking an
 * IntPtr named DONOTUSE.
 */
#pragma warning disable 1591

namespace WelsaFen.Adapter.Configuration.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e1980338-b522-437d-87cd-528df0e9de3f")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsTopoUse {
        
        /// <summary>
        /// Because this is the only declared member, it fills the vtable slot right after the
        /// IUnknown methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
    }
}
#pragma warning restore 1591
