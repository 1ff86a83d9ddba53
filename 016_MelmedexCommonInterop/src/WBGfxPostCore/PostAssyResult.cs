/*
 * Routes creation of PostAssyResult through AnsCoCreateInstance. The static constructor registers
 * a creation callback, and the runtime calls it whenever an instance is constructed.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("2a2823aa-6339-4522-a259-2747fc4a2484")]
    public class PostAssyResult : _PostAssyResultClass
    {
    static PostAssyResult()
    {
        // Only a class constructor may make this call, and it must run before the first instance
        // exists.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostAssyResult), System.IntPtr.Zero);
    }
    #endregion

    public PostAssyResult() {}
    }
}
#pragma warning restore 1591
