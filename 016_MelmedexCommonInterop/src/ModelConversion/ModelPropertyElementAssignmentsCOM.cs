/*
 * Swaps default COM activation for AnsCoCreateInstance when a ModelPropertyElementAssignmentsCOM
 * is constructed. The creation callback is registered in the static constructor, and CS1591
 * warnings are off for the file.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.ModelConversion
{
    [System.Runtime.InteropServices.Guid("b44d93ff-1c5c-4c5a-b586-dee3e2076185")]
    public class ModelPropertyElementAssignmentsCOM : _ModelPropertyElementAssignmentsCOMClass
    {
    static ModelPropertyElementAssignmentsCOM()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // Ignores aggr, passes IntPtr.Zero, and returns the pointer AnsCoCreateInstance creates
        // for this type.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ModelPropertyElementAssignmentsCOM), System.IntPtr.Zero);
    }
    #endregion

    public ModelPropertyElementAssignmentsCOM() {}
    }
}
#pragma warning restore 1591
