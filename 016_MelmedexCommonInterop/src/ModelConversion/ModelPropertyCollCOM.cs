/*
 * Makes new ModelPropertyCollCOM instances get their COM object from AnsCoCreateInstance, through
 * a creation callback that the static constructor registers once for the type.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Fixes the GUID under which COM identifies this class.
    /// </summary>
    [System.Runtime.InteropServices.Guid("91a3df1a-e10d-4c7f-8433-d8e9311d9b92")]
    public class ModelPropertyCollCOM : _ModelPropertyCollCOMClass
    {
    static ModelPropertyCollCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyCollCOM), System.IntPtr.Zero);
    }
    #endregion

    /// <summary>
    /// Constructing an instance triggers the static constructor before the base COM class needs its
    /// object.
    /// </summary>
    public ModelPropertyCollCOM() {}
    }
}
#pragma warning restore 1591
