/*
 * Wraps a creatable COM class, activated by its CLSID, with one read-write string property. Each
 * access is forwarded to the COM object under dispatch identifier 1 as a BSTR.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9199bea8-076c-42ae-bbe0-c6cd1aa208e8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSAddCADMaterialsEventArgsClass : Melmedex.Common.Interop.DSWBApplet.IDSAddCADMaterialsEventArgs
    {
        /// <summary>
        /// Any path text is handed over unchanged, so checks for existence or format happen in the
        /// COM object, if anywhere.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string FileName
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
