/*
 * Declares a dual COM interface whose single member is a write-only FilesBaseName, passed to
 * native code as a BSTR.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    /// <summary>
    /// The value cannot be read back through this interface, so a caller that needs it must keep
    /// its own copy.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("96db1e8b-bffb-4f66-8d65-5fa8ac13ad6f")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSAbaqusSolver
    {

        // Properties
        string FilesBaseName { [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

    }
}
