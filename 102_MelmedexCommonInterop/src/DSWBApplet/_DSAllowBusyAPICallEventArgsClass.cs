/*
 * Wraps a creatable COM class, activated by its CLSID, holding one read-write Boolean that is
 * forwarded to the COM object under dispatch identifier 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("de359f26-bcd6-4e70-9800-d135163ef9be")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSAllowBusyAPICallEventArgsClass : Melmedex.Common.Interop.DSWBApplet.IDSAllowBusyAPICallEventArgs
    {
        /// <summary>
        /// With no MarshalAs attribute, a bool on a COM member marshals as a VARIANT_BOOL, so true
        /// crosses as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern bool AllowBusyAPICall
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
}
