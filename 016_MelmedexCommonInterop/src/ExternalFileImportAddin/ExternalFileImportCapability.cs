/*
 * Swaps default COM activation for AnsCoCreateInstance when an ExternalFileImportCapability is
 * constructed. A callback registered in the static constructor does the creation, and CS1591
 * warnings are disabled for the file.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [System.Runtime.InteropServices.Guid("c4bc03d0-bee0-4a19-8841-03a3037a8aa0")]
    public class ExternalFileImportCapability : _ExternalFileImportCapabilityClass
    {
    static ExternalFileImportCapability()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ExternalFileImportCapability), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Calling new here triggers the static constructor and then the registered callback, which
    /// supplies the unmanaged object.
    /// </summary>
    public ExternalFileImportCapability() {}
    }
}
#pragma warning restore 1591
