/*
 * Wraps a creatable COM class, activated by the CLSID in the Guid attribute, that carries one
 * read-write object property. Every get or set is forwarded to the COM object under dispatch
 * identifier 1.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("e4234a24-8151-4696-adb3-197ab858c342")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _AnsCreateUseCustomParameterInputEventArgsClass : Melmedex.Common.Interop.DSWBApplet.IAnsCreateUseCustomParameterInputEventArgs
    {
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern object ParamObj
        {
            // The value is marshaled as an IDispatch pointer. A managed object assigned here is
            // exposed to COM through a COM callable wrapper, and a pointer read back is wrapped in
            // a runtime callable wrapper.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
    }
}
