/*
 * Makes ModelCreatorCOM instances obtain their unmanaged object from AnsCoCreateInstance. A
 * callback registered in the static constructor is invoked by the runtime on each construction.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("e6d83272-fff5-44ad-b5a0-2ba7927c94e1")]
    public class ModelCreatorCOM : _ModelCreatorCOMClass
    {
    static ModelCreatorCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    /// <summary>
    /// Takes the aggregation pointer but passes IntPtr.Zero onward, and returns the created pointer
    /// unchanged.
    /// </summary>
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelCreatorCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelCreatorCOM() {}
    }
}
#pragma warning restore 1591
