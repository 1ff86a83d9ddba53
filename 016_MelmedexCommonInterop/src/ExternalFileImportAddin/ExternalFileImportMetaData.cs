/*
 * Registers a creation callback once per type so that every constructed ExternalFileImportMetaData
 * receives its unmanaged object from AnsCoCreateInstance rather than default activation.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ExternalFileImportAddin
{
    [System.Runtime.InteropServices.Guid("869a7970-609f-48b7-8009-33e620c035f5")]
    public class ExternalFileImportMetaData : _ExternalFileImportMetaDataClass
    {
    static ExternalFileImportMetaData()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    /// <summary>
    /// The runtime passes an aggregation pointer here, but the call forwards IntPtr.Zero instead
    /// and returns whatever AnsCoCreateInstance yields.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ExternalFileImportMetaData), System.IntPtr.Zero);
    }
    #endregion

    public ExternalFileImportMetaData() {}
    }
}
#pragma warning restore 1591
