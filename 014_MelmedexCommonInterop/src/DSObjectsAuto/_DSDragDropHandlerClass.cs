/*
 * Declares a COM-imported class for IDSDragDropHandler, whose single member, Connect, hands an
 * IDispatch object to the COM side. The runtime forwards this extern InternalCall method to the
 * COM object created from the class GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("02a124b6-cd97-42b1-8f04-abab52624f52")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSDragDropHandlerClass : IDSDragDropHandler
    {
        
        /// <summary>
        /// pDispatch is marshaled as an IDispatch pointer, so the argument must be an object COM
        /// can expose through IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Connect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispatch);
    }
}
