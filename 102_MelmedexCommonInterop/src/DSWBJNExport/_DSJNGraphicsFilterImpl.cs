/*
 * Declares a dual COM interface with one Init method taking an export path as a BSTR, plus a
 * creatable coclass implementing it. Calls to Init on either type forward to the native object;
 * the interface Guid identifies the interface, the class Guid the object to create.
 */
namespace Melmedex.Common.Interop.DSWBJNExport {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport()]
    [Guid("83aa567f-6a79-4534-9c4b-b066b5a074fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExportController {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Init([In()] [MarshalAs(UnmanagedType.BStr)] string ExportPath);
    }
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("9da3e477-e411-45b3-a443-00bc71abc093")]
    public class _ExportControllerClass : IExportController {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.BStr)] string ExportPath);
    }
}
