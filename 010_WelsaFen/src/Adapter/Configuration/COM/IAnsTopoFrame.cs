/*
 * Declares a COM interface whose only member is GetHandle, which hands a raw pointer argument,
 * DONOTUSE, to the unmanaged object.
 */
#pragma warning disable 1591

namespace WelsaFen.Adapter.Configuration.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b4832296-6291-4dd6-ad2d-0f688d674ba8")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsTopoFrame {
        
        /// <summary>
        /// GetHandle takes the first slot after IUnknown's three.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetHandle(System.IntPtr DONOTUSE);
    }
}
#pragma warning restore 1591
