/*
 * Creates the unmanaged object behind ModelPropertyAssignmentsCOM through AnsCoCreateInstance. A
 * callback registered once in the static constructor performs the creation, and CS1591 is disabled
 * for the file.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("94d4963f-2326-45dc-82bf-ed538c9c15bb")]
    public class ModelPropertyAssignmentsCOM : _ModelPropertyAssignmentsCOMClass
    {
    static ModelPropertyAssignmentsCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // IntPtr.Zero replaces aggr here; the pointer AnsCoCreateInstance returns is handed back
        // as the instance's COM object.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyAssignmentsCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelPropertyAssignmentsCOM() {}
    }
}
#pragma warning restore 1591
