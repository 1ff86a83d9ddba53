/*
 * Each new DSAbaqusSolver gets its COM object from AnsCoCreateInstance, because the static
 * constructor registers ClassFactoryCreateObjectDelegate as the object-creation callback for this
 * type.
 */
#pragma warning disable 1591
 
namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    /// <summary>
    /// Fixes the GUID under which COM identifies this managed class.
    /// </summary>
    [System.Runtime.InteropServices.Guid("21c56115-e3e6-4263-ac53-91eda018ff4c")]
    public class DSAbaqusSolver : _DSAbaqusSolverClass
    {
    static DSAbaqusSolver()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DSAbaqusSolver), System.IntPtr.Zero);
    }
    #endregion

    public DSAbaqusSolver() {}
    }
}
#pragma warning restore 1591
