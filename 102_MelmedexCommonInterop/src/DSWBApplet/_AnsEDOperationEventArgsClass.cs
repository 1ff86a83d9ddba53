/*
 * Wraps a creatable COM class, activated by its CLSID, that exposes a single read-write string
 * property. Reads and writes go straight to the COM object under dispatch identifier 1, marshaled
 * as BSTR.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2ad14f68-d7e8-4fad-ba42-2744b5461e3b")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AnsEDOperationEventArgsClass : Melmedex.Common.Interop.DSWBApplet.IAnsEDOperationEventArgs
    {
        /// <summary>
        /// The string is passed through as text; any set of accepted values is decided by the COM
        /// object, not checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Operation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
