#pragma warning disable 1591

namespace Melmedex.Common.Interop.FEParser
{
    /// <summary>
    /// ComImport with this GUID makes constructing the class call CoCreateInstance for that class
    /// ID, and construction throws a COMException if no server is registered for it. TypeLibType 2
    /// is the FCanCreate flag, and ClassInterfaceType.None means callers reach the members only
    /// through IFEParserController.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("08e7f301-1772-41a6-aceb-00f3cfebcd79")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEParserControllerClass : IFEParserController
    {
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper. Both string
        /// inputs are converted to BSTRs for the duration of the call and released by the marshaler
        /// afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandRepository Parse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFormat);

        /// <summary>
        /// The BSTR returned by the native side is copied into a managed string, and the marshaler
        /// frees the native buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetFileFormat([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilePath);

        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveCommandsRepositoryToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCommandRepoFilePath);
    }
}
