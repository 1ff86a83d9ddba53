/*
 * Creates the unmanaged object behind PostNodalResult with AnsCoCreateInstance. The runtime
 * invokes a creation callback, registered in the static constructor, on each construction.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("c31fcd44-06c8-4a72-9749-3e8a95e2ff1a")]
    public class PostNodalResult : _PostNodalResultClass
    {
    static PostNodalResult()
    {
        // Registers for this type only, and only a class constructor may make the call.
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostNodalResult), System.IntPtr.Zero);
    }
    #endregion

    public PostNodalResult() {}
    }
}
#pragma warning restore 1591
