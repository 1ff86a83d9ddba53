/*
 * Each ExternalFileImportProxy is backed by a COM object that AnsCoCreateInstance creates. The
 * creation callback is registered in the static constructor and invoked by the runtime per
 * instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [System.Runtime.InteropServices.Guid("a162521d-cda5-412b-822b-a93ccb91809a")]
    public class ExternalFileImportProxy : _ExternalFileImportProxyClass
    {
    static ExternalFileImportProxy()
    {
        // Must stay in the static constructor: RegisterObjectCreationCallback may only be called
        // from a class constructor.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ExternalFileImportProxy), System.IntPtr.Zero);
    }
    #endregion

    public ExternalFileImportProxy() {}
    }
}
#pragma warning restore 1591
