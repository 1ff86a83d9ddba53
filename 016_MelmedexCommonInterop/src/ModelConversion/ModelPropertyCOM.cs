/*
 * Hooks ModelPropertyCOM into a custom creation path: the static constructor registers a callback,
 * and the runtime calls it so AnsCoCreateInstance builds each instance's object.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("043f2d8b-8dbe-4d6b-8fdd-c2427484460c")]
    public class ModelPropertyCOM : _ModelPropertyCOMClass
    {
    /// <summary>
    /// RegisterObjectCreationCallback may only be called from a class constructor, so this
    /// registration cannot move elsewhere.
    /// </summary>
    static ModelPropertyCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelPropertyCOM() {}
    }
}
#pragma warning restore 1591
