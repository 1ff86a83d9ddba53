/*
 * Declares the factory's COM interface, whose single method returns an IWelsaFenCOM, together with
 * a ComImport class that implements it. Constructing that class creates the COM object named by
 * its Guid, and CreateModelManager calls pass through an extern virtual stub to that object.
 * WelsaFenFactoryCOM extends this class.
 */
#pragma warning disable 1591

namespace WelsaFen.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("314fe8c4-ae72-4c81-bb16-ba533d0129f0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWelsaFenFactoryCOM {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.Engine.COM.IWelsaFenCOM CreateModelManager();
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("05b5b4b8-d3e7-41d5-8691-3dfe53da01d5")]
    public class _WelsaFenFactoryCOMClass : IWelsaFenFactoryCOM {
        
        /// <summary>
        /// This method is declared extern with no body: the runtime routes the call through the
        /// object's IWelsaFenFactoryCOM vtable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern WelsaFen.Engine.COM.IWelsaFenCOM CreateModelManager();
    }
}
#pragma warning restore 1591
