/*
 * Hooks AbaqusSolverProxy into a custom class factory, so that each new instance gets its
 * unmanaged object from AnsCoCreateInstance instead of default activation.
 */
#pragma warning disable 1591
 
namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [System.Runtime.InteropServices.Guid("f7b1edde-c83b-426c-b527-7a53190aa648")]
    public class AbaqusSolverProxy : _AbaqusSolverProxyClass
    {
    /// <summary>
    /// Runs once for the type, before the first instance is built, which is the only place the
    /// runtime accepts the callback registration.
    /// </summary>
    static AbaqusSolverProxy()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AbaqusSolverProxy), System.IntPtr.Zero);
    }
    #endregion

    public AbaqusSolverProxy() {}
    }
}
#pragma warning restore 1591
