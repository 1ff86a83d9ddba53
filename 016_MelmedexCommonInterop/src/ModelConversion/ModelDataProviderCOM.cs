/*
 * Each ModelDataProviderCOM is backed by a COM object from AnsCoCreateInstance, produced by a
 * creation callback that the static constructor registers with the runtime.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("00e256fc-8cfc-4a83-973e-b9b73ff610d8")]
    public class ModelDataProviderCOM : _ModelDataProviderCOMClass
    {
    static ModelDataProviderCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelDataProviderCOM), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// new here runs the static constructor first, then the callback supplies the unmanaged object.
    /// </summary>
    public ModelDataProviderCOM() {}
    }
}
#pragma warning restore 1591
