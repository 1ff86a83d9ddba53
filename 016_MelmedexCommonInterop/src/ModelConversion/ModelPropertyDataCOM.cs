/*
 * Routes creation of ModelPropertyDataCOM through AnsCoCreateInstance. The static constructor
 * registers a creation callback, and the runtime invokes it for every instance.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("ec6a3ad7-973f-4565-b439-8a33d44bd9a8")]
    public class ModelPropertyDataCOM : _ModelPropertyDataCOMClass
    {
    static ModelPropertyDataCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    /// <summary>
    /// The aggregation pointer from the runtime is not forwarded; IntPtr.Zero goes to
    /// AnsCoCreateInstance instead.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyDataCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelPropertyDataCOM() {}
    }
}
#pragma warning restore 1591
