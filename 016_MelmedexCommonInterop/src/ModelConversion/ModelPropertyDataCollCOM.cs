/*
 * Gives ModelPropertyDataCollCOM its unmanaged object via AnsCoCreateInstance, by registering a
 * creation callback in the static constructor that the runtime calls on each construction.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("e00d6c21-4f5e-4a70-b349-4eea9cc9803d")]
    public class ModelPropertyDataCollCOM : _ModelPropertyDataCollCOMClass
    {
    static ModelPropertyDataCollCOM()
    {
        // Applies only to this type and runs once, before any instance is built, as the class
        // constructor requires.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyDataCollCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelPropertyDataCollCOM() {}
    }
}
#pragma warning restore 1591
