/*
 * Each PostAssyResultSet is backed by an unmanaged object from AnsCoCreateInstance, created by a
 * callback that the static constructor registers once for the type.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    [System.Runtime.InteropServices.Guid("0a4e2af6-7a67-4579-bb4a-622dcc4248d0")]
    public class PostAssyResultSet : _PostAssyResultSetClass
    {
    static PostAssyResultSet()
    {
        System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
    }

    #region ClassFactory
    private static System.IntPtr ClassFactoryCreateObjectDelegate(System.IntPtr aggr)
    {
        // IntPtr.Zero stands in for aggr here, and the pointer AnsCoCreateInstance returns goes
        // straight back to the runtime.
        return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PostAssyResultSet), System.IntPtr.Zero);
    }
    #endregion

    public PostAssyResultSet() {}
    }
}
#pragma warning restore 1591
