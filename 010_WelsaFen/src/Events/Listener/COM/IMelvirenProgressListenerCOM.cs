namespace WelsaFen.Events.Listener.COM {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM
    ///code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("d3c81f0b-d9f4-45f2-9293-8f6b0bce5b2b")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenProgressListenerCOM {
        
        /// <summary>
        /// The engine calls this listener with two unsigned counters, overall and phase, and a BSTR
        /// message. The message arrives as a managed string and may be null when the engine passes
        /// a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ProcessProgress([System.Runtime.InteropServices.In()] uint totalProgress, 
                             [System.Runtime.InteropServices.In()] uint phaseProgress, 
                             [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string message);
    }
}
