/*
 * Creates the COM object behind ExternalFileImport with AnsCoCreateInstance. The static
 * constructor registers the creation callback, and the runtime calls it each time the class is
 * instantiated.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [System.Runtime.InteropServices.Guid("7ff477b6-15c4-4c32-abd3-0f388486b0f6")]
    public class ExternalFileImport : _ExternalFileImportClass
    {
    static ExternalFileImport()
    {
        // Placed in the class constructor because the runtime accepts this registration only
        // there; it runs before any instance exists.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ExternalFileImport), System.IntPtr.Zero);
    }
    #endregion

    public ExternalFileImport() {}
    }
}
#pragma warning restore 1591
